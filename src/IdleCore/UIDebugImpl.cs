// ReSharper disable once CheckNamespace
namespace IdleCore
{
    internal class UIDebugImpl : UIDebug
    {
        private CurrentCycleProgress currentCycleProgress;

        public UIDebugImpl(CurrentCycleProgress currentCycleProgress)
        {
            this.currentCycleProgress = currentCycleProgress;
        }

        public void GoToWorld(int worldID)
        {
            // This changes only the core's progress. DebugMethods.GoToWorld also sets
            // CachedPlayerData.WorldID and reloads the game scene so the screens follow.
            currentCycleProgress.StartWorld(worldID);
        }
    }
}
