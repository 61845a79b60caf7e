// ReSharper disable once CheckNamespace
namespace IdleCore
{
    /// <summary>
    /// What the screens change in the core.
    /// </summary>
    public interface UIWriter
    {
        void ClaimDoubleUpVideoBonus(double bonus);
        void TryBuyPremiumProduct(PremiumShopProduct product);
        void AddPremiumCash(double amount);
    }
}
