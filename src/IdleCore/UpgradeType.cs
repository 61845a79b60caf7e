// ReSharper disable once CheckNamespace
namespace IdleCore
{
    [System.Serializable]
    public enum UpgradeType
    {
        BuildingIncome
    }
}
