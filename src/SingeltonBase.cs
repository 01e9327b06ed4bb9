/*
 * Lazy singleton for components. Instance returns the cached T; otherwise the first T found in the
 * scene; otherwise a new hidden, unsaved GameObject carrying a new T. Awake registers the first
 * instance to wake, and later instances leave the cached one in place.
 */
using UnityEngine;


    public class SingeltonBase<T> : MonoBehaviour where T : Component
    {
        private static T _instance;
        /// <summary>
        /// Gets current instance
        /// </summary>
        /// <value>The instance.</value>
        public static T Instance
        {
            get
            {
                // Unity's == treats a destroyed component as null, so a destroyed instance
                // triggers a fresh lookup.
                if (_instance == null)
                {
                    _instance = FindObjectOfType(typeof(T)) as T;
                    if (_instance == null)
                    {
                        _instance = new GameObject
                        {
                            hideFlags = HideFlags.HideAndDontSave
                        }.AddComponent(typeof(T)) as T;
                    }
                }
                return _instance;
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
