/*
 * Social platform whose calls only log, and which always reports the user as not authenticated.
 */
using JalvoVio;
using JalvoVio.Internal.RC;
using System.Collections.Generic;
using UnityEngine;

public class DummySocialPlatform : MonoBehaviour, ISocialPlatform
{
    /// <summary>
    /// Set only by Init, so Init must run before Login uses it.
    /// </summary>
    private IRankingAdapterCallbacksProvider rankingAdapterCallbacksProvider;

    public bool IsUserAuthenticated => false;

    public void AchievementUnlock(RCAchievement achievement) =>
        CommonMethods.Log("Dummy achievement unlock!");

    /// <summary>
    /// The leaderboard and achievement configs are ignored, and only the callback provider is kept.
    /// </summary>
    public void Init(IRankingAdapterCallbacksProvider rankingAdapterCallbacksProvider, List<LeaderboardCfg> leaderboardsCfg, List<AchievementsCfg> achievementsCfg) =>
        this.rankingAdapterCallbacksProvider = rankingAdapterCallbacksProvider;

    /// <summary>
    /// Immediately reports a logged-out state, because IsUserAuthenticated is always false.
    /// </summary>
    public void Login() => rankingAdapterCallbacksProvider.LoginStateChanged(IsUserAuthenticated);

    public void ReportScore(RCLeaderboard leaderboard, long score) => CommonMethods.Log("Dummy leaderboard score report!");

    public void ShowAchievements() => CommonMethods.Log("Dummy achievements!");

    public void ShowLeaderboards() => CommonMethods.Log("Dummy leaderboards!");
}
