/*
 * Runs once when the game scene starts. It looks up the current world's UI visuals by
 * CachedPlayerData.WorldID, hands them to the popups, buttons and shop that need them, and
 * initialises the rest. It then picks at most one popup to open. PopupManager's IsAnyPopUpActive
 * flag serves as a shared lock, so an open EULA popup keeps the comeback popup from opening.
 */
using System;
using IdleCore;
using IdleSpaceUI;
using UnityEngine;

/// <summary>
/// The game scene's start: makes the calls its screens and managers expect once, for the current
/// world, then opens the EULA until it is accepted, else the comeback popup after a time away.
/// </summary>
public class GameSceneInitializer : MonoBehaviour
{
    /// <summary> The shortest time away, in seconds, that the comeback popup is shown for </summary>
    private const double COMEBACK_MIN_SECONDS_AWAY = 60;

    [SerializeField] private UIQuitPopupManager quitPopup;
    [SerializeField] private UIRateUsPopupManager rateUsPopup;
    [SerializeField] private UIWithdrawConsentPopupManager withdrawConsentPopup;
    [SerializeField] private UIResetPopupVisualManager resetPopup;
    [SerializeField] private ComebackPopUpItem comebackPopUp;
    [SerializeField] private SettingsPopUpItem settingsPopUp;
    [SerializeField] private InAppResultPopUpItem inAppResultPopUp;
    [SerializeField] private ResetWorldButtonController resetWorldButton;
    [SerializeField] private SettingsWithdrawConsentButtonController withdrawConsentButton;
    [SerializeField] private NextEraButtonController nextEraButton;
    [SerializeField] private IncomeAnimationController incomeAnimation;
    [SerializeField] private UILanguageSelect languageSelect;
    [SerializeField] private ShopVisualManager shop;
    [SerializeField] private UIEulaPopupManager eulaPopup;
    [SerializeField] private DebugConsoleCanvas debugConsole;
    [SerializeField] private BookmarksPanel bookmarks;

    private void Start()
    {
        // CachedPlayerData.WorldID must already be set and must be a valid entry of UIVisualInfos.
        // IdleCoreManager sets it when the core is built, and DebugMethods.GoToWorld sets it
        // before reloading this scene.
        UIVisualInfo info = DBs.UIVisuals.UIVisualInfos[CachedPlayerData.WorldID];

        quitPopup.Init();
        rateUsPopup.Init();
        withdrawConsentPopup.Init();
        resetPopup.Init();
        eulaPopup.Init();
        settingsPopUp.Init(info);
        inAppResultPopUp.Refresh(info);
        resetWorldButton.RefreshVisual(info);
        withdrawConsentButton.RefreshVisual(info, MaterialsFactory.Instance.GetGlobalMaterial(GlobalMaterialType.OrangeButton));
        nextEraButton.Init();
        incomeAnimation.Init();
        languageSelect.Init();
        shop.Refresh(info);
        bookmarks.Init();
        // The debug console is set up only when RV.RV.EnableDebugConsole is true.
        if (RV.RV.EnableDebugConsole)
        {
            debugConsole.Init();
        }

        if (!DeviceData.IsGDPRAccepted)
        {
            // The flag is set before TryShowComeback runs, and that is what keeps the comeback
            // popup from opening over the EULA.
            PopupManager.Instance.IsAnyPopUpActive = true;
            eulaPopup.Show();
        }
        TryShowComeback(info);
    }

    private void TryShowComeback(UIVisualInfo info)
    {
        UIReader reader = IdleCoreManager.Instance.UIReader;
        TimeSpan away = reader.GetOfflineTime();
        // Nothing is shown while another popup is up or when the time away is under a minute. For
        // example, 59 s away shows nothing and 60 s shows the popup.
        if (PopupManager.Instance.IsAnyPopUpActive || away.TotalSeconds < COMEBACK_MIN_SECONDS_AWAY)
        {
            return;
        }
        PopupManager.Instance.IsAnyPopUpActive = true;
        comebackPopUp.gameObject.SetActive(true);
        Cash income = reader.GetOfflineIncome();
        // The time away is shown as whole hours plus the minutes part. For example, 1 day 2 h 5
        // min gives TotalHours of about 26.08, cut to 26, so the text is "26H 5M".
        comebackPopUp.Refresh(income.ValueAsString().fullName, (int)away.TotalHours + "H " + away.Minutes + "M", income.Value, info);
    }
}
