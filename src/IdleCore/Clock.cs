using System;
using UnityEngine;

// ReSharper disable once CheckNamespace
namespace IdleCore
{
    /// <summary>
    /// Runs the offline income calculation through the invoker; every path ends in
    /// CalculationChooser.
    /// </summary>
    internal class Clock : ClockTriggerCore, Clock_TestOnly
    {
        #region Variables
        
        private IncomeCalculatorTimeInvoker incomeCalculatorTimeInvoker;
        
        #endregion
        
        /// <summary> Main dependency resolver </summary>
        public Clock(IncomeCalculatorTimeInvoker incomeCalculatorTimeInvoker)
        {
            this.incomeCalculatorTimeInvoker = incomeCalculatorTimeInvoker;
        }

        /// <summary> External call, calculate time since last quit and allocate resurces </summary>
        public void Start()
        {
            TriggerCore();
        }
        
        public void TriggerCore()
        {
            // UTC keeps the away time correct across time zone and daylight saving changes.
            incomeCalculatorTimeInvoker.CalculationChooser(GetTimeNow());
        }

        private DateTime GetTimeNow()
        {
            return DateTime.UtcNow;
        }

        
        #region TestOnly
        
        /// <summary> External call, calculate time since last quit and allocate resurces </summary>
        public void Start_TestOnly(DateTime time)
        {
            TriggerCore_TestOnly(time);
        }
        
        /// <summary>
        /// Passes a given time straight through, so tests can simulate any length of absence.
        /// </summary>
        public void TriggerCore_TestOnly(DateTime time)
        {
            incomeCalculatorTimeInvoker.CalculationChooser(time);
        }

        #endregion
    }
}
