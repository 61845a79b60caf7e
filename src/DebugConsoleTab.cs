/*
 * Tab button that labels itself with its ID and, when pressed, asks its manager to select that ID.
 */
using UnityEngine;
using UnityEngine.UI;

public class DebugConsoleTab : MonoBehaviour
{
    [SerializeField] [Sirenix.OdinInspector.Required] private Text text;

    private DebugConsoleTabsManager tabsManager;
    private string tabID;

    public void Init(DebugConsoleTabsManager tabsManager, string tabID)
    {
        this.tabsManager = tabsManager;
        this.tabID = tabID;

        text.text = tabID;
    }

    /// <summary>
    /// Init must run first, because tabsManager is null until then.
    /// </summary>
    public void OnButton()
    {
        tabsManager.SelectTab(tabID);
    }
}
