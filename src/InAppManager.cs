using System;
using UnityEngine;
using UnityEngine.Purchasing;

/// <summary>
/// Buys the in-app packs from the store. A paid purchase adds the pack's premium cash and tells the
/// registered listeners; an unpaid one adds nothing.
/// </summary>
public class InAppManager : Singleton<InAppManager>
{
    private Action<InAppProduct, bool> onProductBought = (product, isRestoring) => { };

    public void RegisterToOnProductBought(Action<InAppProduct, bool> callback)
    {
        onProductBought += callback;
    }

    public void UnregisterFromOnProductBought(Action<InAppProduct, bool> callback)
    {
        onProductBought -= callback;
    }

    public void BuyProduct(InAppProduct product)
    {
        Store.Purchase(DBs.InAppDB.GetInAppInfo(product).ProductID, paid => OnPurchaseEnded(product, paid));
    }

    private void OnPurchaseEnded(InAppProduct product, bool paid)
    {
        if (!paid)
        {
            Debug.Log("InAppManager: " + product + " was not paid, nothing added");
            return;
        }
        IdleCoreManager.Instance.UIWriter.AddPremiumCash(RV.RV.PremiumCashAmountToAdd(product));
        onProductBought(product, false);
    }
}
