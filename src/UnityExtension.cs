/*
 * Returns the GameObject's existing component of type T, adding one first when there is none.
 */
using UnityEngine;

public static class UnityExtension
{
    public static T GetOrAddComponent<T>(this GameObject gameObject) where T : Component
    {
        T t = gameObject.GetComponent<T>();
        if (t == null)
        {
            t = gameObject.AddComponent<T>();
        }

        return t;
    }
}
