// Stand-in for the Unity engine: Object and GameObject, with Unity's activation, messages and
// destroyed-equals-null. Nothing is drawn; the host drives it through Engine.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        private string mName;

        public virtual string name { get { return mName; } set { mName = value; } }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = ReferenceEquals(a, null) || a.destroyed;
            bool bNull = ReferenceEquals(b, null) || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public static implicit operator bool(Object o) { return o != null; }

        public override string ToString() { return name; }

        public static void Destroy(Object obj)
        {
            GameObject go = obj as GameObject;
            if (go != null)
            {
                go.DestroyTree();
                go.transform.SetParentRaw(null);
                return;
            }
            Component c = obj as Component;
            if (c != null && c.gameObject != null)
            {
                Engine.Deactivate(c);
                c.gameObject.components.Remove(c);
                c.destroyed = true;
            }
        }

        /// <summary>A copy of a GameObject (or of a component's GameObject) with its children and
        /// components; references inside the copy point to the copy.</summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            Component c = original as Component;
            GameObject source = c != null ? c.gameObject : (GameObject)(Object)original;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject copy = source.CopyTree(map, source.transform.parent);
            copy.name = source.name + "(Clone)";
            foreach (Object o in map.Values)
            {
                Component cc = o as Component;
                if (cc == null) continue;
                for (Type t = cc.GetType(); t != typeof(Object); t = t.BaseType)
                {
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        Object value = f.GetValue(cc) as Object;
                        if (value != null && map.ContainsKey(value)) f.SetValue(cc, map[value]);
                    }
                }
            }
            copy.ActivateLoaded();
            return (T)map[original];
        }
    }

    public sealed class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        private bool mActive = true;
        private Transform mTransform;

        public GameObject(string name)
        {
            this.name = name;
            mTransform = new Transform();
            mTransform.mGameObject = this;
            components.Add(mTransform);
            Engine.objects.Add(this);
        }

        public Transform transform { get { return mTransform; } }
        public bool activeSelf { get { return mActive; } }

        public bool activeInHierarchy
        {
            get { return mActive && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            mActive = value;
            if (was != activeInHierarchy) HierarchyChanged(!was);
        }

        /// <summary>Sends OnEnable (with Awake first) or OnDisable down the part of the tree that changed.</summary>
        internal void HierarchyChanged(bool nowActive)
        {
            foreach (Component c in components.ToArray())
            {
                if (nowActive) Engine.Activate(c); else Engine.Deactivate(c);
            }
            foreach (Transform child in transform)
            {
                if (child.gameObject.activeSelf) child.gameObject.HierarchyChanged(nowActive);
            }
        }

        internal void ActivateLoaded()
        {
            if (activeInHierarchy && !Engine.loading) HierarchyChanged(true);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            c.mGameObject = this;
            components.Add(c);
            if (activeInHierarchy && !Engine.loading) Engine.Activate(c);
            return c;
        }

        public T GetComponent<T>() where T : Component
        {
            foreach (Component c in components)
            {
                T t = c as T;
                if (t != null) return t;
            }
            return null;
        }

        public T[] GetComponents<T>() where T : Component
        {
            List<T> list = new List<T>();
            foreach (Component c in components)
            {
                if (c is T) list.Add((T)c);
            }
            return list.ToArray();
        }

        public T GetComponentInChildren<T>() where T : Component
        {
            if (!activeInHierarchy) return null;
            T t = GetComponent<T>();
            if (t != null) return t;
            foreach (Transform child in transform)
            {
                t = child.gameObject.GetComponentInChildren<T>();
                if (t != null) return t;
            }
            return null;
        }

        public void SendMessage(string methodName, object value = null)
        {
            foreach (Component c in components.ToArray())
            {
                if (c is MonoBehaviour) Engine.Call(c, methodName, value);
            }
        }

        public static GameObject Find(string name)
        {
            foreach (GameObject go in Engine.objects)
            {
                if (go.name == name && go.activeInHierarchy) return go;
            }
            return null;
        }

        internal void DestroyTree()
        {
            if (activeInHierarchy) HierarchyChanged(false);
            foreach (Transform child in transform) child.gameObject.DestroyTree();
            foreach (Component c in components) c.destroyed = true;
            destroyed = true;
            Engine.objects.Remove(this);
        }

        internal GameObject CopyTree(Dictionary<Object, Object> map, Transform parent)
        {
            bool loading = Engine.loading;
            Engine.loading = true;
            GameObject copy = new GameObject(name);
            copy.mActive = mActive;
            map[this] = copy;
            copy.transform.CopyFrom(transform);
            map[transform] = copy.transform;
            copy.transform.SetParentRaw(parent);
            foreach (Component c in components)
            {
                if (c is Transform) continue;
                Component cc = c.Copy();
                cc.mGameObject = copy;
                copy.components.Add(cc);
                map[c] = cc;
            }
            foreach (Transform child in transform) child.gameObject.CopyTree(map, copy.transform);
            Engine.loading = loading;
            return copy;
        }
    }
}
