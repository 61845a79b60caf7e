// ReSharper disable once CheckNamespace
namespace IdleCore
{
    /// <summary>
    /// What the debug tools change in the core.
    /// </summary>
    public interface UIDebug
    {
        void GoToWorld(int worldID);
    }
}
