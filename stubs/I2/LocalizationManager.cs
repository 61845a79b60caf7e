// Stand-in for I2 Localization: the languages, their codes and the texts of each term come from
// the data file Resources/I2Languages.json. Changing the language localizes the scene: each
// object's OnLocalize runs, as I2's Localize components call it. The chosen language is kept in
// PlayerPrefs, as I2 keeps it for the next start.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace I2.Loc
{
    public class LanguageSourceAsset : ScriptableObject
    {
        [Serializable]
        public class Language
        {
            public string name;
            public string code;
        }

        [Serializable]
        public class Term
        {
            public string term;
            public List<string> translations;
        }

        public List<Language> languages;
        public List<Term> terms;
    }

    public static class LocalizationManager
    {
        private const string LANGUAGE_KEY = "I2 Language";

        private static LanguageSourceAsset Source => Resources.Load<LanguageSourceAsset>("I2Languages");

        /// <summary>The first language of the data until another is set; the chosen one is kept in PlayerPrefs for the next start.</summary>
        public static string CurrentLanguageCode
        {
            get => PlayerPrefs.GetString(LANGUAGE_KEY, Source.languages[0].code);
            set
            {
                PlayerPrefs.SetString(LANGUAGE_KEY, value);
                foreach (GameObject go in EngineHost.Objects.ToList())
                {
                    go.SendMessage("OnLocalize");
                }
            }
        }

        public static List<string> GetAllLanguages() => Source.languages.Select(l => l.name).ToList();

        public static List<string> GetAllLanguagesCode() => Source.languages.Select(l => l.code).ToList();

        /// <summary>The term's text in the current language, or null for a term the data lacks.</summary>
        public static string GetTranslation(string term)
        {
            int language = GetAllLanguagesCode().IndexOf(CurrentLanguageCode);
            return Source.terms.FirstOrDefault(t => t.term == term)?.translations[language];
        }
    }
}
