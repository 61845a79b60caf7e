/*
 * Holds the purchase data for one in-app product, set through Unity serialization and exposed
 * read-only because no member assigns the fields. GetPriceAsStringWith99 hands the integer price
 * to a shared helper, which decides the displayed text.
 */
using UnityEngine;
using UnityEngine.Purchasing;

[System.Serializable]
public class InAppInfo {

    #region properties

    [SerializeField] InAppProduct Product_p;
    [SerializeField] string ProductID_p;
    [SerializeField] int Price_p;
    [SerializeField] ProductType ProductType_p;
    [SerializeField] string Name_p;
    #endregion

    #region interface

    public InAppProduct Product {
        get {
            return Product_p;
        }
    }
    public string ProductID {
        get {
            return ProductID_p;
        }
    }
    public int Price {
        get {
            return Price_p;
        }
    }
    public ProductType ProductType {
        get {
            return ProductType_p;
        }
    }
    public string Name {
        get {
            return Name_p;
        }
    }

    public string GetPriceAsStringWith99() {
        return CommonMethods.GetPriceAsStringWith99(Price);
    }

    #endregion
}
