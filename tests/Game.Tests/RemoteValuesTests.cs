/*
 * Reads the static RV.RV values after different starts. It checks that a missing remote file
 * leaves every default in place, that remote values override the defaults, that a bad value falls
 * back with an error in the log, and that a value read before the fetch completes returns the
 * default. RVData casts are tested directly: the remote string is parsed first, then the default,
 * then zero.
 */
using System.Collections.Generic;
using RV;
using Xunit;

public class RemoteValuesTests
{
    [Fact]
    public void WithoutTheRemoteFileEveryValueIsItsDefault()
    {
        Play.Start();

        Assert.Equal(7, RV.RV.TimeSkipperDaysToSkip);
        Assert.Equal("https://assets.example/notification", RV.RV.NotificationAssetsURL);
        Assert.False(RV.RV.EconomyExperimentEnabled);
        Assert.Equal(new List<int> { 86400, 260000, 604800, 1209600, 2592000 }, RV.RV.LocalNotificationSeconds);
        Assert.DoesNotContain(Play.Log, line => line.StartsWith("Error"));
    }

    [Fact]
    public void RemoteValuesWinAndAValueThatDoesNotParseFallsBack()
    {
        // "maybe" is not a boolean, so EnableNotifications keeps its default of true and logs an
        // error. For the list, the expected result is 60 and 120: the empty entry is skipped and
        // nothing from x onward survives.
        Play.Start(remoteConfig: "{\"TimeSkipperDaysToSkip\": \"3\", \"EnableNotifications\": \"maybe\", \"LocalNotificationSeconds\": \"60;;120;x;5\"}");

        Assert.Equal(3, RV.RV.TimeSkipperDaysToSkip);
        Assert.True(RV.RV.EnableNotifications);
        Assert.Contains("Error: RVData. Parsing value: maybe to boolean failed!", Play.Log);
        Assert.Equal(new List<int> { 60, 120 }, RV.RV.LocalNotificationSeconds);
    }

    [Fact]
    public void AReadBeforeTheFetchEndsLogsAndGivesTheDefault()
    {
        Play.NewRun(remoteConfig: "{\"TimeSkipperDaysToSkip\": \"3\"}");
        // The loading scene is loaded without Play.Start, so the read below happens before the
        // fetch ends and returns the default 7.
        UnityEngine.EngineHost.LoadScene(Program.BuildLoadingScene);

        Assert.Equal(7, RV.RV.TimeSkipperDaysToSkip);
        Assert.Contains("Error: RVAccess. Value reading before RV initialized. Fix request order!", Play.Log);
    }

    [Fact]
    public void ParsingFallsBackToTheDefaultThenToZero()
    {
        Play.NewRun();

        Assert.True((bool)new RVData("yes", "true"));
        Assert.False((bool)new RVData("yes", "no"));
        Assert.Equal(5, (int)new RVData("five", "5"));
        // Neither "five" nor "six" parses, so the cast ends at zero.
        Assert.Equal(0, (int)new RVData("five", "six"));
        // "1.5.0" is not a float, so the default 2.5 is used.
        Assert.Equal(2.5f, (float)new RVData("1.5.0", "2.5"));
        Assert.Equal("default", (string)new RVData("", "default"));
        Assert.Equal("remote", (string)new RVData("remote", "default"));
        Assert.Contains("Error: RVData. Value is empty or null!", Play.Log);
    }
}
