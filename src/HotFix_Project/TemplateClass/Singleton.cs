/*
 * Creates the T instance through Activator on first access and returns the same one on later
 * calls.
 */
using System;



public class Singleton<T> where T : new()
{
    private static T ms_instance = default(T);
    public static T Instance
    {
        get
        {
            if (ms_instance == null)
            {
                ms_instance = System.Activator.CreateInstance<T>();
            }

            return ms_instance;
        }
    }
}
