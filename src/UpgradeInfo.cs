/*
 * Serializable upgrade record holding a target ID, an upgrade type and a list of costs.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using IdleCore;

[Serializable]
public class UpgradeInfo
{
    [SerializeField] private UpgradeType upgradeType;
    [SerializeField] private int targetID;
    [SerializeField] private List<double> costs;

    /// <summary>
    /// Creates a new list holding the single given cost.
    /// </summary>
    public UpgradeInfo(int targetID, UpgradeType upgradeType, double cost)
    {
        this.targetID = targetID;
        this.upgradeType = upgradeType;
        costs = new List<double>();
        costs.Add(cost);
    }

    public int TargetID { get { return targetID; } }
    public UpgradeType UpgradeType { get { return upgradeType; } }
    /// <summary>
    /// Returns the live list, so added costs become part of this record.
    /// </summary>
    public List<double> Costs { get { return costs; } }
}
