/*
 * Styles an engineers-screen header: setup fetches global Panel and TextBackground materials for
 * the two background images, and each theme refresh recolors the title and its shadow from the
 * theme.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Sirenix.OdinInspector;

public class UIEngineersScreenHeaderVisualManager : UIRefreshableItem {

    [Required]
    [SerializeField]
    Image bg;
    [Required]
    [SerializeField]
    Image titleBg;
    [Required]
    [SerializeField]
    TextMeshProUGUI title;
    [Required]
    [SerializeField]
    TextMeshProUGUI titleShadow;

	public override void InitialSetup () {
        // Materials come from the MaterialsFactory singleton by global type; colors are left to
        // RefreshTheme.
        bg.material = MaterialsFactory.Instance.GetGlobalMaterial(GlobalMaterialType.Panel);
        titleBg.material = MaterialsFactory.Instance.GetGlobalMaterial(GlobalMaterialType.TextBackground);
    }

    public override void RefreshTheme(UITheme theme) {
        title.color = theme.ScreenHeaderTitleTextColor;
        titleShadow.color = theme.ScreenHeaderTitleShadowColor;
    }

}
