using UnityEngine;
using SA.Foundation.Templates;
using SA.Foundation.Config;

namespace JalvoVio.Internal.RC {
    public class DummySavedGames : MonoBehaviour, ISavedGames
    {
        /// <summary>
        /// None of this class's methods read or write this property.
        /// </summary>
        public string p_loadedGamestate { get; set; }

        public void Init(ICloudAdapterCallbacksProvider cloudAdapterCallbacksProvider)
        {
        }

        public void LoadSavedGames()
        {
            Debug.Log("CLOUD: StartLoading");
        }

        public void SaveGame(string saveName, ConflictResolver res)
        {
            Debug.Log("Cloud Save Game");
        }

        public bool IsUserLoggedIn()
        {
            return false;
        }
    }
}
