/*
 * Visual side of the withdraw-consent popup: Init sets up its single button and hides the holder,
 * and Show and Hide toggle that holder. InitialSetup gives the background and logo their global
 * materials. RefreshTheme colors the title, its shadow and the description from the theme passed
 * in.
 */
using Sirenix.OdinInspector;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class UIWithdrawConsentPopupVisualManager : UIRefreshableItem
{
    [SerializeField, Required]
    private GameObject holder;
    [SerializeField, Required]
    private Image mainAreaBg;
    [SerializeField, Required]
    private Image logo;
    [SerializeField, Required]
    private TextMeshProUGUI title;
    [SerializeField, Required]
    private TextMeshProUGUI titleShadow;
    [SerializeField, Required]
    private TextMeshProUGUI descriptionText;
    [SerializeField, Required]
    private UIOrange3DButtonVisuals quitButton;

    public void Init()
    {
        quitButton.Init(null, null, false);
        // Hide runs after button setup, so the popup stays closed until Show is called.
        Hide();
    }

    public void Show()
    {
        holder.SetActive(true);
    }
    
    public void Hide()
    {
        holder.SetActive(false);
    }
    
    public override void InitialSetup()
    {
        mainAreaBg.material = MaterialsFactory.Instance.GetGlobalMaterial(GlobalMaterialType.StoryNotePopupBg);
        logo.material = MaterialsFactory.Instance.GetGlobalMaterial(GlobalMaterialType.Logo);
    }

    public override void RefreshTheme(UITheme theme)
    {
        title.color = theme.PopupsTitleTextColor;
        titleShadow.color = theme.PopupsTitleTextShadowColor;
        // The description reuses the comeback popup's description color rather than having its own
        // theme entry.
        descriptionText.color = theme.ComebackPopupDescriptionTextsColor;
    }
}
