/// <summary>
/// The economy experiment's variants; None means not yet assigned.
/// </summary>
public enum EconomyVariant
{
    None = 0,
    V1,
    V2,
    V3,
    V4
}
