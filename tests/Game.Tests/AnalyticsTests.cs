/*
 * Checks the analytics events the game prints as log lines: how an event's text is built from its
 * nested classes and parameters, and that onboarding milestones are sent once even across a
 * restart in the same data folder. It also checks that CA's BeforeQuit sends pending events only
 * once, and which remote-config fetch result the start reports. Each test starts its own run
 * through Play, whose log holds only that run's lines.
 */
using System.Linq;
using SelbeDor;
using UnityEngine;
using Xunit;

public class AnalyticsTests
{
    /// <summary>
    /// Counts whole log lines equal to the event text, so a test can tell one send from two as well
    /// as from none.
    /// </summary>
    private static int Sent(string line) => Play.Log.Count(l => l == "Analytics event: " + line);

    [Fact]
    public void AnEventIsNamedByItsClassesAndCarriesItsParameters()
    {
        Play.Start();

        Speedup.SpeedupFree.Collected.LogEvent();
        PlayerPerformance.BuildingProgressInfo.BuildingUpgraded.LogEvent(4, 2, 11);
        DeviceHardware.Info.LogEvent(1080, 1920, 6.1f, DeviceHardware.RatioType.ratio_9_16, 0.5625f, "Phone", "GPU", 50, "Android", 8, 2400, "ARM", 4096);

        Assert.Equal(1, Sent("Speedup (action: SpeedupFree, label: Collected)"));
        Assert.Equal(1, Sent("PlayerPerformance (action: BuildingProgressInfo, label: BuildingUpgraded, id: 4, upgradesCount: 2, levelAfterUpgrade: 11)"));
        Assert.Equal(1, Sent("DeviceHardware (action: Info, resolutionWidth: 1080, resolutionHeight: 1920, sizeInInches: 6.1, ratioType: ratio_9_16, ratio: 0.5625, "
            + "model: Phone, graphicsDeviceName: GPU, graphicsShaderLevel: 50, operatingSystem: Android, processorCount: 8, processorFrequency: 2400, processorType: ARM, systemMemorySize: 4096)"));
    }

    [Fact]
    public void AnOnboardingMilestoneIsSentOnceAndABuildingOnceForEachId()
    {
        string dataDir = Play.Start();
        Onboarding.Milestones.AppStarted.LogEvent();
        Onboarding.Milestones.AppStarted.LogEvent();
        Onboarding.BuildingMilestones.FirtTimeBuildingBought.LogEvent(1);
        Onboarding.BuildingMilestones.FirtTimeBuildingBought.LogEvent(2);
        // Repeating id 1 sends nothing more, while ids 1 and 2 each send their own line.
        Onboarding.BuildingMilestones.FirtTimeBuildingBought.LogEvent(1);

        Assert.Equal(1, Sent("Onboarding (action: Milestones, label: AppStarted)"));
        Assert.Equal(1, Sent("Onboarding (action: BuildingMilestones, label: 1)"));
        Assert.Equal(1, Sent("Onboarding (action: BuildingMilestones, label: 2)"));

        Application.Quit();
        // A restart over the same data folder begins a new log, so the zero below means the
        // milestone was remembered from the saved data.
        Play.Start(dataDir);
        Onboarding.Milestones.AppStarted.LogEvent();

        Assert.Equal(0, Sent("Onboarding (action: Milestones, label: AppStarted)"));
    }

    [Fact]
    public void BeforeQuitSendsThePendingEventsOnce()
    {
        Play.Start();
        CA.CA.Instance.BeforeQuit();
        Speedup.SpeedupVideo.DisplayedPopup.LogEvent();
        Speedup.SpeedupVideo.SkippedPopup.LogEvent();

        CA.CA.Instance.BeforeQuit();
        CA.CA.Instance.BeforeQuit();

        // Skip(1) drops the MicroAnalytics line written before the two events. Exactly one line
        // may follow, so the third BeforeQuit must add none.
        Assert.Equal(new[] { "MicroAnalytics: 2 events to https://microanalytics.example/events: Speedup/SpeedupVideo/DisplayedPopup; Speedup/SpeedupVideo/SkippedPopup" },
            Play.Log.Where(l => l.StartsWith("MicroAnalytics")).Skip(1));
    }

    [Fact]
    public void TheStartReportsHowTheRemoteValuesFetchWentAndCASendsItBeforeQuittingAfterAWorldChange()
    {
        Play.Start(remoteConfig: "{}");
        Assert.Contains(Play.Log, l => l.StartsWith("Analytics event: RVAnalytics (action: OnAppStarted, label: Success, fetchTime: "));

        Play.Start();
        Assert.Contains("Analytics event: RVAnalytics (action: OnAppStarted, label: FailedOnFetch, lastFetchFailureReason: No remote config at '')", Play.Log);
        // After a world change and two frames, the failed-fetch event must be among what
        // BeforeQuit sends.
        DebugMethods.GoToWorld(1);
        Play.Frames(2);
        CA.CA.Instance.BeforeQuit();
        Assert.Contains(Play.Log, l => l.StartsWith("MicroAnalytics: ") && l.Contains("RVAnalytics/OnAppStarted/FailedOnFetch"));
    }
}
