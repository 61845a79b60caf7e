using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The debug console's tabs: a tab button for each tab content, named by the content. The selected
/// tab's content shows, the others hide.
/// </summary>
public class DebugConsoleTabsManager : MonoBehaviour
{
    [SerializeField] private Transform tabButtonsHolder;
    [SerializeField] private GameObject tabButtonPrefab;
    [SerializeField] private List<GameObject> tabContents;

    private string selectedTabID;

    public void Init()
    {
        foreach (GameObject content in tabContents)
        {
            DebugConsoleTab tab = Instantiate(tabButtonPrefab, tabButtonsHolder).GetComponent<DebugConsoleTab>();
            tab.gameObject.name = content.name;
            tab.Init(this, content.name);
        }
        SelectTab(tabContents[0].name);
    }

    /// <summary>
    /// Shows the selected tab again.
    /// </summary>
    public void Refresh()
    {
        SelectTab(selectedTabID);
    }

    public void SelectTab(string tabID)
    {
        selectedTabID = tabID;
        foreach (GameObject content in tabContents)
        {
            content.SetActive(content.name == tabID);
        }
    }
}
