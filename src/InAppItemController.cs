/*
 * Holds one in-app product, set in the inspector or through SetProduct, and hands it to
 * InAppManager on button click.
 */
using UnityEngine;

public class InAppItemController : MonoBehaviour{
    [SerializeField] private InAppProduct product;

    public void SetProduct(InAppProduct product){
        this.product = product;
    }

    public void OnBuyInappButtonClicked(){
        InAppManager.Instance.BuyProduct(product);
    }
}
