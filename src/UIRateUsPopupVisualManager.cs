/*
 * Controls how the rate-us popup looks. Init prepares the rate-now button and then starts hidden,
 * Show and Hide only switch the holder object, and InitialSetup gives both backgrounds the same
 * global material. Theme changes leave it untouched.
 */
using Sirenix.OdinInspector;
using UnityEngine;
using UnityEngine.UI;

public class UIRateUsPopupVisualManager : UIRefreshableItem
{
    [SerializeField, Required] private GameObject holder = default;
    [SerializeField, Required] private Image titleBg = default;
    [SerializeField, Required] private Image contentBg = default;
    [SerializeField, Required] private UIOrange3DButtonVisuals rateNowButton = default;

    public void Init()
    {
        rateNowButton.Init();
        // Hiding after the button's Init leaves the popup closed until Show is called.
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
        titleBg.material = MaterialsFactory.Instance.GetGlobalMaterial(GlobalMaterialType.StoryNotePopupBg);
        contentBg.material = MaterialsFactory.Instance.GetGlobalMaterial(GlobalMaterialType.StoryNotePopupBg);
    }

    public override void RefreshTheme(UITheme theme)
    {
    }
}
