/*
 * Connects the game's leaderboard and achievement enums to Google Play Games through Unity's
 * Social API and the SA.Android plugin. Init stores a callbacks provider and two config lists,
 * then builds a leaderboard map with one empty entry per configured leaderboard. Login
 * authenticates asynchronously and passes the outcome to SocialCenterAuthentication, which updates
 * a persisted login flag and notifies the provider. The show, report and unlock calls each check
 * IsUserAuthenticated first and only log when it is false. Report and unlock translate enums to
 * platform IDs through the config lists, so Init must run before them.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using SA.Android.GMS.Common;
using SA.Android.GMS.Games;
using SA.Android.GMS.Auth;
using SA.Android.GMS.Drive;
using SA.Android.Content;
using SA.Android.App;
using SA.Foundation.Templates;
using System.Linq;
using SA.Foundation.Utility;

namespace JalvoVio.Internal.RC
{
    public class AndroidSocialPlatform : MonoBehaviour, ISocialPlatform
    {
        #region Data

        /// <summary>
        /// Created by CreateLeaderboardsData with a null value for every configured leaderboard.
        /// </summary>
        private Dictionary<RCLeaderboard, RankingData?> leaderboardsData;
        /// <summary>
        /// Searched by ReportScore to turn an RCLeaderboard into a platform ID and name.
        /// </summary>
        private List<LeaderboardCfg> leaderboardsConfig;
        /// <summary>
        /// Searched by AchievementUnlock to turn an RCAchievement into a platform ID.
        /// </summary>
        private List<AchievementsCfg> achievementsConfig;
        /// <summary>
        /// Receives LoginStateChanged after every authentication attempt, whether it succeeds or
        /// fails.
        /// </summary>
        private IRankingAdapterCallbacksProvider rankingAdapterCallbacksProvider;

        /// <summary>
        /// Every show, report and unlock method checks this first and does nothing beyond logging
        /// when it is false.
        /// </summary>
        public bool IsUserAuthenticated { get => Social.localUser.authenticated; }
        public string PlayerId { get => Social.localUser.id; }

        /// <summary>
        /// Only the key's presence is tested, so the stored value 1 is never read back.
        /// </summary>
        private const string SOCIAL_LOGGED_KEY = "__SocialLogged";
        /// <summary>
        /// Combined with an achievement ID to form one PlayerPrefs key per achievement, for example
        /// "__AchUnlock" + "ach1" gives "__AchUnlockach1".
        /// </summary>
        private const string ACHIEVEMENTS_UNLOCK_PREFIX = "__AchUnlock";
        /// <summary>
        /// Persists across sessions in PlayerPrefs; false is stored by deleting the key rather than
        /// by writing 0, because the getter tests only whether the key exists.
        /// </summary>
        public bool WasUserLoggedIn
        {
            get
            {
                return PlayerPrefs.HasKey(SOCIAL_LOGGED_KEY);
            }
            set
            {
                if (value)
                {
                    PlayerPrefs.SetInt(SOCIAL_LOGGED_KEY, 1);
                }
                else
                {
                    PlayerPrefs.DeleteKey(SOCIAL_LOGGED_KEY);
                }
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// The lists are kept by reference and read on every report and unlock, so later changes to
        /// them take effect.
        /// </summary>
        public void Init(IRankingAdapterCallbacksProvider rankingAdapterCallbacksProvider,
            List<LeaderboardCfg> leaderboardsConfig, List<AchievementsCfg> achievementsConfig)
        {
            "Initializing social ranking!".Log();

            this.rankingAdapterCallbacksProvider = rankingAdapterCallbacksProvider;
            this.leaderboardsConfig = leaderboardsConfig;
            this.achievementsConfig = achievementsConfig;
            // Dictionary.Add throws on a duplicate leaderboardEnum, so each enum value may appear
            // at most once in the config.
            CreateLeaderboardsData();
        }

        public void Login()
        {
            "Login to social ranking started!".Log();

            // Authentication finishes asynchronously; the platform calls back with the outcome,
            // which is handled by SocialCenterAuthentication.
            Social.localUser.Authenticate(
                (bool success) =>
                {
                    SocialCenterAuthentication(success);
                }
            );
        }

        /// <summary>
        /// Gets the leaderboards client, requests the all-leaderboards intent and launches it
        /// through a proxy activity; each step only logs when it fails.
        /// </summary>
        public void ShowLeaderboards()
        {
            "Trying to show leaderboards!".Log();

            if (IsUserAuthenticated)
            {
                var client = SA.Android.GMS.Games.AN_Games.GetLeaderboardsClient();
                if (client != null)
                {
                    client.GetAllLeaderboardsIntent(
                        (AN_IntentResult result) => {
                            if (result.IsSucceeded)
                            {
                                // The proxy hosts the intent launch so that its result comes back
                                // to the callback below.
                                var proxy = new AN_ProxyActivity();
                                proxy.StartActivityForResult(result.Intent,
                                    (AN_ActivityResult intentResult) => {
                                        if (intentResult.IsSucceeded)
                                        {
                                            "Showing leaderboards: success!".Log();
                                        }
                                        else
                                        {
                                            $"Showing leaderboards: failed! Error code: {intentResult.Error.Code} and message: {intentResult.Error.FullMessage}".Log();
                                        }
                                        // Runs on both success and failure, so the proxy activity
                                        // is closed whatever the result.
                                        proxy.Finish();
                                    });
                            }
                            else
                            {
                                Debug.Log("Failed to Get leaderboards Intent " + result.Error.FullMessage);
                            }
                        });
                }
                else
                {
                    "Leaderboards client is null!".Log();
                }
            }
            else
            {
                "User is not authenticated!".Log();
            }
        }

        /// <summary>
        /// Follows the same sequence as ShowLeaderboards: client, then intent, then launch through
        /// a proxy activity.
        /// </summary>
        public void ShowAchievements()
        {
            "Trying to show achievements!".Log();

            if (IsUserAuthenticated)
            {
                var client = SA.Android.GMS.Games.AN_Games.GetAchievementsClient();
                if (client != null)
                {
                    client.GetAchievementsIntent((AN_IntentResult result) => {
                        if (result.IsSucceeded)
                        {
                            AN_Intent intent = result.Intent;
                            var proxy = new AN_ProxyActivity();
                            proxy.StartActivityForResult(intent,
                                (AN_ActivityResult intentResult) => {
                                    if (intentResult.IsSucceeded)
                                    {
                                        "Showing achievements: success!".Log();
                                    }
                                    else
                                    {
                                        $"Showing achievements: failed! Error code: {intentResult.Error.Code} and message: {intentResult.Error.FullMessage}".Log();
                                    }
                                    proxy.Finish();
                                });
                        }
                        else
                        {
                            $"Failed to Get Achievements Intent! Error code: {result.Error.Code} and message: {result.Error.FullMessage}".Log();
                        }
                    });
                }
                else
                {
                    "Achievements client is null!".Log();
                }
            }
            else
            {
                "User is not authenticated!".Log();
            }
        }

        /// <summary>
        /// When not authenticated the score is only logged and dropped; nothing queues it for
        /// later.
        /// </summary>
        public void ReportScore(RCLeaderboard leaderboard, long score)
        {
            if (IsUserAuthenticated)
            {
                // First throws InvalidOperationException if no config entry matches the enum.
                LeaderboardCfg l = leaderboardsConfig.First(v => v.leaderboardEnum == leaderboard);
                string leaderboardName = l.leaderboardName, leaderboardId = l.leaderboardId;

                AN_Games.GetLeaderboardsClient().SubmitScoreImmediate(
                    leaderboardId,
                    score,
                    leaderboardName,
                    (AN_LinkedObjectResult<AN_ScoreSubmissionData> result) => {
                        if (result.IsSucceeded)
                        {
                            AN_ScoreSubmissionData scoreSubmissionData = result.Data;
                            "SubmitScoreImmediate completed".Log();
                            ("scoreSubmissionData.PlayerId: " + scoreSubmissionData.PlayerId).Log();
                            ("scoreSubmissionData.LeaderboardId: " + scoreSubmissionData.LeaderboardId).Log();

                            // Goes through every value of the TimeSpan enum so that the per-span
                            // submission result is logged for each one.
                            var timeSpans = (AN_Leaderboard.TimeSpan[])Enum.GetValues(typeof(AN_Leaderboard.TimeSpan));
                            foreach (AN_Leaderboard.TimeSpan time in timeSpans)
                            {
                                AN_ScoreSubmissionData.Result scoreResult = scoreSubmissionData.GetScoreResult(time);
                                ("scoreSubmissionData.FormattedScore: " + scoreResult.FormattedScore).Log();
                                ("scoreSubmissionData.NewBest: " + scoreResult.NewBest.ToString()).Log();
                                ("scoreSubmissionData.RawScore: " + scoreResult.RawScore).Log();
                                ("scoreSubmissionData.ScoreTag: " + scoreResult.ScoreTag).Log();
                            }
                        }
                        else
                        {
                            ("Failed to Submit Score Immediate " + result.Error.FullMessage).Log();
                        }
                    });
            }
            else
            {
                "User is not authenticated!".Log();
            }
        }

        /// <summary>
        /// Skips the network call for achievements already recorded as unlocked on this device.
        /// </summary>
        public void AchievementUnlock(RCAchievement achievement)
        {
            if (IsUserAuthenticated)
            {
                // First throws InvalidOperationException if no config entry matches the enum.
                string achievementId = achievementsConfig.First(v => v.achievementEnum == achievement).achievementId;

                // Acts as a local cache: after one successful unlock, later calls for the same ID
                // return at once, while a failed attempt leaves the key absent so the next call
                // tries again.
                if (!PlayerPrefs.HasKey(ACHIEVEMENTS_UNLOCK_PREFIX + achievementId))
                {
                    AN_Games.GetAchievementsClient().UnlockImmediate(achievementId,
                        (SA_Result result) => {
                            if (result.IsSucceeded)
                            {
                                // Written only in the success branch, so the cache never marks an
                                // achievement that the platform rejected.
                                PlayerPrefs.SetInt(ACHIEVEMENTS_UNLOCK_PREFIX + achievementId, 1);
                                $"Achievement unlocking success! Id: {achievementId}".Log();
                            }
                            else
                            {
                                $"Achievement unlocking failed! Error code: {result.Error.Code} and message: {result.Error.FullMessage}".Log();
                            }
                        }
                    );
                }
            }
            else
            {
                "User is not authenticated!".Log();
            }
        }

        private void CreateLeaderboardsData()
        {
            leaderboardsData = new Dictionary<RCLeaderboard, RankingData?>();
            // A null config list makes this foreach throw NullReferenceException.
            foreach (LeaderboardCfg leaderboardCfg in leaderboardsConfig)
            {
                leaderboardsData.Add(leaderboardCfg.leaderboardEnum, null);
            }
        }

        /// <summary>
        /// On success the login flag is set, and on failure it is cleared; the provider is told in
        /// both cases.
        /// </summary>
        private void SocialCenterAuthentication(bool withSuccess)
        {
            $"Social center authentication status: withSuccess: {withSuccess}".Log();

            if (withSuccess)
            {
                // The check avoids rewriting the same PlayerPrefs value on every successful login.
                if (!WasUserLoggedIn)
                {
                    WasUserLoggedIn = true;
                }
            }
            else
            {
                WasUserLoggedIn = false;
            }

            rankingAdapterCallbacksProvider.LoginStateChanged(withSuccess);
        }

        #endregion
    }
}
