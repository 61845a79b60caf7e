using System;
using Ads;

namespace JalvoVio
{
    /// <summary>
    /// The game's way to the ad network's rewarded videos.
    /// </summary>
    public class AdAdapter : Singleton<AdAdapter>
    {
        public bool IsRewardedVideoReady()
        {
            return RewardedVideo.IsReady;
        }

        /// <summary>
        /// Plays a rewarded video; the callback learns whether it was watched to the end.
        /// </summary>
        public void ShowRewardedVideo(Action<bool> wasFullyWatched)
        {
            RewardedVideo.Show(wasFullyWatched);
        }
    }
}
