/*
 * Drives the button that advances to the next world. It shows the next world's unlock cost, and it
 * hands a UIOrange3DButtonVisuals component a predicate that decides the active state and a
 * callback that recolours the texts on each state change. Both the price text and the predicate
 * read the cached player world ID, so Init must run after that ID is set.
 */
using static DBs;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using IdleCore;

using Sirenix.OdinInspector;

public class NextEraButtonController : MonoBehaviour
{
    [SerializeField][Required] private UIOrange3DButtonVisuals uI3DButtonVisuals = default;

    [SerializeField][Required] private TextMeshProUGUI priceText = default;
    [SerializeField][Required] private TextMeshProUGUI toAdvanceText = default;
    [SerializeField][Required] private TextMeshProUGUI toAdvanceTextShadow = default;



    //////////////////////////////
    #region Init
    public void Init()
    {


        uI3DButtonVisuals.Init(ShouldBeButtonActive, RefreshStuffWhenButtonStateChanged);

        Cash cost = CommonWorldSettings.WorldSettings[CachedPlayerData.WorldID].NextWorldUnlockCost;
        // ValueAsString is called twice, once for the number and once for its suffix, which are
        // joined by a space.
        priceText.text = $"{cost.ValueAsString().value} {cost.ValueAsString().suffix}";

        // Need this for some reason
        LayoutRebuilder.ForceRebuildLayoutImmediate(priceText.transform.parent.GetComponent<RectTransform>());
    }

    #region Enable/Disbale
    /// <summary>
    /// The button is active when current cash covers the unlock cost. This method is passed to the
    /// button visuals rather than called here.
    /// </summary>
    private bool ShouldBeButtonActive()
    {
        Cash nextEraCost = CommonWorldSettings.WorldSettings[CachedPlayerData.WorldID].NextWorldUnlockCost;
        Cash currentAmmount = Singleton<IdleCoreManager>.Instance.UIReader.GetCurrentCash();

        return currentAmmount.HasAmmount(nextEraCost);
    }

    #endregion

    #endregion
    //////////////////////////////



    

    //////////////////////////////
    #region ButtonStateChanged
    public void RefreshStuffWhenButtonStateChanged(bool active, UITheme theme)
    {
        // In the inactive state all three texts switch to the theme's general grey button colours.
        priceText.color = active ? theme.ScreenPanelUpgradeButtonCostTextColor : theme.GeneralGreyButtonTextColor;
        toAdvanceText.color = active ? theme.ScreenPanelUpgradeButtonTextColor : theme.GeneralGreyButtonTextColor;
        toAdvanceTextShadow.color = active ? theme.ScreenPanelUpgradeButtonTextShadowColor : theme.GeneralGreyButtonTextShadowColor;
    }
    #endregion
    //////////////////////////////
}
