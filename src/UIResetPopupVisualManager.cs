/*
 * Controls how the reset-confirmation popup looks. Init prepares the yes and no buttons and starts
 * closed, and Show and Hide switch the holder. InitialSetup assigns global materials to the
 * warning logo and content background. RefreshTheme recolours the title, its shadow and both
 * description texts from the current UITheme, so it must run again whenever the theme changes.
 */
using Sirenix.OdinInspector;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class UIResetPopupVisualManager : UIRefreshableItem
{
    [SerializeField, Required] private GameObject holder = default;
    [SerializeField, Required] private UIOrange3DButtonVisuals yesButton = default;
    [SerializeField, Required] private UIOrange3DButtonVisuals noButton = default;
    [SerializeField, Required] private TextMeshProUGUI title = default;
    [SerializeField, Required] private TextMeshProUGUI titleShadow = default;
    [SerializeField, Required] private TextMeshProUGUI firstText = default;
    [SerializeField, Required] private TextMeshProUGUI secondText = default;
    [SerializeField, Required] private Image warningLogo = default;
    [SerializeField, Required] private Image contentBg = default;

    public void Init()
    {
        yesButton.Init();
        noButton.Init();
        // The popup starts hidden after both buttons are prepared, so it stays closed until Show.
        Hide();
    }

    public void Show()
    {
        // Both buttons are switched on every time the popup opens, so they show even if something
        // turned them off earlier. Hide only switches the holder and leaves the buttons alone.
        yesButton.gameObject.SetActive(true);
        noButton.gameObject.SetActive(true);
        holder.SetActive(true);
    }
    public void Hide()
    {
        holder.SetActive(false);
    }
    
    public override void InitialSetup()
    {
        warningLogo.material = MaterialsFactory.Instance.GetGlobalMaterial(GlobalMaterialType.Logo);
        contentBg.material = MaterialsFactory.Instance.GetGlobalMaterial(GlobalMaterialType.StoryNotePopupBg);
    }

    public override void RefreshTheme(UITheme theme)
    {
        title.color = theme.PopupsTitleTextColor;
        titleShadow.color = theme.PopupsTitleTextShadowColor;
        // Both description lines take the same theme colour, so they always match.
        firstText.color = theme.ComebackPopupDescriptionTextsColor;
        secondText.color = theme.ComebackPopupDescriptionTextsColor;
    }
}
