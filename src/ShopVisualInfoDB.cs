using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Asset with one world's shop: a row for each entry, in order.
/// </summary>
public class ShopVisualInfoDB : ScriptableObject
{
    [SerializeField] private List<ShopVisualInfo> infos;

    public List<ShopVisualInfo> Infos { get { return infos; } }
}

/// <summary>
/// One shop row. PremiumProduct and IappProduct name what the row sells, by its Type; the pocket
/// booster's description is a format string that takes its next multiplier.
/// </summary>
[Serializable]
public class ShopVisualInfo
{
    [SerializeField] private ShopElementType type;
    [SerializeField] private string name;
    [SerializeField] private Sprite icon;
    [SerializeField] private PremiumShopProduct premiumProduct;
    [SerializeField] private string premiumProductDescription;
    [SerializeField] private InAppProduct iappProduct;

    public ShopElementType Type { get { return type; } }
    public string Name { get { return name; } }
    public Sprite Icon { get { return icon; } }
    public PremiumShopProduct PremiumProduct { get { return premiumProduct; } }
    public string PremiumProductDescription { get { return premiumProductDescription; } }
    public InAppProduct IappProduct { get { return iappProduct; } }
}
