/*
 * Controls the quit confirmation popup: Init and Show pass straight to the visual manager,
 * quitting notifies two singletons first, and "no" hides the popup.
 */
using JalvoVio;
using Sirenix.OdinInspector;
using UnityEngine;

public class UIQuitPopupManager : MonoBehaviour 
{
    [SerializeField, Required]
    private UIQuitPopupVisualManager visualManager;
    
    public void Init()
    {
        visualManager.Init();
    }
    
    public void Show()
    {
        visualManager.Show();
    }
    
    public void OnQuitButton() 
    {
        // Each singleton is null-checked, so quitting still works when either one does not exist.
        if (Singleton<LocalNotificationAdapter>.Instance != null)
        {
            Singleton<LocalNotificationAdapter>.Instance.BeforeQuit();
        }
        if (CA.CA.Instance != null)
        {
            CA.CA.Instance.BeforeQuit();
        }
        Application.Quit();
    }
    
    public void OnNoButton() 
    {
        Hide();
    }
    
    private void Hide()
    {
        visualManager.Hide();
        // Clears the shared flag after hiding, so other popups are no longer treated as blocked.
        PopupManager.Instance.IsAnyPopUpActive = false;
    }
}
