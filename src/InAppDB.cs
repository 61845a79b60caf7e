using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Asset with the store entry of each in-app product.
/// </summary>
public class InAppDB : ScriptableObject
{
    [SerializeField] private List<InAppInfo> inAppInfos;

    public InAppInfo GetInAppInfo(InAppProduct product)
    {
        return inAppInfos.Find(x => x.Product == product);
    }
}
