/// <summary>
/// The kinds of shop rows: premium products, in-app packs and the other, special entries.
/// </summary>
public enum ShopElementType
{
    PremiumProduct,
    InAppProduct,
    Other
}
