/*
 * Shop item initialization contract and the serializable set of shop item kinds.
 */
using System;

public interface IShopItem
{
    void Init();
}
[Serializable]
public enum ShopItemType
{
	DailyGift = 0,
	GemsStack,
	ClockAccelerator,
	PocketBooster,
	ExtraEnginners,
	TimeSkipper,
	Wallet,
	Backapack,
	Treasure
}
