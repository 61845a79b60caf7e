/*
 * Callbacks a cloud-save adapter reports through: initialization, load results with game state,
 * save completion and external updates.
 */
namespace JalvoVio
{
    public interface ICloudAdapterCallbacksProvider
    {
        void CloudInterfaceInitialized(bool isInitialized);
        void SavedGameLoaded(bool withSuccess, string gamestate = "");
        void SavingFinished(bool withSuccess);
        void CloudSaveExternallyUpdated(string gamestate);
    }
}
