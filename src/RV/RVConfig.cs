using RemoteConfig;

namespace RV {
    /// <summary>
    /// The fetched remote values by key.
    /// </summary>
    public static class RVConfig {

        /// <summary>
        /// The remote value of the key, or an empty string when the remote config has none.
        /// </summary>
        public static string GetValue(string key) {
            return RemoteConfigService.GetValue(key);
        }
    }
}
