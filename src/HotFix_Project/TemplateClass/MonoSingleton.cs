/*
 * On first access, creates a GameObject named after T, adds a T component to it, and returns that
 * instance afterwards.
 */
using UnityEngine;

public class MonoSingleton<T> : MonoBehaviour where T : MonoSingleton<T>
{
    private static T sm_instance = null;
    public static T Instance
    {
        get
        {
            if (sm_instance == null)
            {
                GameObject obj = new GameObject(typeof(T).Name);
                sm_instance = obj.AddComponent<T>();
            }

            return sm_instance;
        }
    }


}
