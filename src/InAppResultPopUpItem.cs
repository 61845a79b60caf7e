/*
 * Backs an in-app purchase result popup. It exposes the popup image and the icon sprite, and
 * colours both the success and the failure button from the upgrade-button entries of a
 * UIVisualInfo. Refresh changes only the button visuals and leaves the icon and the popup image
 * alone.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using Sirenix.OdinInspector;

public class InAppResultPopUpItem : MonoBehaviour {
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
    /// <summary>
    /// Gets and sets the sprite of the popUpIcon Image, so that Image must be assigned before this
    /// is used.
    /// </summary>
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

    [SerializeField] private Image successResultButtonMainBG;
    [SerializeField] private Image successResultButtonPressedBG;
    [SerializeField] private Image failureResultButtonMainBG;
    [SerializeField] private Image failureResultButtonPressedBG;

    [SerializeField] private TextMeshProUGUI successResultButtonText;
    [SerializeField] private TextMeshProUGUI failureResultButtonText;

    [SerializeField] private Button ignoreButton;
    

    public void Refresh(UIVisualInfo info)
    {
        RefreshVisual(info);
    }

    private void RefreshVisual(UIVisualInfo info)
    {
        // Each main background is recoloured through its material's _R and _B colours, and each
        // pressed state through its Image tint.
        successResultButtonMainBG.material.SetColor("_R", info.UpgradeButtonNormalMainBG);
        successResultButtonMainBG.material.SetColor("_B", info.UpgradeButtonNormalSecondBG);
        successResultButtonPressedBG.color = info.UpgradeButtonPressedBG;

        failureResultButtonMainBG.material.SetColor("_R", info.UpgradeButtonNormalMainBG);
        failureResultButtonMainBG.material.SetColor("_B", info.UpgradeButtonNormalSecondBG);
        failureResultButtonPressedBG.color = info.UpgradeButtonPressedBG;

        // Both button labels share the theme's general text colour.
        successResultButtonText.color = info.TextsColor;
        failureResultButtonText.color = info.TextsColor;
    }
}
