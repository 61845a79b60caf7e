using System;
using IdleCore;

/// <summary>
/// Hands the core's events on to the screens that follow them.
/// </summary>
public class CoreEventsUnityImpl : CoreEvents
{
    public static Action OnTotalIncomesChangedAction = () => { };

    public void TotalIncomesChanged()
    {
        OnTotalIncomesChangedAction();
    }

    public void PremiumCashChanged()
    {
        ShopVisualManager.OnPremiumCashAmountChanged();
    }

    public void PocketBoosterBought()
    {
        ShopPremiumVisualItem.OnPocketBoosterBought();
    }
}
