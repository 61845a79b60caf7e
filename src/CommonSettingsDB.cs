using UnityEngine;

/// <summary>
/// Asset with the settings shared by all worlds. The templates are rich-text icons put after
/// amounts.
/// </summary>
public class CommonSettingsDB : ScriptableObject
{
    [SerializeField] private int lastWorldID;
    [SerializeField] private string cashIconTemplate;
    [SerializeField] private string statsCoinTemplate;
    [SerializeField] private string premiumCashIconTemplate;

    public int LastWorldID { get { return lastWorldID; } }
    public string CashIconTemplate { get { return cashIconTemplate; } }
    public string StatsCoinTemplate { get { return statsCoinTemplate; } }
    public string PremiumCashIconTemplate { get { return premiumCashIconTemplate; } }
}
