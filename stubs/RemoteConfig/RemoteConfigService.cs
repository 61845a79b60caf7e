// Stand-in for the remote config service: a fetch reads key/value pairs from the JSON file that
// the GAME_REMOTE_CONFIG setting names, as if the server had sent them. No file means the fetch
// failed, and the values fetched before stay.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using System.Threading.Tasks;

namespace RemoteConfig
{
    public static class RemoteConfigService
    {
        private static Dictionary<string, string> values = new Dictionary<string, string>();

        /// <summary>Fetches the values and makes them the ones GetValue gives; fails without the file.</summary>
        public static Task FetchAndActivateAsync()
        {
            return Task.Run(() =>
            {
                string path = Environment.GetEnvironmentVariable("GAME_REMOTE_CONFIG");
                if (string.IsNullOrEmpty(path) || !File.Exists(path))
                {
                    throw new IOException("No remote config at '" + path + "'");
                }
                Dictionary<string, string> fetched = new Dictionary<string, string>();
                using (JsonDocument document = JsonDocument.Parse(File.ReadAllText(path)))
                {
                    foreach (JsonProperty property in document.RootElement.EnumerateObject())
                    {
                        fetched[property.Name] = property.Value.ValueKind == JsonValueKind.String ? property.Value.GetString() : property.Value.GetRawText();
                    }
                }
                values = fetched;
            });
        }

        /// <summary>The fetched value of the key, or an empty string.</summary>
        public static string GetValue(string key)
        {
            return values.TryGetValue(key, out string value) ? value : string.Empty;
        }
    }
}
