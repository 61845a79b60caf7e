/*
 * Switches the debug UI between a panel and a console by toggling two holder objects, so at most
 * one of them is active. Init prepares the tabs and then shows the panel. Opening the console
 * refreshes the tabs.
 */
using UnityEngine;
using UnityEngine.UI;

public class DebugConsoleCanvas : MonoBehaviour
{
    [SerializeField] [Sirenix.OdinInspector.Required] private GameObject panelHolder;
    [SerializeField] [Sirenix.OdinInspector.Required] private GameObject consoleHolder;
    [SerializeField] [Sirenix.OdinInspector.Required] private DebugConsoleTabsManager tabsManager;

    public void Init()
    {
        tabsManager.Init();
        ShowPanel();
    }

    public void ShowPanel()
    {
        Show(ShowType.Panel);
    }

    public void ShowConsole()
    {
        Show(ShowType.Console);
        // The refresh runs after the console holder is active.
        tabsManager.Refresh();
    }

    public void ClosePanel()
    {
        Show(ShowType.Nothing);
    }

    public void CloseConsole()
    {
        // Closing the console goes back to the panel instead of hiding both.
        Show(ShowType.Panel);
    }

    private void Show(ShowType showType)
    {
        // Nothing turns both holders off; Panel or Console turns that one on and the other off.
        panelHolder.SetActive(showType == ShowType.Panel);
        consoleHolder.SetActive(showType == ShowType.Console);
    }

    private enum ShowType
    {
        Nothing,
        Panel,
        Console
    }
}
