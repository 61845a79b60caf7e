/*
 * Tints the get-gems button from a UIVisualInfo and scrolls the shop list to its bottom end on
 * click.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class GetGemsButtonController : MonoBehaviour
{
    [SerializeField] private TextMeshProUGUI getGemsButtonText;
    [SerializeField] private Image getGemsButtonNormalBG;
    [SerializeField] private Image getGemsButtonPressedBG;
    [SerializeField] private ScrollRect shopScrollRect;

    public void RefreshVisual(UIVisualInfo info, Material material)
    {
        // A copy of the passed material is assigned, so the _R and _B colours set next change only
        // this button and not the source material.
        getGemsButtonNormalBG.material = new Material(material);
        getGemsButtonNormalBG.material.SetColor("_R", info.UpgradeButtonNormalMainBG);
        getGemsButtonNormalBG.material.SetColor("_B", info.UpgradeButtonNormalSecondBG);
        getGemsButtonPressedBG.color = info.UpgradeButtonPressedBG;
        getGemsButtonText.color = info.TextsColor;
    }


    public void OnGetGemsButtonClick()
    {
        // A value of 0 is the bottom of a ScrollRect and 1 is the top.
        shopScrollRect.verticalNormalizedPosition = 0;        
    }    
}
