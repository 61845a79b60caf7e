namespace IdleCore
{
    internal static class CoreConstants
    {
        // When updating UnityGlobalDataLookup > temporaryBoosts, update this as well.
        public static int TEMPORARY_BOOSTS_COUNT = 2;

        /// <summary> Engineers one ExtraEngineers purchase adds </summary>
        public const int EXTRA_ENGINEERS_AMOUNT = 10;
        /// <summary> Income each engineer adds, as a share of the base </summary>
        public const double ENGINEER_INCOME_BONUS = 0.02;
    }
}
