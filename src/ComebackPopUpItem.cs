/*
 * Drives the popup shown when the player returns after time away. Refresh stores the offline
 * income and its text, resets the popup to the double-up and no-thanks choice, fills in the
 * message and styles the buttons. Double-up plays a rewarded video if one is ready. The video
 * callback replaces the choice with a single result button. On success that button pays the stored
 * income through UIWriter. On failure it goes down the same skip path as ignore. Every way out
 * ends in DisableObject, which clears the stored amount, hides the popup and clears the shared
 * popup-active flag.
 */
using SelbeDor.Offers;

using static DBs;


using TMPro;

using UnityEngine;
using UnityEngine.UI;

public class ComebackPopUpItem : MonoBehaviour {

    [SerializeField] private TextMeshProUGUI messageText = null;
    [SerializeField] private GameObject doubleUpButton = null;
    [SerializeField] private Image doubleUpButtonMainBG = null;
    [SerializeField] private Image doubleUpButtonPressedBG = null;
    [SerializeField] private GameObject noThanksButton = null;
    [SerializeField] private Image noThanksButtonMainBG = null;
    [SerializeField] private Image noThanksButtonPressedBG = null;
    [SerializeField] private Image popupImage = null;
    [SerializeField] private Image popUpIcon = null;
    [SerializeField] private GameObject resultButton = null;
    [SerializeField] private Image resultButtonMainBG = null;
    [SerializeField] private Image resultButtonPressedBG = null;
    [SerializeField] private TextMeshProUGUI resultButtonText = null;
    [SerializeField] private TextMeshProUGUI doubleUpButtonText = null;
    [SerializeField] private TextMeshProUGUI noThanksButtonText = null;
    [SerializeField] private TextMeshProUGUI titleText = null;
    [SerializeField] private UnityEngine.UI.Button ignoreButton = null;

    /// <summary>
    /// Set by Refresh and paid out on claim. Zeroed on close, so a claim without a new Refresh
    /// would pay 0.
    /// </summary>
    private double doubleUpBonus = 0;
    /// <summary>
    /// Kept so the success message can show the same formatted amount as the first message.
    /// </summary>
    private string incomeText = string.Empty;

    public Image PopupImage { get => popupImage; set => popupImage = value; }
    /// <summary>
    /// Reads and writes the sprite of the icon image, so popUpIcon must be assigned before this
    /// property is used.
    /// </summary>
    public Sprite PopUpIcon { get => popUpIcon.sprite; set => popUpIcon.sprite = value; }

    public void Refresh(string incomeText, string timeText, double income, UIVisualInfo info) {
        doubleUpBonus = income;
        this.incomeText = incomeText;
        // A new offer shows the choice again in place of an earlier result.
        doubleUpButton.gameObject.SetActive(true);
        noThanksButton.gameObject.SetActive(true);
        resultButton.gameObject.SetActive(false);
        ignoreButton.interactable = true;
        messageText.text = $"YOU WERE AWAY FOR {timeText} AND EARNED\n <b>{incomeText}{CommonSettings.CashIconTemplate}</b> \nWHILE YOU WERE GONE!";
        RefreshVisual(info);
    }

    public void OnDoubleUpButtonClicked() {
        // If no video is ready, the click does nothing and the choice buttons stay on screen.
        if (Singleton<JalvoVio.AdAdapter>.Instance.IsRewardedVideoReady()) {
            Singleton<JalvoVio.AdAdapter>.Instance.ShowRewardedVideo(OnVideoWatched);
        }
    }

    public void OnIgnoreButtonClicked() {
        Comeback.Skipped.LogEvent();

        DisableObject();
    }

