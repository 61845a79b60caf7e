/*
 * Fills buttonsHolder with one prefab copy per language code, each named by its code, and passes
 * OnLanguageChosen to every button as its callback. The current language's button starts visible;
 * after that, each choice makes the chosen button the only visible one.
 */
using System.Collections.Generic;
using I2.Loc;
using UnityEngine;

/// <summary>
/// The language screen: a flag button for each language of the localization data. The chosen
/// language's flag shows fully, the others darker.
/// </summary>
public class UILanguageSelect : MonoBehaviour
{
    public interface ILanguageButtonData
    {
        string LanguageCode { get; }
        Sprite Flag { get; }
    }

    private class LanguageButtonData : ILanguageButtonData
    {
        public string LanguageCode { get; set; }
        public Sprite Flag { get; set; }
    }

    [SerializeField] private Transform buttonsHolder;
    [SerializeField] private GameObject languageButtonPrefab;

    /// <summary>
    /// Kept so that each choice can reset every button made by Init.
    /// </summary>
    private readonly List<UISetLanguage> buttons = new List<UISetLanguage>();

    public void Init()
    {
        foreach (string code in LocalizationManager.GetAllLanguagesCode())
        {
            UISetLanguage button = Instantiate(languageButtonPrefab, buttonsHolder).GetComponent<UISetLanguage>();
            button.gameObject.name = code;
            // Only the code is filled in, so the flag sprite stays null here.
            button.Init(new LanguageButtonData { LanguageCode = code }, OnLanguageChosen);
            button.SetVisibility(code == LocalizationManager.CurrentLanguageCode);
            buttons.Add(button);
        }
    }

    private void OnLanguageChosen(string code, UISetLanguage chosen)
    {
        foreach (UISetLanguage button in buttons)
        {
            // Only the chosen button shows fully; every other one dims, including the one chosen
            // before.
            button.SetVisibility(button == chosen);
        }
    }
}
