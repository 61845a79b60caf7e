/*
 * Debug popup that exposes its image and exit-button background for styling. It can close itself,
 * clearing the shared popup flag, or open the leaderboards through the ranking adapter.
 */
using UnityEngine;
using UnityEngine.UI;

public class DebugPopUpItem : MonoBehaviour {
    [SerializeField] private Image popUpImage = null;
    [SerializeField] private Image exitButtonBG = null;

    public Image ExitButtonBG { get => exitButtonBG; set => exitButtonBG = value; }
    public Image PopUpImage { get => popUpImage; set => popUpImage = value; }

    public void OnIgnoreButtonClick() {
        gameObject.SetActive(false);
        PopupManager.Instance.IsAnyPopUpActive = false;
    }

    public void ShowLeaderboards() {
        CommonExtensions.DebugLog("Trying to show leaderboards", "DEVTEST");

        // The call goes through the adapter's ranking instance field, so that field must be set.
        Singleton<JalvoVio.RankingCloudAdapter>.Instance.p_rankingInstance.ShowLeaderboards();
    }
}
