/*
 * Gives each MonoBehaviour type T one shared instance through Instance. Instance first looks for
 * an existing T in the scene, and if there is none it creates a GameObject that survives scene
 * loads and adds a new T to it. Once any instance's OnDestroy runs, Instance returns null.
 */
using UnityEngine;

namespace Analytics {
    public class MonoSingleton<T> : MonoBehaviour where T : MonoBehaviour {

        static T s_Instance;
        public static T Instance {
            get {
                if (s_IsDestroyed) {
                    return null;
                }
                // The lookup runs lazily on first access. Only a newly created object is marked
                // DontDestroyOnLoad; an instance found in the scene is not.
                if (s_Instance == null) {
                    s_Instance = FindObjectOfType(typeof(T)) as T;
                    if (s_Instance == null) {
                        GameObject go = new GameObject(typeof(T).Name);
                        DontDestroyOnLoad(go);
                        s_Instance = go.AddComponent(typeof(T)) as T;
                    }
                }
                return s_Instance;
            }
        }

        //Solves Chance to duplication
        static bool s_IsDestroyed = false;

        protected virtual void OnDestroy() {
            if (s_Instance) {
                Destroy(s_Instance);
            }
            s_Instance = null;
            // The static flag is never cleared here, so every later read of Instance returns null
            // instead of creating a second object.
            s_IsDestroyed = true;
        }
    }
}
