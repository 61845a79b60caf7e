/*
 * Drives each popup and themed widget through the game's public handlers and checks the resulting
 * scene text, colours, analytics log lines and the shared PopupManager.Instance.IsAnyPopUpActive
 * flag. Most tests set that flag by hand before closing a popup, so the assert proves the close
 * handler clears it. The comeback tests depend on a run whose last calculation time is moved two
 * hours back. The GAME_ADS environment variable makes the rewarded video report as unwatched, and
 * it is always reset in a finally block so later tests see normal ads.
 */
using System;
using System.Linq;
using IdleCore;
using Notifications;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PopupTests
{
    /// <summary>
    /// The first world's visuals, which the asserts treat as the ones in use right after a start.
    /// </summary>
    private static UIVisualInfo World0 => DBs.UIVisuals.UIVisualInfos[0];

    /// <summary>
    /// Uses activeInHierarchy, so an object under an inactive parent counts as hidden.
    /// </summary>
    private static bool Active(string path) => EngineHost.Find(path).activeInHierarchy;

    /// <summary>
    /// The first run agrees to the EULA and quits, so the next run finds saved data. The last
    /// calculation time is then moved two hours back before Program.Start, which makes the game pay
    /// offline income for 7200 seconds. One frame lets the comeback popup appear.
    /// </summary>
    private static string StartAwayForTwoHours()
    {
        string dataDir = Play.Start();
        Play.AgreeEula();
        Application.Quit();
        Play.NewRun(dataDir);
        StoredData.PlayerData["CurrentCycleProgress"]["LAST_CALCULATION_TIME_KEY"] = (DateTime.UtcNow - TimeSpan.FromHours(2)).Ticks;
        Program.Start();
        Play.Frames(1);
        return dataDir;
    }

    [Fact]
    public void TheQuitPopupOpensOnlyWhenNoOtherIsOpenAndQuitsAfterTheBeforeQuitHooks()
    {
        Play.Start();
        Play.AgreeEula();
        // The back button's invoker is the entry point that decides whether the quit popup may
        // open.
        GameSceneQuitPopupInvoker invoker = Play.Get<GameSceneQuitPopupInvoker>("BackButton");

        invoker.TryDisplayQuitPopup();
        Assert.True(Active("QuitPopup/holder"));
        Play.Get<UIQuitPopupManager>("QuitPopup").OnNoButton();
        Assert.False(Active("QuitPopup/holder"));
        // Pressing No must close the holder and also release the shared popup flag.
        Assert.False(PopupManager.Instance.IsAnyPopUpActive);

        // Simulates another popup being open, so the invoker must leave the quit popup closed.
        PopupManager.Instance.IsAnyPopUpActive = true;
        invoker.TryDisplayQuitPopup();
        Assert.False(Active("QuitPopup/holder"));

        // An analytics event is logged before quitting so the assert below can check that quitting
        // sends it.
        SelbeDor.Speedup.SpeedupFree.Collected.LogEvent();
        Play.Get<UIQuitPopupManager>("QuitPopup").OnQuitButton();
        Assert.Contains(Play.Log, l => l.StartsWith("MicroAnalytics: ") && l.EndsWith("Speedup/SpeedupFree/Collected"));
        // Quitting must have scheduled five device notifications and requested the quit.
        Assert.Equal(5, DeviceNotifications.Scheduled.Count);
        Assert.True(EngineHost.QuitRequested);
    }

    [Fact]
    public void TheComebackPopupOffersToDoubleTheIncomeOfTheTimeAway()
    {
        StartAwayForTwoHours();
        ComebackPopUpItem comeback = Play.Get<ComebackPopUpItem>("ComebackPopUp");
        Assert.True(comeback.gameObject.activeSelf);
        // At the starting rate of 1.00 per second (the settings test shows the same rate), 2 hours
        // gives 7200, which is displayed as 7.20 K.
        Assert.Equal("YOU WERE AWAY FOR 2H 0M AND EARNED\n <b>7.20 K<sprite name=\"cash\"></b> \nWHILE YOU WERE GONE!", Play.Text("ComebackPopUp/messageText"));
        Assert.Equal("DOUBLE UP? <sprite name=\"video_icon_white\">", Play.Text("ComebackPopUp/doubleUpButtonText"));
        Assert.Contains("Analytics event: Comeback (action: Displayed)", Play.Log);
        double cash = IdleCoreManager.Instance.UIReader.GetCurrentCash().Value;

        comeback.OnDoubleUpButtonClicked();
        Assert.Equal("CONGRATULATIONS!", Play.Text("ComebackPopUp/titleText"));
        Assert.Equal("CLAIM", Play.Text("ComebackPopUp/resultButtonText"));
        Assert.False(Active("ComebackPopUp/doubleUpButton"));
        Play.Get<Button>("ComebackPopUp/resultButton").OnPointerClick(null);

        // Claiming after the double-up adds the 7200 a second time. The one-unit range allows for
        // income earned while the frames run.
        Assert.InRange(IdleCoreManager.Instance.UIReader.GetCurrentCash().Value - cash, 7200, 7201);
        Assert.Contains("Analytics event: Comeback (action: Collected)", Play.Log);
        Assert.False(comeback.gameObject.activeSelf);
        Assert.False(PopupManager.Instance.IsAnyPopUpActive);

        // Shown again: the choice is offered anew, and the earlier claim's handler is gone.
        comeback.gameObject.SetActive(true);
        comeback.Refresh("1.00", "1H 0M", 1, DBs.UIVisuals.UIVisualInfos[0]);
        Assert.True(Active("ComebackPopUp/doubleUpButton"));
        Assert.False(Active("ComebackPopUp/resultButton"));
        cash = IdleCoreManager.Instance.UIReader.GetCurrentCash().Value;
        // The unwatched video means this claim must leave the cash unchanged.
        Environment.SetEnvironmentVariable("GAME_ADS", "not-watched");
        try
        {
            comeback.OnDoubleUpButtonClicked();
        }
        finally
        {
            Environment.SetEnvironmentVariable("GAME_ADS", null);
        }
        Play.Get<Button>("ComebackPopUp/resultButton").OnPointerClick(null);
        Assert.Equal(cash, IdleCoreManager.Instance.UIReader.GetCurrentCash().Value);
        // Only the first claim may log Collected, which shows the handler from the earlier claim
        // did not fire again.
        Assert.Single(Play.Log, l => l == "Analytics event: Comeback (action: Collected)");
    }

    [Fact]
    public void AVideoNotWatchedToTheEndOrTheIgnoreButtonSkipTheComeback()
    {
        string dataDir = StartAwayForTwoHours();
        // With the video reported as unwatched, the popup switches to its failure state, with
        // title OOOPS! and button OK.
        Environment.SetEnvironmentVariable("GAME_ADS", "not-watched");
        try
        {
            Play.Get<ComebackPopUpItem>("ComebackPopUp").OnDoubleUpButtonClicked();
        }
        finally
        {
            Environment.SetEnvironmentVariable("GAME_ADS", null);
        }
        Assert.Equal("OOOPS!", Play.Text("ComebackPopUp/titleText"));
        Assert.Equal("OK", Play.Text("ComebackPopUp/resultButtonText"));
        Play.Get<Button>("ComebackPopUp/resultButton").OnPointerClick(null);
        Assert.Contains("Analytics event: Comeback (action: Skipped)", Play.Log);
        // The result button closes the whole popup object, not just one of its children.
        Assert.False(Active("ComebackPopUp"));

        StartAwayForTwoHours();
        // Refreshing with the second world's visuals swaps the button's video icon from white to
        // black, so the icon follows the world info.
        Play.Get<ComebackPopUpItem>("ComebackPopUp").Refresh("1.00", "1H 0M", 1, DBs.UIVisuals.UIVisualInfos[1]);
        Assert.Equal("DOUBLE UP? <sprite name=\"video_icon_black\">", Play.Text("ComebackPopUp/doubleUpButtonText"));
        Play.Get<ComebackPopUpItem>("ComebackPopUp").OnIgnoreButtonClicked();
        Assert.Contains("Analytics event: Comeback (action: Skipped)", Play.Log);
        Assert.False(PopupManager.Instance.IsAnyPopUpActive);
    }

    [Fact]
    public void SettingsShowWhatThePlayerGeneratesAndFollowIncomeChanges()
    {
        Play.Start();
        SettingsPopUpItem settings = Play.Get<SettingsPopUpItem>("SettingsPopUp");
        settings.gameObject.SetActive(true);
        // The starting text is bold at size 38. The remote value set at the end of the test
        // removes both tags.
        Assert.Equal("<size=38><b>YOU ARE GENERATING: 1.00  <sprite name=\"coin\">/s</b>", Play.Text("SettingsPopUp/coinsIncomeText"));

        IdleCoreManager.Instance.UIWriter.AddPremiumCash(20);
        IdleCoreManager.Instance.UIWriter.TryBuyPremiumProduct(PremiumShopProduct.PocketBooster);
        // The pause and the frame come before the asserts, so the popup's text is read only after
        // it has had a frame to follow the new income.
        System.Threading.Thread.Sleep(100);
        Play.Frames(1);

        // The pocket booster doubles the rate from 1.00 to 2.00 per second.
        Assert.Equal("<size=38><b>YOU ARE GENERATING: 2.00  <sprite name=\"coin\">/s</b>", Play.Text("SettingsPopUp/coinsIncomeText"));
        Assert.Equal("YOU HAVE GENERATED: " + IdleCoreManager.Instance.UIReader.GetCurrentSessionIncome().ValueAsString().value + "  <sprite name=\"coin\">",
            Play.Text("SettingsPopUp/coinsGenerated"));
        // The flag is raised first so the assert shows that the ignore button clears it.
        PopupManager.Instance.IsAnyPopUpActive = true;
        settings.OnIgnoreButtonClick();
        Assert.False(settings.gameObject.activeSelf);
        Assert.False(PopupManager.Instance.IsAnyPopUpActive);

        // Starting again with this remote value, the same line comes back without the size and
        // bold tags.
        Play.Start(remoteConfig: "{\"SettingsStatsTextBolded\": \"false\"}");
        Assert.Equal("YOU ARE GENERATING: 1.00  <sprite name=\"coin\">/s", Play.Text("SettingsPopUp/coinsIncomeText"));
    }

    [Fact]
    public void TheGameStoryShowsTheBuildingOfTheLastDigitAndClosesClearingTheFlag()
    {
        Play.Start();
        GameStoryPopUpItem story = Play.Get<GameStoryPopUpItem>("GameStoryPopUp");
        story.gameObject.SetActive(true);
        PopupManager.Instance.IsAnyPopUpActive = true;

        // A value of 23 shows building 3, so only its last digit picks the title and note.
        story.Refresh(World0, 23);

        Assert.Equal("Stone Age building 3", Play.Text("GameStoryPopUp/titleText"));
        Assert.Equal("Story note 3 of the Stone Age.", Play.Text("GameStoryPopUp/storyNote"));
        Assert.Equal(World0.PopupGameStoryIconBG, Play.Get<Image>("GameStoryPopUp/iconBG").color);
        story.OnIgnoreButtonClick();
        Assert.False(PopupManager.Instance.IsAnyPopUpActive);
    }

    [Fact]
    public void RateUsOpensTheStorePageAndBothButtonsClose()
    {
        Play.Start();
        UIRateUsPopupManager rateUs = Play.Get<UIRateUsPopupManager>("RateUsPopup");
        Assert.False(Active("RateUsPopup/holder"));

        rateUs.Show();
        // The flag is raised after Show, so the asserts show that the rate button itself releases
        // it.
        PopupManager.Instance.IsAnyPopUpActive = true;
        rateUs.OnRateNowButton();
        Assert.True(CommonVariables.WasRateNowClicked);
        Assert.Contains("OpenURL: https://play.google.com/store/apps/details?id=com.example.app", Play.Log);
        Assert.False(Active("RateUsPopup/holder"));
        Assert.False(PopupManager.Instance.IsAnyPopUpActive);

        rateUs.Show();
        PopupManager.Instance.IsAnyPopUpActive = true;
        rateUs.OnCloseButton();
        // A single assert covers both conditions: the holder is hidden and the flag is cleared.
        Assert.False(Active("RateUsPopup/holder") || PopupManager.Instance.IsAnyPopUpActive);
    }

    [Fact]
    public void TheWithdrawConsentPopupStartsHiddenAndQuits()
    {
        Play.Start();
        Assert.False(Active("WithdrawConsentPopup/holder"));
        Play.Get<UIWithdrawConsentPopupManager>("WithdrawConsentPopup").Show();
        Assert.True(Active("WithdrawConsentPopup/holder"));
        Play.Get<UIWithdrawConsentPopupManager>("WithdrawConsentPopup").OnQuitButton();
        Assert.True(EngineHost.QuitRequested);
    }

    [Fact]
    public void TheNextEraButtonShowsTheUnlockCostAndTurnsActiveWhenTheCashCoversIt()
    {
        Play.Start();
        UITheme theme = UIThemeDB.CurrentTheme;
        // At the start the cash is below the 1.00 M unlock cost, so the price is grey and the
        // button cannot be pressed.
        Assert.Equal("1.00 M", Play.Text("NextEraButton/priceText"));
        Assert.Equal(theme.GeneralGreyButtonTextColor, Play.Get<TMPro.TMP_Text>("NextEraButton/priceText").color);
        Assert.False(Play.Get<ButtonWithPressedState>("NextEraButton/uI3DButtonVisuals/button").interactable);

        // Adds 1,000,000 cash, which brings the balance to at least the unlock cost. The next
        // frame recolours the button.
        IdleCoreManager.Instance.UIWriter.ClaimDoubleUpVideoBonus(1000000);
        Play.Frames(1);

        Assert.Equal(theme.ScreenPanelUpgradeButtonCostTextColor, Play.Get<TMPro.TMP_Text>("NextEraButton/priceText").color);
        Assert.Equal(theme.ScreenPanelUpgradeButtonTextShadowColor, Play.Get<TMPro.TMP_Text>("NextEraButton/toAdvanceTextShadow").color);
        Assert.True(Play.Get<ButtonWithPressedState>("NextEraButton/uI3DButtonVisuals/button").interactable);
        Assert.Equal("OrangeButton", Play.Get<Image>("NextEraButton/uI3DButtonVisuals/buttonImage").material.name);
    }

    [Fact]
    public void ButtonsAndPanelsTakeTheWorldsColoursAndTheThemes()
    {
        Play.Start();
        UITheme theme = UIThemeDB.CurrentTheme;
        UIPurpleSettings3DButtonVisuals purple = Play.Get<UIPurpleSettings3DButtonVisuals>("SettingsPopUp/rateButton");
        TextWithShadowEntry label = new TextWithShadowEntry();
        // A text pair is built by hand and injected through serialized fields, so after the
        // settings popup opens and a frame passes, its shadow colour can be read back.
        EngineHost.SetSerialized(label, "normalText", purple.gameObject.AddComponent<TMPro.TextMeshProUGUI>());
        EngineHost.SetSerialized(label, "shadowText", new GameObject("shadow").AddComponent<TMPro.TextMeshProUGUI>());
        EngineHost.SetSerialized(purple, "texts", new System.Collections.Generic.List<TextWithShadowEntry> { label });
        Play.Get<SettingsPopUpItem>("SettingsPopUp").gameObject.SetActive(true);
        Play.Frames(1);

        Assert.Equal(UIThemeDB.Generals.SettingsButtonsTextShadowColor, label.ShadowText.color);
        Assert.Equal("BlueSettingsButton", Play.Get<Image>("SettingsPopUp/rateButton/buttonImage").material.name);
        // The world colours are checked on material properties _R and _B as well as on plain image
        // colours.
        Assert.Equal(World0.UpgradeButtonNormalMainBG, Play.Get<Image>("ResetWorldButton/buttonNormalBG").material.GetColor("_R"));
        Assert.Equal(World0.TextsColor, Play.Get<TMPro.TMP_Text>("ResetWorldButton/resetWorldText").color);
        Assert.Equal(World0.IncomeAnimation, Play.Get<Image>("IncomeAnimation/animation2").color);
        Assert.Equal(theme.ScreenHeaderTitleTextColor, Play.Get<TMPro.TMP_Text>("EngineersHeader/title").color);
        Assert.Equal("Panel", Play.Get<Image>("EngineersHeader/bg").material.name);
        Assert.Equal(theme.PopupsTitleTextShadowColor, Play.Get<TMPro.TMP_Text>("ResetPopup/holder/titleShadow").color);
        Assert.Equal("Logo", Play.Get<Image>("ResetPopup/holder/warningLogo").material.name);
        Assert.Equal(World0.UpgradeButtonPressedBG, Play.Get<Image>("InAppResultPopUp/failureResultButtonPressedBG").color);
        Assert.Equal(World0.UpgradeButtonNormalSecondBG, Play.Get<Image>("WithdrawConsentButton/buttonMainBG").material.GetColor("_B"));

        ResetWorldButtonController reset = Play.Get<ResetWorldButtonController>("ResetWorldButton");
        // Refresh(false) paints the pressed background in the disabled colour and blocks
        // interaction. Refresh(true) puts both back.
        reset.Refresh(false);
        Assert.Equal(World0.UpgradeButtonDisabledBG, Play.Get<Image>("ResetWorldButton/buttonPressedBG").color);
        Assert.False(reset.Interactable);
        reset.Refresh(true);
        Assert.Equal(World0.UpgradeButtonPressedBG, Play.Get<Image>("ResetWorldButton/buttonPressedBG").color);
        Assert.True(reset.Interactable);
    }

    [Fact]
    public void ChoosingALanguageSetsItReschedulesAndDarkensTheOtherFlags()
    {
        Play.Start();
        Assert.False(Active("LanguageSelect/buttonsHolder/en-US/darkerObject"));

        Play.Get<UISetLanguage>("LanguageSelect/buttonsHolder/pl").OnButton();

        Assert.Equal("pl", I2.Loc.LocalizationManager.CurrentLanguageCode);
        // Changing the language reschedules the notifications, so the first one now carries the
        // Polish title.
        Assert.Equal("Twoje miasto czeka", DeviceNotifications.Scheduled[0].Title);
        // After picking pl, only its flag stays bright while en-US and de get their darker
        // overlay. The expected array follows the order of the codes.
        Assert.Equal(new[] { true, false, true }, new[] { "en-US", "pl", "de" }.Select(code => Active("LanguageSelect/buttonsHolder/" + code + "/darkerObject")));
    }
}
