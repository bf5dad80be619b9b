using UnityEngine;

/// <summary>
/// A manager component that exists once and makes itself on first use: Instance finds the live
/// component T, else creates a GameObject named after T with the component T, keeps it across scene
/// loads (DontDestroyOnLoad) and runs InitManager once. A T placed in a scene registers itself in
/// Awake. Derived managers override Awake / InitManager and call the base first.
/// </summary>
public abstract class AutoSingletonManager<T> : AutoSingletonManager where T : AutoSingletonManager<T>
{
    static T _instance;

    /// <summary>Set once InitManager has run for this instance.</summary>
    protected bool _didInitManager;

    public static T Instance
    {
        get
        {
            if (_instance == null)
            {
                InitInstance(true);
            }
            return _instance;
        }
    }

    /// <summary>True when the instance exists and its InitManager has run.</summary>
    public static bool IsInit()
    {
        return _instance != null && _instance._didInitManager;
    }

    /// <summary>Makes the instance if there is none and runs its InitManager once.</summary>
    public static T InitInstance(bool dontDestroyOnLoad)
    {
        if (_instance == null)
        {
            _instance = FindObjectOfType<T>();
        }
        if (_instance == null)
        {
            var go = new GameObject(typeof(T).Name);
            if (dontDestroyOnLoad)
            {
                DontDestroyOnLoad(go);
            }
            // Awake runs inside AddComponent (and sets _instance); inside a scene load it runs
            // later, so the instance is set here as well.
            var component = go.AddComponent<T>();
            if (_instance == null)
            {
                _instance = component;
            }
        }
        if (!_instance._didInitManager)
        {
            _instance.InitManager();
            _instance._didInitManager = true;
        }
        return _instance;
    }

    public virtual void Awake()
    {
        if (_instance == null)
        {
            _instance = (T)this;
        }
    }

    /// <summary>Sets the manager up; runs once per instance (see InitInstance).</summary>
    public virtual void InitManager()
    {
    }
}
