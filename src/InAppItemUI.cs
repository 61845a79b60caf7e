/*
 * Shows one product's price and premium-cash reward, and starts its purchase when the buy button
 * is clicked. While enabled it listens to the purchase manager's bought-product event and redraws
 * on every purchase, not only its own. OnEnable and OnDisable must stay paired so the handler is
 * removed before the object goes inactive.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;

public class InAppItemUI : MonoBehaviour {

    #region properties

    [SerializeField] InAppProduct product;

    [SerializeField] TextMeshProUGUI priceText;
    [SerializeField] TextMeshProUGUI coinsAmountText;
    [SerializeField] List<GameObject> objectsToEnableWhenAvailable;
    [SerializeField] List<GameObject> objectsToEnableWhenUnavailable;

    #endregion

    #region core

    void OnEnable() {
        InAppManager.Instance.RegisterToOnProductBought(Refresh);
        Refresh();
    }

    void OnDisable() {
        InAppManager.Instance.UnregisterFromOnProductBought(Refresh);
    }

    /// <summary>
    /// Matches the event's signature; both arguments are ignored, so any purchase or restore
    /// triggers a full redraw.
    /// </summary>
    void Refresh(InAppProduct boughtProduct, bool isRestoring) {
        Refresh();
    }

    void Refresh() {
        priceText.text = "$" + DBs.InAppDB.GetInAppInfo(product).GetPriceAsStringWith99();
        coinsAmountText.text = "+" + RV.RV.PremiumCashAmountToAdd(product);
    }

    #endregion

    #region interface

    public void OnBuyButtonClicked() {
        InAppManager.Instance.BuyProduct(product);
    }

    #endregion
}
