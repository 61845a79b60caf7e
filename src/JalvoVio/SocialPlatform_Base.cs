/*
 * Contract for a social platform that handles login, score reporting, leaderboard and achievement
 * screens, and achievement unlocks, plus a callback interface it uses to report login state
 * changes. Init is where the callback provider and the leaderboard and achievement configuration
 * lists are supplied.
 */
using System.Collections.Generic;

namespace JalvoVio
{
    public interface IRankingAdapterCallbacksProvider
    {
        void LoginStateChanged(bool isUserLoggedIn);
    }
}
namespace JalvoVio.Internal.RC
{
    public interface ISocialPlatform
    {
        void Init(IRankingAdapterCallbacksProvider rankingAdapterCallbacksProvider, List<LeaderboardCfg> leaderboardsCfg, List<AchievementsCfg> achievementsCfg);
        void Login();
        bool IsUserAuthenticated { get; }
        void ReportScore(RCLeaderboard leaderboard, long score);
        void ShowLeaderboards();
        void ShowAchievements();
        void AchievementUnlock(RCAchievement achievement);
    }
}
