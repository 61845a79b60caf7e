// ReSharper disable once CheckNamespace
namespace IdleCore
{
    /// <summary>
    /// What the core tells the game when the player's economy changes.
    /// </summary>
    public interface CoreEvents
    {
        void TotalIncomesChanged();
        void PremiumCashChanged();
        void PocketBoosterBought();
    }
}
