using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Asset with one world's economy for one economy variant: each building's base income per second
/// by building ID, and what each upgrade multiplies a building's income by.
/// </summary>
public class BuildingsEconomyDB : ScriptableObject
{
    [SerializeField] private List<double> buildingsBaseIncome;
    [SerializeField] private double upgradeMultiplier = 2;

    public List<double> BuildingsBaseIncome { get { return buildingsBaseIncome; } }
    public double UpgradeMultiplier { get { return upgradeMultiplier; } }
}
