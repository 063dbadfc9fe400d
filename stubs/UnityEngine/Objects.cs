// Stand-in for the Unity engine's object model (Object, GameObject, Component, Behaviour,
// MonoBehaviour): only the members the game's scripts call, driven by the console player
// through the internal Host class.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        string objectName = "";
        internal bool destroyed;

        public string name
        {
            get { return this is Component c && c.owner != null ? c.owner.name : objectName; }
            set { if (this is Component c && c.owner != null) c.owner.name = value; else objectName = value; }
        }

        public static bool operator ==(Object x, Object y)
        {
            bool xNull = x is null || x.destroyed;
            bool yNull = y is null || y.destroyed;
            if (xNull || yNull) return xNull && yNull;
            return ReferenceEquals(x, y);
        }

        public static bool operator !=(Object x, Object y)
        {
            return !(x == y);
        }

        public override bool Equals(object other)
        {
            return other is Object o ? this == o : other is null && destroyed;
        }

        public override int GetHashCode()
        {
            return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);
        }

        public override string ToString()
        {
            return name + " (" + GetType().Name + ")";
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            if (original is null)
                throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject source = original as GameObject ?? (original as Component)?.owner;
            if (source == null)
                return original is Texture2D texture ? texture.Copy() : original;
            GameObject copy = Host.Clone(source, position, rotation);
            if (original is Component component)
                return copy.components[source.components.IndexOf(component)];
            return copy;
        }

        public static void Destroy(Object obj)
        {
            Host.QueueDestroy(obj);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.owner;
            while (go != null && go.transform.parent != null) go = go.transform.parent.gameObject;
            if (go != null) go.keptAcrossLoads = true;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfState = true;
        internal bool inScene;
        internal bool keptAcrossLoads;

        internal GameObject(string name)
        {
            this.name = name;
            components.Add(new RectTransform { owner = this });
            Host.Register(this);
        }

        public Transform transform { get { return (Transform)components[0]; } }

        internal bool activeSelf { get { return activeSelfState; } }

        internal bool activeInHierarchy
        {
            get { return activeSelfState && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
                if (c is T t && !c.destroyed) return t;
            // For types the host treats as placeholders, a missing component is added and returned
            // here, where Unity returns null.
            if (Host.IsPlaceholderType(typeof(T)) && !destroyed)
                return (T)(object)AddComponent(typeof(T));
            return default(T);
        }

        internal T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        internal Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type, true);
            c.owner = this;
            components.Add(c);
            Host.Attach(c);
            return c;
        }

        public void SetActive(bool value)
        {
            if (activeSelfState == value) return;
            bool before = activeInHierarchy;
            activeSelfState = value;
            bool after = activeInHierarchy;
            if (before != after) Host.ActiveChanged(this, after);
        }

        public static GameObject Find(string name)
        {
            return Host.Find(name);
        }
    }

    public class Component : Object
    {
        internal GameObject owner;

        public GameObject gameObject { get { return owner; } }

        public Transform transform { get { return owner.transform; } }

        public T GetComponent<T>()
        {
            return owner.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        internal bool enabledState = true;
        internal bool awoken;
        internal bool started;
        internal bool live;

        public bool enabled
        {
            get { return enabledState; }
            set
            {
                if (enabledState == value) return;
                enabledState = value;
                Host.Refresh(this);
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return Host.StartCoroutine(this, routine);
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }

        public void Invoke(string methodName, float time)
        {
            Host.AddInvoke(this, methodName, time, -1f);
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Host.AddInvoke(this, methodName, time, repeatRate);
        }

        public void CancelInvoke(string methodName)
        {
            Host.CancelInvoke(this, methodName);
        }

        public bool IsInvoking(string methodName)
        {
            return Host.IsInvoking(this, methodName);
        }
    }

    public class ScriptableObject : Object
    {
    }

    public class YieldInstruction
    {
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal Coroutine()
        {
        }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }
}