    private void RefreshVisual(UIVisualInfo info) {
        // Two named colors are set on each button's material, and the pressed-state background
        // gets a plain color.
        doubleUpButtonMainBG.material.SetColor("_R", info.UpgradeButtonNormalMainBG);
        doubleUpButtonMainBG.material.SetColor("_B", info.UpgradeButtonNormalSecondBG);
        doubleUpButtonPressedBG.color = info.UpgradeButtonPressedBG;

        noThanksButtonMainBG.material.SetColor("_R", info.UpgradeButtonNormalMainBG);
        noThanksButtonMainBG.material.SetColor("_B", info.UpgradeButtonNormalSecondBG);
        noThanksButtonPressedBG.color = info.UpgradeButtonPressedBG;

        resultButtonMainBG.material.SetColor("_R", info.UpgradeButtonNormalMainBG);
        resultButtonMainBG.material.SetColor("_B", info.UpgradeButtonNormalSecondBG);
        resultButtonPressedBG.color = info.UpgradeButtonPressedBG;

        resultButtonText.color = info.TextsColor;
        doubleUpButtonText.color = info.TextsColor;
        noThanksButtonText.color = info.TextsColor;

        // This is an exact color match: only pure white text gets the white video icon, and any
        // other text color gets the black one.
        if (doubleUpButtonText.color == Color.white) {
            doubleUpButtonText.text = "DOUBLE UP? <sprite name=\"video_icon_white\">";
        } else {
            doubleUpButtonText.text = "DOUBLE UP? <sprite name=\"video_icon_black\">";
        }

        popUpIcon.SetNativeSize();

        // RefreshVisual is called only from Refresh, so the Displayed event is logged once for
        // each Refresh.
        Comeback.Displayed.LogEvent();
    }

    private void OnVideoWatched(bool wasFullyWatched) {
        // The choice buttons are hidden whatever the outcome, so a second video can't be started
        // from the same popup.
        SwapButtons();

        if (wasFullyWatched) {
            ShowSuccess();
        } else {
            ShowError();
        }
    }

    private void SwapButtons() {
        doubleUpButton.gameObject.SetActive(false);
        noThanksButton.gameObject.SetActive(false);

        resultButton.gameObject.SetActive(true);
    }

    private void ShowSuccess() {
        // Disabling ignore leaves claim as the only way to close after a success. Refresh turns
        // ignore back on.
        ignoreButton.interactable = false;
        titleText.text = "CONGRATULATIONS!";
        messageText.text = $"YOU HAVE EARN\n <size=72>{incomeText} </size><size=62><sprite=0></size>,\nCLAIM YOUR REWARD!";
        resultButtonText.text = "CLAIM";
        // The earlier result's handler is removed, so one click runs only this result's path.
        resultButton.GetComponentInChildren<UnityEngine.UI.Button>().onClick.RemoveAllListeners();
        resultButton.GetComponentInChildren<UnityEngine.UI.Button>().onClick.AddListener(() => OnClaimButtonClicked());
    }

    private void ShowError() {
        titleText.text = "OOOPS!";
        messageText.text = "AN ERROR HAS OCCURED WHILE COLLECTING THE REWARD!";
        resultButtonText.text = "OK";
        // Removing the old listener first keeps a success handler from an earlier attempt from
        // also firing. The OK button then closes the popup through the skip path and logs Skipped.
        resultButton.GetComponentInChildren<UnityEngine.UI.Button>().onClick.RemoveAllListeners();
        resultButton.GetComponentInChildren<UnityEngine.UI.Button>().onClick.AddListener(() => OnIgnoreButtonClicked());
    }

    private void OnClaimButtonClicked() {
        Comeback.Collected.LogEvent();

        // Pays exactly the income amount that was passed to Refresh.
        Singleton<IdleCoreManager>.Instance.UIWriter.ClaimDoubleUpVideoBonus(doubleUpBonus);
        DisableObject();
    }

    private void DisableObject() {
        doubleUpBonus = 0;
        gameObject.SetActive(false);
        // Clears the shared flag so other popups can be shown again.
        PopupManager.Instance.IsAnyPopUpActive = false;
    }
}
