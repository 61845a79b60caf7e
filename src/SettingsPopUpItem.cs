/*
 * Fills the settings pop-up with income stats and with colours from a world's visual info. Init
 * passes the info to RefreshVisual, which writes the income line, hands the info to the rate,
 * music and sounds button controllers, and colours the exit button. The income-per-second line is
 * redone whenever the core raises its total-incomes event, while the session total is rewritten
 * every frame. The ignore button hides the pop-up and clears the popup manager's active flag.
 */
using IdleCore;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class SettingsPopUpItem : MonoBehaviour
{
    [SerializeField]
    private Image popUpImage = default;

    [SerializeField]
    private TextMeshProUGUI coinsIncomeText = default;

    [SerializeField]
    private TextMeshProUGUI coinsGenerated = default;

    [SerializeField]
    private Image coinsImage = default;

    [SerializeField]
    private Image exitButtonNormalBG = default;

    [SerializeField]
    private Image exitButtonPressedBG = default;

    [SerializeField]
    private SettingsRateButtonController rateButtonController = default;

    [SerializeField]
    private SettingsMusicButtonController musicButtonController = default;

    [SerializeField]
    private SettingsSoundsButtonController soundsButtonController = default;

    public Image PopUpImage
    {
        get { return popUpImage; }
        set { popUpImage = value;}
    }

    public void OnIgnoreButtonClick()
    {
        DisableObject();
    }

    public void Init(UIVisualInfo info)
    {
        RefreshVisual(info);
    }

    private void Awake()
    {
        // The subscription spans Awake to OnDestroy rather than enable and disable, so the stats
        // keep updating while the pop-up is hidden.
        CoreEventsUnityImpl.OnTotalIncomesChangedAction += RefreshStats;
    }

    private void OnDestroy()
    {
        CoreEventsUnityImpl.OnTotalIncomesChangedAction -= RefreshStats;
    }

    private void RefreshStats()
    {
        ValueAsString totalIncome = IdleCoreManager.Instance.UIReader.GetTotalIncomes(true).ValueAsString();
        coinsIncomeText.text = string.Format("YOU ARE GENERATING: {0} {1} {2}/s", 
            totalIncome.value, totalIncome.suffix, DBs.CommonSettings.StatsCoinTemplate);

        // The text was rebuilt from scratch just above, so this wrapping never stacks across
        // calls; the size is the current font size plus 2, e.g. 36 becomes <size=38>.
        if (RV.RV.SettingsStatsTextBolded)
        {
            var prevSize = coinsIncomeText.fontSize;
            coinsIncomeText.text = string.Format("<size={0}><b>{1}</b>", prevSize + 2, coinsIncomeText.text);
        }

        coinsImage.sprite = DBs.UIVisuals.UIVisualInfos[CachedPlayerData.WorldID].SettingsCashImage;
    }

    private void RefreshVisual(UIVisualInfo info)
    {
        RefreshStats();

        rateButtonController.RefreshVisual(info);
        musicButtonController.Init(info);
        soundsButtonController.Init(info);

        // Replaces the exit button's material with a fresh copy so the colours below don't reach
        // other Images sharing the original; each RefreshVisual call makes another copy.
        exitButtonNormalBG.material = new Material(exitButtonNormalBG.material);
        exitButtonNormalBG.material.SetColor("_R", info.SettingsExitButtonNormalMainBG);
        exitButtonNormalBG.material.SetColor("_B", info.SettingsExitButtonNormalSecondBG);

        exitButtonPressedBG.color = info.SettingsExitButtonPressedBG;
    }

    private void Update()
    {
        // Runs every frame, so the session total stays current without any event.
        ValueAsString result = IdleCoreManager.Instance.UIReader.GetCurrentSessionIncome().ValueAsString();
        coinsGenerated.text = string.Format("YOU HAVE GENERATED: {0} {1} {2}",
            result.value, result.suffix, DBs.CommonSettings.StatsCoinTemplate);
    }

    private void DisableObject()
    {
        // The object is hidden before the manager's flag is cleared, so no other pop-up is allowed
        // to open while this one is still showing.
        gameObject.SetActive(false);
        PopupManager.Instance.IsAnyPopUpActive = false;
    }
}
