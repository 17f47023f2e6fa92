// Stand-in for the Unity engine: Object and GameObject, written from what src/ calls.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal static readonly List<Object> pendingDestroys = new List<Object>();
        internal bool destroyed;

        public string name { get; set; }

        /// <summary>
        /// Takes effect at the end of the frame; a GameObject's children go with it.
        /// </summary>
        public static void Destroy(Object obj)
        {
            pendingDestroys.Add(obj);
        }

        /// <summary>
        /// Destroying a single Component only marks it: unlike Unity, which removes it, it stays in
        /// its GameObject's list, and GetComponent still returns it.
        /// </summary>
        internal virtual void DestroyNow()
        {
            destroyed = true;
        }

        /// <summary>
        /// A destroyed object compares equal to null.
        /// </summary>
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = ReferenceEquals(a, null) || a.destroyed;
            bool bNull = ReferenceEquals(b, null) || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return this == other as Object;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }

    public sealed class GameObject : Object
    {
        /// <summary>
        /// Every live object of the loaded scene.
        /// </summary>
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            tag = "Untagged";
            activeSelf = true;
            transform = AddComponent<Transform>();
            scene.Add(this);
        }

        public Transform transform { get; }
        public string tag { get; set; }
        public bool activeSelf { get; private set; }

        internal bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// This only sets the flag; unlike Unity, no OnEnable or OnDisable is sent to the object's
        /// behaviours.
        /// </summary>
        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        /// <summary>
        /// Also adds the components that the type's [RequireComponent] names, if missing.
        /// </summary>
        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        Component AddComponent(Type type)
        {
            foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (!components.Exists(required.type.IsInstanceOfType))
                {
                    AddComponent(required.type);
                }
            }
            Component component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        internal override void DestroyNow()
        {
            base.DestroyNow();
            scene.Remove(this);
            transform.SetParent(null);
            foreach (Transform child in transform.children.ToArray())
            {
                child.gameObject.DestroyNow();
            }
            foreach (Component component in components)
            {
                component.DestroyNow();
            }
        }
    }
}
