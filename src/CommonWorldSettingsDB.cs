using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Asset with each world's settings, indexed by world ID.
/// </summary>
public class CommonWorldSettingsDB : ScriptableObject
{
    [SerializeField] private List<WorldSettingsInfo> worldSettings;

    public List<WorldSettingsInfo> WorldSettings { get { return worldSettings; } }
}

[Serializable]
public class WorldSettingsInfo
{
    [SerializeField] private double nextWorldUnlockCost;

    /// <summary>
    /// The cash that unlocks the next world.
    /// </summary>
    public double NextWorldUnlockCost { get { return nextWorldUnlockCost; } }
}
