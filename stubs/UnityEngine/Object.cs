// Stand-in for the Unity engine's object model (UnityEngine.Object, GameObject, Component,
// Transform, RectTransform, MonoBehaviour). Unity does not run here; Engine.cs drives these.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        /// <summary>A destroyed object equals null, as in the engine.</summary>
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = ReferenceEquals(a, null) || a.destroyed;
            bool bNull = ReferenceEquals(b, null) || b.destroyed;
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public override bool Equals(object other) { return base.Equals(other); }

        public override int GetHashCode() { return base.GetHashCode(); }

        public static void Destroy(Object obj) { Engine.destroy(obj); }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            // This marks the root of a child's hierarchy as kept, whereas Unity does nothing for a
            // non-root object and logs a warning.
            if (go != null) go.transform.root.gameObject.kept = true;
        }

        /// <summary>A live copy of a prefab's whole hierarchy; UnityEvents in the copy start empty.</summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            // The position and rotation arguments are ignored, unlike Unity, which places the copy
            // there.
            return Engine.instantiate((GameObject)original);
        }

        /// <summary>The first active object of the type, or null.</summary>
        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (GameObject go in Engine.activeObjects())
                foreach (Component c in go.components)
                    if (c is T t) return t;
            return null;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool kept, prefab;
        private bool active = true;

        public string tag = "Untagged";
        public Transform transform { get; private set; }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy
        {
            get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public GameObject(string name)
        {
            this.name = name;
            // Every object gets a RectTransform, whereas Unity gives a plain GameObject a plain
            // Transform.
            transform = new RectTransform();
            transform.gameObject = this;
            components.Add(transform);
            Engine.register(this);
        }

        public void SetActive(bool value)
        {
            if (active == value) return;
            bool was = activeInHierarchy;
            active = value;
            if (was != activeInHierarchy) Engine.activationChanged(this);
        }

        public T GetComponent<T>() where T : class
        {
            foreach (Component c in components)
                if (c is T t) return t;
            return null;
        }

        public T GetComponentInParent<T>() where T : class { return transform.GetComponentInParent<T>(); }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            c.gameObject = this;
            components.Add(c);
            Engine.componentAdded(c);
            return c;
        }

        /// <summary>An active scene object of that name, or null.</summary>
        public static GameObject Find(string name)
        {
            foreach (GameObject go in Engine.activeObjects())
                if (go.name == name) return go;
            return null;
        }

        /// <summary>An active scene object with that tag, or null.</summary>
        public static GameObject FindGameObjectWithTag(string tag)
        {
            // A tag that is not defined gives null here, unlike Unity, which throws.
            foreach (GameObject go in Engine.activeObjects())
                if (go.tag == tag) return go;
            return null;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }

        /// <summary>This object's component of the type, else the nearest parent's.</summary>
        public T GetComponentInParent<T>() where T : class
        {
            // Inactive parents are searched too, unlike Unity's GetComponentInParent, which skips
            // inactive objects by default.
            for (Transform t = transform; t != null; t = t.parent)
            {
                T c = t.gameObject.GetComponent<T>();
                if (c != null) return c;
            }
            return null;
        }
    }

    public class Transform : Component
    {
        private Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localScale = new Vector3(1, 1, 1);

        public Transform parent
        {
            get { return parentTransform; }
            set { SetParent(value); }
        }

        public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }

        public void SetParent(Transform newParent)
        {
            bool was = gameObject.activeInHierarchy;
            if (parentTransform != null) parentTransform.children.Remove(this);
            parentTransform = newParent;
            if (newParent != null) newParent.children.Add(this);
            if (was != gameObject.activeInHierarchy) Engine.activationChanged(gameObject);
        }

        /// <summary>A direct child of that name, or null.</summary>
        public Transform FindChild(string name)
        {
            foreach (Transform child in children)
                if (child.gameObject.name == name) return child;
            return null;
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken, started, enabledNow;

        public void StartCoroutine(IEnumerator routine) { Engine.startCoroutine(this, routine); }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Engine.invokeRepeating(this, methodName, time, repeatRate);
        }

        public void CancelInvoke(string methodName) { Engine.cancelInvoke(this, methodName); }
    }
}
