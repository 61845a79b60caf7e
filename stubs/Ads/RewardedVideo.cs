// Stand-in for the ad network's rewarded video: it is ready and reports that it was watched to the
// end, unless the GAME_ADS setting is "not-ready" or "not-watched".
using System;

namespace Ads
{
    public static class RewardedVideo
    {
        private static string Setting => Environment.GetEnvironmentVariable("GAME_ADS");

        public static bool IsReady => Setting != "not-ready";

        public static void Show(Action<bool> onEnded)
        {
            bool watched = Setting != "not-watched";
            Console.WriteLine("Rewarded video played" + (watched ? "" : ", not to the end"));
            onEnded(watched);
        }
    }
}
