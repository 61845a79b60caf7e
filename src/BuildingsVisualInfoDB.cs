using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Asset with the names, story notes and icons of one world's buildings; a building's entry is its
/// ID's last digit.
/// </summary>
public class BuildingsVisualInfoDB : ScriptableObject
{
    [SerializeField] private List<BuildingVisualInfo> infos;

    public List<BuildingVisualInfo> Infos { get { return infos; } }
}

[Serializable]
public class BuildingVisualInfo
{
    [SerializeField] private string name;
    [SerializeField] private string storyNote;
    [SerializeField] private Sprite icon;

    public string Name { get { return name; } }
    public string StoryNote { get { return storyNote; } }
    public Sprite Icon { get { return icon; } }
}
