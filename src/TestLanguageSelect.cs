/*
 * Debug key handler that cycles the active language. Q steps back and W steps forward through the
 * codes read at Awake, wrapping at both ends, and local notifications are rescheduled after each
 * change.
 */
using I2.Loc;
using System.Collections.Generic;
using UnityEngine;

public class TestLanguageSelect : MonoBehaviour
{
    private List<string> codes;

    private void Awake()
    {
        codes = LocalizationManager.GetAllLanguagesCode();
    }

    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Q))
        {
            int index = codes.IndexOf(LocalizationManager.CurrentLanguageCode);
            index--;
            // Stepping back from the first code gives -1, which wraps to the last index.
            if (index == -1)
                index = codes.Count - 1;

            SelectLanguage(index);
        }

        if (Input.GetKeyDown(KeyCode.W))
        {
            int index = codes.IndexOf(LocalizationManager.CurrentLanguageCode);
            // With 3 codes, index 2 becomes (2+1)%3 = 0, wrapping to the first code.
            index = (index + 1) % codes.Count;
            SelectLanguage(index);
        }
    }

    private void SelectLanguage(int index)
    {
        LocalizationManager.CurrentLanguageCode = codes[index];
        // Logs the entry at the same index of the language list beside the code.
        Debug.Log("Current language = " + LocalizationManager.GetAllLanguages()[index] + "   " + codes[index]);
        Singleton<LocalNotificationController>.Instance.Reschedule();
    }
}
