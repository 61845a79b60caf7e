/*
 * Stores a language code, and CountryCode turns its underscores into hyphens.
 */
using UnityEngine;

public class LocalizeModifierBase
{
    [SerializeField] private LocalizationHelper.LanguageCode countryCode;

    public string CountryCode { get { return countryCode.ToString().Replace('_', '-'); } }
}
