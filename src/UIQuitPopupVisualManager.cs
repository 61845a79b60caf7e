/*
 * Shows or hides the quit popup by toggling its holder object, and gives both background images
 * the same global popup material.
 */
using Sirenix.OdinInspector;
using UnityEngine;
using UnityEngine.UI;

public class UIQuitPopupVisualManager : UIRefreshableItem
{
    [SerializeField, Required]
    private GameObject holder;
    [SerializeField, Required]
    private UIOrange3DButtonVisuals quitButton;
    [SerializeField, Required]
    private UIOrange3DButtonVisuals noButton;
    [SerializeField, Required]
    private Image titleBg;
    [SerializeField, Required]
    private Image contentBg;

    public void Init()
    {
        // Both buttons are set up with null arguments and false before Hide runs, so the popup
        // starts closed after Init.
        quitButton.Init(null, null, false);
        noButton.Init(null, null, false);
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
        // Title and content backgrounds deliberately share one material type, matching the story
        // note popup look.
        titleBg.material = MaterialsFactory.Instance.GetGlobalMaterial(GlobalMaterialType.StoryNotePopupBg);
        contentBg.material = MaterialsFactory.Instance.GetGlobalMaterial(GlobalMaterialType.StoryNotePopupBg);
    }

    /// <summary>
    /// Empty: this popup takes no colors from the theme.
    /// </summary>
    public override void RefreshTheme(UITheme theme)
    {
    }
}
