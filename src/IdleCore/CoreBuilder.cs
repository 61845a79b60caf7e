
/// <summary>
/// Builds all the core instances and wrap them together in the Core object that will be accessed by the unity parts
/// </summary>
namespace IdleCore
{
    /// <summary>
    /// Wires every core object in its constructor and hands them out through getters; each getter
    /// returns the same instance on every call, so all callers share these objects.
    /// </summary>
    public class CoreBuilder
    {
        private BuildingsEconomyReaderImpl buildingsEconomyReaderImpl;
        private Clock clock;
        private CurrentCycleProgress currentCycleProgress;
        private IncomeCalculator incomeCalculator;
        private UIReaderImpl uiReaderImpl;
        private UIWriterImpl uiWriterImpl;
        private EconomyDefinitionsImpl economyDefinitionsImpl;
        private UpgradesManager upgradesManager;
        private UIDebugImpl uiDebugImpl;
        private CoreEvents coreEventsAccessor;
        
        public CoreBuilder(CoreEvents coreEventsAccessor)
        {
            this.coreEventsAccessor = coreEventsAccessor;
            
            // Order matters here: each constructor receives references that must already exist, so
            // definitions and cycle progress come first, then upgrades, then the buildings economy
            // reader and the objects that depend on it. Moving a line earlier would pass a
            // still-null field.
            economyDefinitionsImpl = new EconomyDefinitionsImpl();
            currentCycleProgress = new CurrentCycleProgress();
            uiDebugImpl = new UIDebugImpl(currentCycleProgress);
            // One CurrentCycleProgress instance fills three parameters, so the upgrades manager
            // works against a single shared progress object.
            upgradesManager = new UpgradesManager(
                currentCycleProgress,
                currentCycleProgress,
                economyDefinitionsImpl,
                currentCycleProgress
                );
            buildingsEconomyReaderImpl = new BuildingsEconomyReaderImpl(currentCycleProgress, economyDefinitionsImpl, upgradesManager);
            incomeCalculator = new IncomeCalculator(currentCycleProgress, buildingsEconomyReaderImpl);
            uiReaderImpl = new UIReaderImpl(currentCycleProgress, buildingsEconomyReaderImpl, upgradesManager);
            // The clock gets only the income calculator, which in turn reaches cycle progress and
            // the buildings economy reader.
            clock = new Clock(incomeCalculator);
            // Receives the events object given to the builder, the same one exposed by
            // CoreEventsAccessor.
            uiWriterImpl = new UIWriterImpl(currentCycleProgress, currentCycleProgress, buildingsEconomyReaderImpl, coreEventsAccessor);
        }

        public CoreEvents CoreEventsAccessor
        {
            get => coreEventsAccessor;
        }

        public ClockTriggerCore GetClockTriggerCore()
        {
            return this.clock;
        }

        public UIReader GetUIReader()
        {
            return this.uiReaderImpl;
        }

        public UIWriter GetUIWriter()
        {
            return this.uiWriterImpl;
        }

        public UIDebug GetUIDebug()
        {
            return this.uiDebugImpl;
        }

        /// <summary>
        /// Returns the same clock as GetClockTriggerCore, seen through a test-only type.
        /// </summary>
        public Clock_TestOnly GetClock_TestOnly()
        {
            return this.clock;
        }
    }
}
