/// <summary>
/// The products bought with premium cash.
/// </summary>
public enum PremiumShopProduct
{
    PocketBooster,
    ExtraEngineers,
    TimeSkipper
}
