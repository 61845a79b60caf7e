/*
 * Sets up one shop row for a real-money product. Init stores the shared material and the product,
 * hands the product to the InAppItemController on the same object, prepares the click animation,
 * then calls RefreshVisual. RefreshVisual colours the row for the current world, shows the price
 * and the premium cash granted, and gives the buy button its own material copy.
 */
using IdleCore;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class ShopInAppVisualItem : MonoBehaviour
{
    [SerializeField]
    private TextMeshProUGUI nameText = default;
    [SerializeField]
    private Image iconImage = default;
    [SerializeField]
    private TextMeshProUGUI buyCostText = default;
    [SerializeField]
    private TextMeshProUGUI premiumIncomeText = default;

    [SerializeField]
    private TextMeshProUGUI buyButtonText = default;

    [SerializeField]
    private ButtonWithPressedState buyButton = default;

    [SerializeField]
    private Image visualItemBG = default;

    [SerializeField]
    private Image iconBG = default;

    [SerializeField]
    private Image buyButtonNormalStateBG = default;

    [SerializeField]
    private Image buyButtonPressedStateBG = default;

    [SerializeField]
    private Button3DClickAnimationController buyButtonAnimationController = default;

    private Material material;
    private InAppProduct type;

    public void Init(ShopVisualInfo info, Material material)
    {
        this.material = material;

        iconImage.sprite = info.Icon;
        nameText.text = info.Name;

        type = info.IappProduct;
        // GetComponent requires the InAppItemController to sit on this same prefab object.
        GetComponent<InAppItemController>().SetProduct(type);
        buyButtonAnimationController.Init();

        RefreshVisual();
    }

    private void RefreshVisual()
    {
        // Searches by the WorldID field rather than by list position.
        UIVisualInfo info = DBs.UIVisuals.UIVisualInfos.Find(x => x.WorldID == CachedPlayerData.WorldID);

        visualItemBG.color = info.VisualItemBG;
        iconBG.color = info.VisualItemIconBG;

        // The in-app DB price goes through CommonMethods.GetPriceAsStringWith99 and gets a dollar
        // sign in front.
        buyCostText.text = string.Format("${0}", CommonMethods.GetPriceAsStringWith99(DBs.InAppDB.GetInAppInfo(type).Price));
        premiumIncomeText.text = string.Format("<size=55>{0}</size> +{1}", DBs.CommonSettings.PremiumCashIconTemplate, RV.RV.PremiumCashAmountToAdd(type));

        // A new copy of the material passed to Init is made on every refresh, so the "_R" and "_B"
        // colours stay local to this button.
        buyButtonNormalStateBG.material = new Material(material);
        buyButtonNormalStateBG.material.SetColor("_R", info.UpgradeButtonNormalMainBG);
        buyButtonNormalStateBG.material.SetColor("_B", info.UpgradeButtonNormalSecondBG);

        buyButtonPressedStateBG.color = info.UpgradeButtonPressedBG;

        buyButtonText.color = info.TextsColor;
    }
}
