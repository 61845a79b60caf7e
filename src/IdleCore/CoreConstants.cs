namespace IdleCore
{
    internal static class CoreConstants
    {
        // When updating UnityGlobalDataLookup > temporaryBoosts, update this as well.
        public static int TEMPORARY_BOOSTS_COUNT = 2;
    }
}
