/*
 * Withdraw-consent popup whose only action is quitting; this manager has no hide or cancel path.
 */
using Sirenix.OdinInspector;
using UnityEngine;

public class UIWithdrawConsentPopupManager : MonoBehaviour 
{
    [SerializeField, Required]
    private UIWithdrawConsentPopupVisualManager visualManager;
    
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
        Application.Quit();
    }
}
