/*
 * Runs the EULA popup: Init writes the player's id and leaves the popup hidden, Show and Hide
 * toggle its holder, and at Start the base class gives the background the shared story-note
 * material and the title the theme's popup title colour.
 */
using Sirenix.OdinInspector;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class UIEulaPopupVisualManager : UIRefreshableItem
{
    [SerializeField, Required] private GameObject holder;
    [SerializeField, Required] private Image contentBg;
    [SerializeField, Required] private TextMeshProUGUI title;
    [SerializeField, Required] private TextMeshProUGUI userIdText;
    [SerializeField, Required] private UIOrange3DButtonVisuals agreeButton;

    /// <summary>
    /// Shows the player's id; the popup starts hidden.
    /// </summary>
    public void Init(string userId)
    {
        userIdText.text = "ID: " + userId;
        // With no arguments the agree button always stays active and shows its pressed look.
        agreeButton.Init();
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
        contentBg.material = MaterialsFactory.Instance.GetGlobalMaterial(GlobalMaterialType.StoryNotePopupBg);
    }

    public override void RefreshTheme(UITheme theme)
    {
        title.color = theme.PopupsTitleTextColor;
    }
}
