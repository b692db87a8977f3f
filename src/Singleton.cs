/*
 * Lazily finds and caches the scene's object of type T; while none exists, Instance returns null
 * and searches again on the next call.
 */
using UnityEngine;

public abstract class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
    private static T instance;

    public static T Instance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType<T>();
            }

            return instance;
        }
    }
    protected Singleton() { }
}
