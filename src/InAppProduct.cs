/// <summary>
/// The packs of premium cash bought with real money.
/// </summary>
[System.Serializable]
public enum InAppProduct
{
    Wallet,
    Backpack,
    TreasureChest
}
