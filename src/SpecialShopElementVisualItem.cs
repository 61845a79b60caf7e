using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shop row for a special entry, such as the daily gift, coloured for the current world.
/// </summary>
public class SpecialShopElementVisualItem : MonoBehaviour
{
    [SerializeField] private TextMeshProUGUI nameText = default;
    [SerializeField] private Image iconImage = default;
    [SerializeField] private Image visualItemBG = default;
    [SerializeField] private Image buttonNormalStateBG = default;

    public void Init(ShopVisualInfo info, Material material)
    {
        UIVisualInfo visuals = DBs.UIVisuals.UIVisualInfos.Find(x => x.WorldID == CachedPlayerData.WorldID);

        nameText.text = info.Name;
        iconImage.sprite = info.Icon;
        visualItemBG.color = visuals.VisualItemBG;

        // A copy, so this row's colours stay its own.
        buttonNormalStateBG.material = new Material(material);
        buttonNormalStateBG.material.SetColor("_R", visuals.UpgradeButtonNormalMainBG);
        buttonNormalStateBG.material.SetColor("_B", visuals.UpgradeButtonNormalSecondBG);
    }
}
