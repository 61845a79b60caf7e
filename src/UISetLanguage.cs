/*
 * Language button in a settings list that shows a flag and a dimming overlay. Clicking it switches
 * the localization language, reschedules local notifications, and reports the choice back through
 * a callback.
 */
using System;
using I2.Loc;
using Sirenix.OdinInspector;
using UnityEngine;
using UnityEngine.UI;

public class UISetLanguage : UIRefreshableItem {

    [SerializeField] [Required]
    GameObject darkerObject;

    [SerializeField] [Required]
    Image bgImage;

    [SerializeField] [Required]
    Image flagImage;

    string languageCode;
        
    Action<string, UISetLanguage> onClickCallback;

    /// <summary>
    /// Init must run first, or onClickCallback is null and Invoke throws.
    /// </summary>
    public void OnButton() {
        LocalizationManager.CurrentLanguageCode = languageCode.ToString();
        // Rescheduling runs after the new language code is set.
        Singleton<LocalNotificationController>.Instance.Reschedule();
        onClickCallback.Invoke(languageCode, this);
    }

    /// <summary>
    /// Stores the language code, flag sprite and click callback taken from the item.
    /// </summary>
    public void Init(UILanguageSelect.ILanguageButtonData item, Action<string, UISetLanguage> onClickCallback) {
        languageCode = item.LanguageCode;
        flagImage.sprite = item.Flag;
        this.onClickCallback = onClickCallback;
    }
        
    public override void InitialSetup() {
        bgImage.material = MaterialsFactory.Instance.GetGlobalMaterial(GlobalMaterialType.SettingsFlagBg);
    }
    public override void RefreshTheme(UITheme theme) {
        bgImage.enabled = false;
        bgImage.enabled = true;
    }
    /// <summary>
    /// The darker overlay is shown only when the button is not fully visible.
    /// </summary>
    public void SetVisibility(bool fullyVisible) {
        darkerObject.SetActive(!fullyVisible);
    }

}
