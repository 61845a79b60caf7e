/*
 * Shows one shop row bought with premium cash and keeps its buy button enabled only while the
 * player can pay. Init makes the row's own material copy, fills name, icon and description, then
 * calls RefreshVisual to price and colour the row; Update reruns UpdateBuyButton every frame. The
 * pocket booster is special: its description takes 2^(level+1) and its price is the base cost
 * times 2^level, so every row also redraws when OnPocketBoosterBought is invoked. Clicks go to the
 * popup manager's premium-product purchase pop-up.
 */
using IdleCore;
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class ShopPremiumVisualItem : MonoBehaviour
{
    [SerializeField]
    private TextMeshProUGUI nameText = default;
    [SerializeField]
    private Image iconImage = default;
    [SerializeField]
    private TextMeshProUGUI buyCostText = default;
    [SerializeField]
    private TextMeshProUGUI descriptionText = default;

    [SerializeField]
    private ButtonWithPressedState buyButton = default;

    [SerializeField]
    private TextMeshProUGUI buyButtonText = default;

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

    private PremiumShopProduct type;

    /// <summary>
    /// Starts as an empty delegate, so invoking it with no subscribers does nothing instead of
    /// throwing; every live row subscribes, so one invocation redraws them all.
    /// </summary>
    public static Action OnPocketBoosterBought = () => { };

    public void Start()
    {
        OnPocketBoosterBought += RefreshVisual;
    }
    public void OnDestroy()
    {
        OnPocketBoosterBought -= RefreshVisual;
    }

    public void Init(ShopVisualInfo info, Material material)
    {
        this.material = new Material(material);

        iconImage.sprite = info.Icon;
        nameText.text = info.Name;

        type = info.PremiumProduct;

        // For the pocket booster the description's {0} gets 2^(level+1), e.g. level 0 gives 2 and
        // level 2 gives 8.
        if (type == PremiumShopProduct.PocketBooster)
        {
            int level = IdleCoreManager.Instance.UIReader.GetPocketBoosterLevel();
            descriptionText.text = string.Format(info.PremiumProductDescription, 
                Math.Pow(2, level + 1));
        }
        else
        {
            descriptionText.text = info.PremiumProductDescription;
        }
        
        buyButtonAnimationController.Init();

        RefreshVisual();
    }

    public void OnBuyButtonClicked()
    {
        PopupManager.Instance.TryDisplayPremiumProductBoughtPopUp(type);
    }

    private void RefreshVisual()
    {
        UIVisualInfo info = DBs.UIVisuals.UIVisualInfos.Find(x => x.WorldID == CachedPlayerData.WorldID);

        visualItemBG.color = info.VisualItemBG;
        iconBG.color = info.VisualItemIconBG;

        // Base cost for the product; only the pocket booster is scaled below.
        double cost = RV.RV.PremiumProductCost(type);
        if (type == PremiumShopProduct.PocketBooster)
        {
            int level = IdleCoreManager.Instance.UIReader.GetPocketBoosterLevel();
            // The description template is fetched again from the current world's shop DB, so the
            // text follows the level after each purchase.
            descriptionText.text = string.Format(DBs.ShopVisualInfoDB(CachedPlayerData.WorldID)
                .Infos.Find(x => x.PremiumProduct == PremiumShopProduct.PocketBooster && x.Type == ShopElementType.PremiumProduct).PremiumProductDescription, 
                Math.Pow(2, level + 1));
            // At level 0 the factor 2^0 is 1, so skipping keeps the base cost; e.g. base 10 at
            // level 3 gives 2^3 × 10 = 80.
            if (level != 0)
            {
                cost = Math.Pow(2, IdleCoreManager.Instance.UIReader.GetPocketBoosterLevel()) * cost;
            }
        }

        buyCostText.text = string.Format("{0} <size=55>{1}</size>",
            cost.ToString(),DBs.CommonSettings.PremiumCashIconTemplate);

        // The row's own material copy, made once in Init, so colour changes stay local to this button.
        buyButtonNormalStateBG.material = material;
        buyButtonNormalStateBG.material.SetColor("_R", info.UpgradeButtonNormalMainBG);
        buyButtonNormalStateBG.material.SetColor("_B", info.UpgradeButtonNormalSecondBG);
        buyButtonText.color = info.TextsColor;

        UpdateBuyButton();
    }

    /// <summary>
    /// Compares against the price shown on the button, which for the pocket booster is scaled by its level.
    /// </summary>
    private bool CanAfford()
    {
        // Uses the same factor as RefreshVisual, 2^level for the pocket booster and 1 for
        // everything else, so the check matches the shown price, e.g. 80 at base 10 and level 3.
        Cash cost = RV.RV.PremiumProductCost(type) * (type == PremiumShopProduct.PocketBooster ? Math.Pow(2, IdleCoreManager.Instance.UIReader.GetPocketBoosterLevel()) : 1);
        Cash haveFunds = IdleCoreManager.Instance.UIReader.GetCurrentPremiumCash();
        return haveFunds.HasAmmount(cost);
    }

    private void Update()
    {
        // Polling each frame lets the button follow premium cash changes without listening for an
        // event.
        UpdateBuyButton();
    }

    private void UpdateBuyButton()
    {
        // The flag is set first and then read back, so the background colour and the animation
        // state always agree with it.
        buyButton.interactable = CanAfford();

        UIVisualInfo info = DBs.UIVisuals.UIVisualInfos.Find(x => x.WorldID == CachedPlayerData.WorldID);

        if (buyButton.interactable)
        {
            buyButtonPressedStateBG.color = info.UpgradeButtonPressedBG;
        }
        else
        {
            buyButtonPressedStateBG.color = info.UpgradeButtonDisabledBG;
        }

        buyButtonAnimationController.RefreshButtonState(buyButton.interactable);
    }
}
