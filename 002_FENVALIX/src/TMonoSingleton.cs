using UnityEngine;

/// <summary>
/// Singleton base for components: the instance is the first one that wakes, or, when none exists
/// yet, one created on first use on a new GameObject named after the type.
/// </summary>
public class TMonoSingleton<T> : MonoBehaviour where T : MonoBehaviour
{
    private static T _instance;

    public static T Instance
    {
        get
        {
            if (_instance == null)
            {
                GameObject go = new GameObject(typeof(T).Name);
                T component = go.AddComponent<T>();
                if (_instance == null)
                {
                    _instance = component;
                }
            }
            return _instance;
        }
        protected set
        {
            _instance = value;
        }
    }

    public virtual void Awake()
    {
        if (_instance == null)
        {
            _instance = this as T;
        }
    }
}
