/*
 * Runs the rate-us popup. Init and Show forward to the visual manager. Both buttons close the
 * popup through Hide.
 */
using Sirenix.OdinInspector;
using UnityEngine;

public class UIRateUsPopupManager : MonoBehaviour
{
    [SerializeField, Required] private UIRateUsPopupVisualManager visualManager;

    private const string EDITOR_SHOP_URL = "https://play.google.com/store/apps/details?id=com.example.app";
    private const string MARKET_URL = "market://details?id=com.example.app";

    public void Init()
    {
        visualManager.Init();
    }

    public void Show()
    {
        visualManager.Show();
    }

    public void OnRateNowButton()
    {
        // Records the click in a shared flag before the store page is opened.
        CommonVariables.WasRateNowClicked = true;
        // In the editor the store is opened through a web URL. On a device the market: scheme URL
        // is used instead.
        if (PlatformRecognition.IsEditor)
        {
            Application.OpenURL(EDITOR_SHOP_URL);
        }
        else
        {
            Application.OpenURL(MARKET_URL);
        }

        Hide();
    }

    public void OnCloseButton()
    {
        Hide();
    }

    /// <summary>
    /// Both buttons use this method, so closing the popup always also clears the global
    /// popup-active flag.
    /// </summary>
    private void Hide()
    {
        visualManager.Hide();
        PopupManager.Instance.IsAnyPopUpActive = false;
    }
}
