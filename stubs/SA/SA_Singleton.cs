// Stand-in for Stan's Assets' older pattern types: SA_Singleton (a component created on first use that lives
// across scenes) and the event object (UnionAssets.FLE.CEvent) its dispatchers hand to their listeners.
using UnityEngine;

public abstract class SA_Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
    static T _instance;

    public static T instance
    {
        get
        {
            if (_instance == null)
            {
                GameObject holder = new GameObject(typeof(T).Name);
                DontDestroyOnLoad(holder);
                _instance = holder.AddComponent<T>();
            }
            return _instance;
        }
    }
}

namespace UnionAssets.FLE
{
    public class CEvent
    {
        public readonly object data;

        public CEvent(object data)
        {
            this.data = data;
        }
    }
}
