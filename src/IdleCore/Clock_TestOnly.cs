using System;

// ReSharper disable once CheckNamespace
namespace IdleCore
{
    /// <summary>
    /// The clock driven by given times instead of the real one.
    /// </summary>
    public interface Clock_TestOnly
    {
        void Start_TestOnly(DateTime time);
        void TriggerCore_TestOnly(DateTime time);
    }
}
