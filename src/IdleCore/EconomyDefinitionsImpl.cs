using System.Collections.Generic;
using UnityEngine;

// ReSharper disable once CheckNamespace
namespace IdleCore
{
    /// <summary>
    /// The worlds' buildings and their base incomes, from each world's economy asset for the economy
    /// experiment's variant (e.g. Economy_World0_v1).
    /// </summary>
    internal class EconomyDefinitionsImpl
    {
        private readonly Dictionary<int, BuildingsEconomyDB> worlds = new Dictionary<int, BuildingsEconomyDB>();

        public List<double> GetBaseIncomes(int worldID) => GetWorld(worldID).BuildingsBaseIncome;

        public double GetUpgradeMultiplier(int worldID) => GetWorld(worldID).UpgradeMultiplier;

        private BuildingsEconomyDB GetWorld(int worldID)
        {
            if (!worlds.TryGetValue(worldID, out BuildingsEconomyDB world))
            {
                world = Resources.Load<BuildingsEconomyDB>("Economy" + Names.DBSuffix.GetWorldDBSuffix(worldID)
                    + Names.DBSuffix.GetEconomyExperimentVariantDBSuffix((int)EconomyExperiments.Variant));
                worlds[worldID] = world;
            }
            return world;
        }
    }
}
