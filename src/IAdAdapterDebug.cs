/*
 * Debug hooks to check readiness of rewarded video and interstitial ads and show them, each
 * reporting completion through a callback.
 */
using System;

public interface IAdAdapterDebug
{
    bool Debug_IsRewardedVideoReady();
    void Debug_ShowRewardedVideo(Action<bool> onEndedCustomCallback);
    bool Debug_IsInterstitialReady();
    void Debug_ShowInterstitial(Action onEndedCustomCallback);
}
