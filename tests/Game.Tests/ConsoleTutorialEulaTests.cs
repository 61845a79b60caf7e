/*
 * Drives the debug and onboarding UI through its button handlers and checks the results: which
 * scene objects are active, and what texts and log lines appear. It covers the debug console's
 * panel and tabs, the debug popup, the tutorial ending overlay, the EULA popup and the bookmarks
 * menu. Tests that restart in the same data folder check that an agreed EULA or a finished
 * tutorial stays done.
 */
using System;
using System.Linq;
using IdleSpaceUI;
using Tutorial;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ConsoleTutorialEulaTests
{
    /// <summary>
    /// Uses activeInHierarchy, so an object whose parent is inactive counts as hidden too.
    /// </summary>
    private static bool Active(string path) => EngineHost.Find(path).activeInHierarchy;

    [Fact]
    public void TheDebugConsoleOpensOnItsSelectedTabAndClosesBackToThePanel()
    {
        Play.Start();
        DebugConsoleCanvas console = Play.Get<DebugConsoleCanvas>("DebugConsole");
        Assert.True(Active("DebugConsole/panelHolder"));
        Assert.False(Active("DebugConsole/consoleHolder"));

        console.ShowConsole();
        Assert.Equal("Data", Play.Get<Text>("tabButtonsHolder/Data/text").text);
        // The console opens with only the Gameplay tab shown, and pressing the Data button swaps
        // which tab is active.
        Assert.True(Active("tabs/Gameplay") && !Active("tabs/Data"));
        Play.Get<DebugConsoleTab>("tabButtonsHolder/Data").OnButton();
        Assert.True(Active("tabs/Data") && !Active("tabs/Gameplay"));

        console.CloseConsole();
        Assert.True(Active("DebugConsole/panelHolder") && !Active("DebugConsole/consoleHolder"));
        console.ClosePanel();
        // Closing the console returns to the panel, and only ClosePanel hides both.
        Assert.False(Active("DebugConsole/panelHolder") || Active("DebugConsole/consoleHolder"));
    }

    [Fact]
    public void TheDebugPopupShowsTheDummyLeaderboardsAndClosesClearingTheFlag()
    {
        Play.Start();
        DebugPopUpItem popup = Play.Get<DebugPopUpItem>("DebugPopUp");

        popup.ShowLeaderboards();
        popup.OnIgnoreButtonClick();

        // SkipWhile and Take(2) require the two lines to be consecutive, starting at the first
        // [DEVTEST] line.
        Assert.Equal(new[] { "[DEVTEST] Trying to show leaderboards", "Dummy leaderboards!" }, Play.Log.SkipWhile(l => !l.StartsWith("[DEVTEST]")).Take(2));
        Assert.False(PopupManager.Instance.IsAnyPopUpActive);
    }

    [Fact]
    public void TheTutorialEndingHoldsTheScrollsUntilOkAndThenCompletes()
    {
        string dataDir = Play.Start();
        // While the ending's story text is shown the shop cannot be scrolled, and OK re-enables
        // it.
        Assert.False(Play.Get<ScrollRect>("Shop/scrollRect").enabled);
        Assert.True(Active("TutorialOverlay/holder"));
        Assert.Equal("You have seen it all. Keep your cities growing!", Play.Text("TutorialOverlay/holder/storyText"));
        Assert.Contains("Analytics event: Milestones (action: TutorialEndingStarted)", Play.Log);

        Play.Get<TutorialOverlay>("TutorialOverlay").OnOKButton();

        Assert.Contains("Analytics event: Milestones (action: TutorialEndingEnded)", Play.Log);
        Assert.True(Play.Get<ScrollRect>("Shop/scrollRect").enabled);
        Assert.False(Active("TutorialOverlay/holder"));
        Application.Quit();
        Play.Start(dataDir);
        Assert.False(Active("TutorialOverlay/holder"));
    }

    [Fact]
    public void TheEulaShowsAtTheFirstStartUntilAgreedAndResetsTheTutorialTimerOnce()
    {
        string dataDir = Play.Start();
        UIEulaPopupManager eula = Play.Get<UIEulaPopupManager>("EulaPopup");
        TutorialController tutorial = Play.Get<TutorialController>("Tutorial");
        Assert.True(Active("EulaPopup/holder"));
        Assert.Equal("ID: " + CommonMethods.GetUserID(), Play.Text("EulaPopup/holder/userIdText"));
        DateTime started = tutorial.CurrentPartStartTime;

        // The 20 ms sleeps let the clock move, so the first agree gives a later start time. The
        // time staying the same after the second agree shows the reset happens only once.
        System.Threading.Thread.Sleep(20);
        eula.OnAgreeButton();
        DateTime reset = tutorial.CurrentPartStartTime;
        System.Threading.Thread.Sleep(20);
        eula.OnAgreeButton();

        Assert.False(Active("EulaPopup/holder"));
        Assert.True(DeviceData.IsGDPRAccepted);
        Assert.Contains("Analytics event: Milestones (action: EulaAccepted)", Play.Log);
        Assert.True(reset > started);
        Assert.Equal(reset, tutorial.CurrentPartStartTime);
        Application.Quit();

        Play.Start(dataDir);
        // On a later start the agreed EULA is not shown and no popup is left open.
        Assert.False(Active("EulaPopup/holder"));
        Assert.False(PopupManager.Instance.IsAnyPopUpActive);
    }

    [Fact]
    public void PressingABookmarkShowsItsScreenAndHidesTheOthers()
    {
        Play.Start();
        Play.Get<BookmarksPanel>("Menu").OnBookmarkPressed(BookmarkType.Upgrades);

        // Select(Active) reads the five objects in this order, so only UpgradesScreen may be
        // shown.
        Assert.Equal(new[] { false, true, false, false, false },
            new[] { "BuildingsScreen", "UpgradesScreen", "FortuneWheelScreen", "ResetWorldButton", "Shop" }.Select(Active));
    }
}
