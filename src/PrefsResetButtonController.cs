/*
 * A debug button that calls DebugMethods.RemovePrefs when clicked.
 */
using UnityEngine;

public class PrefsResetButtonController : MonoBehaviour
{
    public void OnClick()
    {
        DebugMethods.RemovePrefs();
    }
}
