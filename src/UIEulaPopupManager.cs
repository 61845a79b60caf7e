/*
 * Drives the EULA consent popup. Init passes the user ID to the visual manager, and Show displays
 * the popup and logs a milestone. The agree handler records consent, clears the global popup flag
 * and hides the popup.
 */
using Sirenix.OdinInspector;
using Tutorial;
using UnityEngine;

public class UIEulaPopupManager : MonoBehaviour
{
    [SerializeField, Required] private UIEulaPopupVisualManager visualManager;
    [SerializeField, Required] private TutorialController tutorialController;

    public void Init()
    {
        visualManager.Init(CommonMethods.GetUserID());
    }

    public void Show()
    {
        visualManager.Show();
        SelbeDor.Milestones.EulaShowed.LogEvent();
    }

    public void OnAgreeButton()
    {
        DeviceData.IsGDPRAccepted = true;
        SelbeDor.Milestones.EulaAccepted.LogEvent();
        PopupManager.Instance.IsAnyPopUpActive = false;
        visualManager.Hide();
        // The tutorial part start time is reset only on the first acceptance, because the flag is
        // cleared right after this check.
        if (DeviceData.IsFirstGDPRAcceptTry)
        {
            tutorialController.ResetCurrentPartStartTime();
        }

        DeviceData.IsFirstGDPRAcceptTry = false;
    }
}
