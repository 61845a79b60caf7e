// ReSharper disable once CheckNamespace
namespace IdleCore
{
    public interface ClockTriggerCore
    {
        /// <summary> Calculates the time since the last session and pays it </summary>
        void Start();
        /// <summary> Pays the time since the previous trigger </summary>
        void TriggerCore();
    }
}
