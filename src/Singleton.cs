using UnityEngine;

/// <summary>
/// A component the scene holds once. Instance is set in Awake, before Awakened runs, and is null
/// while no instance exists.
/// </summary>
public abstract class Singleton<T> : MonoBehaviour where T : Singleton<T>
{
    public static T Instance { get; private set; }

    private void Awake()
    {
        Instance = (T)this;
        Awakened();
    }

    /// <summary>
    /// Runs once Instance is set; subclasses set themselves up here instead of in Awake.
    /// </summary>
    protected virtual void Awakened()
    {
    }

    private void OnDestroy()
    {
        if (Instance == this)
        {
            Instance = null;
        }
    }
}
