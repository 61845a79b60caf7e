using IdleCore;
using UnityEngine;

/// <summary>
/// Owns the economy core: builds it, pays the time away when the scene starts and the time since
/// the previous frame every frame.
/// </summary>
public class IdleCoreManager : Singleton<IdleCoreManager>
{
    private CoreBuilder core;

    public UIReader UIReader => core.GetUIReader();

    public UIWriter UIWriter => core.GetUIWriter();

    public UIDebug UIDebug => core.GetUIDebug();

    protected override void Awakened()
    {
        core = new CoreBuilder(new CoreEventsUnityImpl());
        CachedPlayerData.WorldID = UIReader.GetCurrentWorldID();
        core.GetClockTriggerCore().Start();
    }

    private void Update()
    {
        core.GetClockTriggerCore().TriggerCore();
    }

    /// <summary>
    /// The progress is in PlayerPrefs already; a pause writes them to disk, as quitting does.
    /// </summary>
    private void OnApplicationPause(bool paused)
    {
        if (paused)
        {
            PlayerPrefs.Save();
        }
    }
}
