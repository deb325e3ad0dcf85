// A plain stand-in for the game engine, not the engine: its objects, game objects and behaviours,
// with the engine's calls to Awake and OnDestroy.
using System;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        #region Public members

        public string name { get; set; }

        /// <summary>
        /// Calls the object's OnDestroy, as the engine does when it destroys a component.
        /// </summary>
        public static void Destroy(Object obj)
        {
            SendMessage(obj, "OnDestroy");
        }

        #endregion

        #region Internal methods

        internal static void SendMessage(Object target, string methodName)
        {
            MethodInfo method = target.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method != null)
            {
                method.Invoke(target, null);
            }
        }

        #endregion
    }

    public class MonoBehaviour : Object
    {
    }

    public class GameObject : Object
    {
        #region Constructors

        public GameObject(string name)
        {
            this.name = name;
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Makes the component through its non-public constructor, then calls its Awake.
        /// </summary>
        public T AddComponent<T>() where T : MonoBehaviour
        {
            T component = (T)Activator.CreateInstance(typeof(T), true);
            component.name = name;
            SendMessage(component, "Awake");
            return component;
        }

        #endregion
    }
}
