/*
 * Instance finds a scene object of type T and caches it. If none exists it logs and returns null,
 * so callers get null.
 */
using UnityEngine;



public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
    protected static T instance;
    public static T Instance
    {
        get
        {

            if (instance == null)
            {
                instance = FindObjectOfType(typeof(T)) as T;
                if (instance == null)
                {
                    Debug.Log("Nothing");
                    return null;
                }
            }
            return instance;
        }
    }
     
}
