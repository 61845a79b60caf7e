/// <summary>
/// Groups two language-code enums whose members and numbering differ.
/// </summary>
public static class LocalizationHelper
{
    public enum AvailalbleLanguageCodes
    {
        en_GB, en_US, pl,
        ru,
        es,
        pt_BR,
        de,
        ja,
        ko,
        zh_CN,
        zh_TW
    }

    public enum LanguageCode
    {
        defaultCode = 0,
        /// <summary>
        /// Values differ from AvailalbleLanguageCodes: ru is 8 here but 3 there.
        /// </summary>
        en_GB = 1, pl, pt_BR, de, es, ja, ko, ru, zh_CN, zh_TW, en_US
    }
}
