/*
 * Applies the screens' purchases and rewards to the progress and reports the changes through
 * CoreEvents. The progress is held as two references: wallet for cash and premium cash, and
 * boosters for the booster level and engineers.
 */
using System;

// ReSharper disable once CheckNamespace
namespace IdleCore
{
    internal class UIWriterImpl : UIWriter
    {
        private CurrentCycleProgress wallet;
        private CurrentCycleProgress boosters;
        private BuildingsEconomyReaderImpl buildingsEconomyReader;
        private CoreEvents coreEvents;

        public UIWriterImpl(CurrentCycleProgress wallet, CurrentCycleProgress boosters, BuildingsEconomyReaderImpl buildingsEconomyReader, CoreEvents coreEvents)
        {
            this.wallet = wallet;
            this.boosters = boosters;
            this.buildingsEconomyReader = buildingsEconomyReader;
            this.coreEvents = coreEvents;
        }

        public void ClaimDoubleUpVideoBonus(double bonus)
        {
            // No CoreEvents call is made for this cash change.
            wallet.Cash += bonus;
        }

        public void AddPremiumCash(double amount)
        {
            wallet.PremiumCash += amount;
            coreEvents.PremiumCashChanged();
        }

        /// <summary>
        /// Charges the product's price, the pocket booster's times 2^level, when the premium cash
        /// covers it, and applies the product.
        /// </summary>
        public void TryBuyPremiumProduct(PremiumShopProduct product)
        {
            double price = RV.RV.PremiumProductCost(product);
            if (product == PremiumShopProduct.PocketBooster)
            {
                // The booster price doubles with each level bought. For example, a base price of
                // 100 at level 3 costs 100 × 8 = 800.
                price *= Math.Pow(2, boosters.PocketBoosterLevel);
            }
            // Premium cash exactly equal to the price is enough to buy.
            if (wallet.PremiumCash < price)
            {
                return;
            }

            // The price is deducted first, then the product's effect is applied.
            // PremiumCashChanged is raised once at the end for every product.
            wallet.PremiumCash -= price;
            switch (product)
            {
                case PremiumShopProduct.PocketBooster:
                    boosters.PocketBoosterLevel++;
                    coreEvents.PocketBoosterBought();
                    coreEvents.TotalIncomesChanged();
                    break;
                case PremiumShopProduct.ExtraEngineers:
                    boosters.Engineers += CoreConstants.EXTRA_ENGINEERS_AMOUNT;
                    coreEvents.TotalIncomesChanged();
                    break;
                case PremiumShopProduct.TimeSkipper:
                    // Pays the boosted income for the configured number of days at once. For
                    // example, 1 day at 10 per second adds 86400 × 10 = 864000.
                    // LastCalculationTime is not touched.
                    wallet.Cash += TimeSpan.FromDays(RV.RV.TimeSkipperDaysToSkip).TotalSeconds * buildingsEconomyReader.GetTotalIncomePerSecond(true);
                    break;
            }
            coreEvents.PremiumCashChanged();
        }
    }
}
