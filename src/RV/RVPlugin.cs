using RemoteConfig;
using SelbeDor;
using System.Threading.Tasks;

namespace RV {
    /// <summary>
    /// Fetches the remote values when the game starts. It is initialized once the fetch has ended,
    /// with remote values or without them, and reports how the fetch went.
    /// </summary>
    public class RVPlugin : Singleton<RVPlugin> {

        private readonly Stopwatch fetchTime = new Stopwatch();
        private Task fetch;

        public bool IsInitialized { get; private set; }

        public bool IsAnyRemoteConfigAvailable { get; private set; }

        protected override void Awakened() {
            // Read from every scene, so it outlives the loading scene.
            DontDestroyOnLoad(gameObject);
            fetchTime.ResetAndStart();
            fetch = RemoteConfigService.FetchAndActivateAsync();
        }

        private void Update() {
            if (IsInitialized || !fetch.IsCompleted) {
                return;
            }
            fetchTime.Stop();
            IsAnyRemoteConfigAvailable = fetch.IsCompletedSuccessfully;
            IsInitialized = true;
            if (IsAnyRemoteConfigAvailable) {
                RVAnalytics.OnAppStarted.Success.LogEvent((int)fetchTime.ElapsedMilliseconds);
            } else {
                RVAnalytics.OnAppStarted.FailedOnFetch.LogEvent(fetch.Exception.GetBaseException().Message);
            }
        }
    }
}
