/*
 * Shows a popup confirming a premium shop purchase. Refresh stores the product and colours the
 * claim button and the message. The claim button then passes that stored product to the
 * IdleCoreManager UI writer's TryBuyPremiumProduct and hides the popup. Refresh must come before
 * any claim click, because it is the only place the product field gets set.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using Sirenix.OdinInspector;

public class PremiumProductBoughtPopUpItem : MonoBehaviour {
    [SerializeField] private Image popUpImage;
    public Image PopUpImage
    {
        get
        {
            return popUpImage;
        }
        set
        {
            popUpImage = value;
        }
    }

    [SerializeField] private Image popUpIcon;
    public Sprite PopUpIcon
    {
        get
        {
            return popUpIcon.sprite;
        }
        set
        {
            popUpIcon.sprite = value;
        }
    }

    [SerializeField] private Image resultButtonMainBG;
    [SerializeField] private Image resultButtonPressedBG;

    [SerializeField] private TextMeshProUGUI resultButtonText;
    [SerializeField] private TextMeshProUGUI titleText;
    [SerializeField] private TextMeshProUGUI messageText;

    [SerializeField] private Button ignoreButton;

    private PremiumShopProduct product;

    public void Refresh(UIVisualInfo info, PremiumShopProduct product)
    {
        // The product is stored before RefreshVisual because that method formats the message from
        // it.
        this.product = product;
        RefreshVisual(info);
    }

    public void OnClaimButtonClicked(){
        Singleton<IdleCoreManager>.Instance.UIWriter.TryBuyPremiumProduct(product);
        DisableObject();
    }

    private void RefreshVisual(UIVisualInfo info)
    {
        resultButtonMainBG.material.SetColor("_R", info.UpgradeButtonNormalMainBG);
        resultButtonMainBG.material.SetColor("_B", info.UpgradeButtonNormalSecondBG);
        resultButtonPressedBG.color = info.UpgradeButtonPressedBG;

        // The product is inserted through string.Format, so its ToString decides the text shown
        // between the line breaks.
        messageText.text = string.Format("You have bought\n{0}\n\n<color=white>THANK YOU!</color>", product);
        resultButtonText.color = info.TextsColor;
    }

    /// <summary>
    /// Besides hiding the object, this clears PopupManager's shared IsAnyPopUpActive flag.
    /// </summary>
    private void DisableObject(){
        gameObject.SetActive(false);
        PopupManager.Instance.IsAnyPopUpActive = false;
    }
}
