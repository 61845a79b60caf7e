/*
 * Builds and rebuilds the shop screen's rows. SpawnShopItems clears the waterfall's children, then
 * for each shop entry of the current world instantiates the prefab matching its type, initialises
 * it with the shared material, and updates the premium cash label. It runs once in Start and again
 * from Refresh, which briefly activates the object so the coroutine can start. The static
 * OnPremiumCashAmountChanged action redraws the cash label while the manager exists.
 */
using IdleCore;
using System;
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using static ShopPremiumVisualItem;

public class ShopVisualManager : MonoBehaviour
{
    [SerializeField]
    private Transform waterfall = default;

    [SerializeField]
    private GameObject shopInAppPrefab = default;

    [SerializeField]
    private GameObject shopPremiumPrefab = default;

    [SerializeField]
    private RectTransform waterfallRect = default;

    public RectTransform WaterfallRect
    {
        get { return waterfallRect; }
    }    

    [SerializeField]
    private ScrollRect scrollRect = default;

    [SerializeField]
    private TextMeshProUGUI premiumCashAmountText = default;

    [SerializeField]
    private Image shopScreenPanelBG = default;

    [SerializeField]
    private Material material = default;

    [SerializeField]
    private GameObject specialShopElementPrefab = default;

    [SerializeField]
    private GetGemsButtonController getGemsButtonController = default;

    private List<BuildingVisualItem> buildings;

    /// <summary>
    /// Starts as an empty delegate so callers can invoke it without a null check.
    /// </summary>
    public static Action OnPremiumCashAmountChanged = () => { };

    public void Refresh(UIVisualInfo info)
    {
        bool state = gameObject.activeSelf;
        // Unity refuses to start a coroutine on an inactive GameObject, so the object is switched
        // on for the StartCoroutine call below.
        if (state == false)
        {
            gameObject.SetActive(true);
        }

        shopScreenPanelBG.color = info.ScreenPanelBG;
        getGemsButtonController.RefreshVisual(info, material);
        StartCoroutine(SpawnShopItems());

        // Deactivating would stop the coroutine, but SpawnShopItems does all its work before its
        // first yield, so by now the rows are already built.
        gameObject.SetActive(state);
    }

    private void Awake()
    {
        buildings = new List<BuildingVisualItem>();
    }

    private void Start()
    {
        OnPremiumCashAmountChanged += RefreshPremiumCashAmount;
        StartCoroutine(SpawnShopItems());        
    }

    private void OnDestroy()
    {
        OnPremiumCashAmountChanged -= RefreshPremiumCashAmount;
    }

    public void RefreshPremiumCashAmount()
    {
        // Label is the premium cash icon template at size 85 followed by the player's current
        // premium cash.
        premiumCashAmountText.text = string.Format("<size=85>{0}</size> {1}", DBs.CommonSettings.PremiumCashIconTemplate, 
            IdleCoreManager.Instance.UIReader.GetCurrentPremiumCash().ToString());
    }

    /// <summary>
    /// Everything happens before the single yield, so the whole rebuild runs inside the
    /// StartCoroutine call.
    /// </summary>
    private IEnumerator SpawnShopItems()
    {
        ClearListBeforeSpawning();

        var shopItems = DBs.ShopVisualInfoDB(CachedPlayerData.WorldID).Infos;
        GameObject obj = null;

        foreach (var info in shopItems)
        {
            switch (info.Type)
            {
                case ShopElementType.PremiumProduct:
                    obj = Instantiate(shopPremiumPrefab, waterfall);
                    obj.GetComponent<ShopPremiumVisualItem>().Init(info, material);
                    break;
                case ShopElementType.InAppProduct:
                    obj = Instantiate(shopInAppPrefab, waterfall);
                    obj.GetComponent<ShopInAppVisualItem>().Init(info, material);
                    break;
                case ShopElementType.Other:
                    obj = Instantiate(specialShopElementPrefab, waterfall);
                    obj.GetComponent<SpecialShopElementVisualItem>().Init(info, material);
                    break;
                default:
                    break;
            }

            // Forces unit local scale on the new row whatever the prefab's own scale is.
            obj.transform.localScale = Vector3.one;
        }

        RefreshPremiumCashAmount();

        yield return null;
    }

    private void ClearListBeforeSpawning()
    {
        // Destroy is deferred to the end of the frame, so childCount does not shrink during this
        // loop and every old row is visited; the old rows remain alongside the new ones until
        // then.
        for (int i = 0; i < waterfall.childCount; i++)
        {
            Destroy(waterfall.GetChild(i).gameObject);
        }

        buildings.Clear();
    }
}
