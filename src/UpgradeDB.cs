/*
 * Asset listing upgrade visuals, each pairing a target ID with an icon and a display name. The
 * list itself is returned, so edits change the asset's data.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UpgradesVisualInfoDB : ScriptableObject
{
    [SerializeField] private List<UpgradeVisualInfo> infos;

    public List<UpgradeVisualInfo> Infos { get { return infos; } }
}

[Serializable]
public class UpgradeVisualInfo
{
    [SerializeField] private int targetID;
    [SerializeField] private Sprite icon;
    [SerializeField] private string name;

    public int TargetID { get { return targetID; } }
    public Sprite Icon { get { return icon; } }
    public string Name { get { return name; } }
}
