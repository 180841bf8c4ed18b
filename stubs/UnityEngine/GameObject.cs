// Stand-in for Unity's engine: UnityEngine.GameObject.
// A GameObject always has a Transform. Components are found, or (for a concrete type the object
// lacks) added on first GetComponent, as if the unwritten prefab had held them.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal Transform transformComponent;
        internal bool activeSelfFlag = true;
        // True for a prefab/asset placeholder: it and its children are not in the scene.
        internal bool isAsset;
        // The last activeInHierarchy the engine delivered OnEnable/OnDisable for.
        internal bool activeState;
        internal bool dontDestroyOnLoad;

        public string tag = "Untagged";
        public int layer;

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name) : this(name, false)
        {
        }

        public GameObject(string name, params Type[] components) : this(name, false)
        {
            foreach (Type t in components)
                AddComponent(t);
        }

        internal GameObject(string name, bool asset)
        {
            this.name = name;
            isAsset = asset;
            transformComponent = new Transform();
            transformComponent.gameObjectRef = this;
            this.components.Add(transformComponent);
            Engine.RegisterGameObject(this);
            Engine.RefreshActive(this);
        }

        // Used by Instantiate: no Transform, not registered yet.
        internal GameObject(string name, int cloneMarker)
        {
            this.name = name;
        }

        public Transform transform
        {
            get { return transformComponent; }
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        public bool activeSelf
        {
            get { return activeSelfFlag; }
        }

        public bool activeInHierarchy
        {
            get
            {
                if (destroyed || !activeSelfFlag)
                    return false;
                Transform p = transformComponent.parentRef;
                if (ReferenceEquals(p, null))
                    return !isAsset;
                return p.gameObjectRef.activeInHierarchy;
            }
        }

        public void SetActive(bool value)
        {
            // A destroyed object is ignored silently here, unlike Unity, which throws
            // MissingReferenceException when a destroyed GameObject is used.
            if (destroyed || activeSelfFlag == value)
                return;
            activeSelfFlag = value;
            Engine.RefreshActive(this);
        }

        public bool CompareTag(string t)
        {
            // This stub only compares strings, unlike Unity, which also logs an error when the tag
            // is not defined.
            return tag == t;
        }

        // ---- components ----

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type componentType)
        {
            // Unlike Unity, which throws on a destroyed object, this gives null.
            if (destroyed)
                return null;
            if (componentType == typeof(Transform))
                return transformComponent;
            if (componentType.IsAbstract || !typeof(Component).IsAssignableFrom(componentType))
            {
                Debug.LogError("AddComponent: cannot add " + componentType.FullName + " to " + name);
                return null;
            }
            foreach (RequireComponent req in componentType.GetCustomAttributes(typeof(RequireComponent), true))
            {
                foreach (Type t in new[] { req.m_Type0, req.m_Type1, req.m_Type2 })
                {
                    if (t != null && FindComponent(t) == null && !t.IsAbstract)
                        AddComponent(t);
                }
            }
            Component c = (Component)Activator.CreateInstance(componentType, true);
            c.gameObjectRef = this;
            components.Add(c);
            Engine.ComponentAdded(c);
            return c;
        }

        internal Component FindComponent(Type type)
        {
            foreach (Component c in components)
            {
                if (!c.destroyed && type.IsInstanceOfType(c))
                    return c;
            }
            return null;
        }

        public T GetComponent<T>()
        {
            return (T)(object)GetComponent(typeof(T));
        }

        /// <summary>
        /// Unlike Unity, which returns null for a missing component, a concrete type the object
        /// lacks is added here. An abstract type or interface is added only when
        /// Engine.ViewResolver maps it to a concrete class.
        /// </summary>
        public Component GetComponent(Type type)
        {
            Component found = FindComponent(type);
            if (found != null || destroyed)
                return found;
            if (!type.IsInterface && !typeof(Component).IsAssignableFrom(type))
                return null;
            Func<GameObject, Type, Type> resolver = Engine.ViewResolver;
            if (resolver != null)
            {
                Type resolved = resolver(this, type);
                if (resolved != null && type.IsAssignableFrom(resolved) && !resolved.IsAbstract && !resolved.IsInterface)
                    return AddComponent(resolved);
            }
            if (type.IsAbstract || type.IsInterface)
                return null;
            return AddComponent(type);
        }

        public Component GetComponent(string type)
        {
            foreach (Component c in components)
            {
                if (!c.destroyed && c.GetType().Name == type)
                    return c;
            }
            return null;
        }

        public bool TryGetComponent<T>(out T component)
        {
            component = (T)(object)FindComponent(typeof(T));
            return component != null;
        }

        public bool TryGetComponent(Type type, out Component component)
        {
            component = FindComponent(type);
            return component != null;
        }

        public T[] GetComponents<T>()
        {
            List<T> list = new List<T>();
            CollectComponents(typeof(T), list);
            return list.ToArray();
        }

        public Component[] GetComponents(Type type)
        {
            List<Component> list = new List<Component>();
            CollectComponents(type, list);
            return list.ToArray();
        }

        public void GetComponents<T>(List<T> results)
        {
            results.Clear();
            CollectComponents(typeof(T), results);
        }

        private void CollectComponents<T>(Type type, List<T> list)
        {
            foreach (Component c in components)
            {
                if (!c.destroyed && type.IsInstanceOfType(c))
                    list.Add((T)(object)c);
            }
        }

        public T GetComponentInChildren<T>()
        {
            return GetComponentInChildren<T>(false);
        }

        public T GetComponentInChildren<T>(bool includeInactive)
        {
            return (T)(object)GetComponentInChildren(typeof(T), includeInactive);
        }

        public Component GetComponentInChildren(Type type)
        {
            return GetComponentInChildren(type, false);
        }

        public Component GetComponentInChildren(Type type, bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy)
                return null;
            Component c = FindComponent(type);
            if (c != null)
                return c;
            foreach (Transform child in transformComponent.children)
            {
                c = child.gameObjectRef.GetComponentInChildren(type, includeInactive);
                if (c != null)
                    return c;
            }
            return null;
        }

        public T[] GetComponentsInChildren<T>()
        {
            return GetComponentsInChildren<T>(false);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            List<T> list = new List<T>();
            CollectInChildren(typeof(T), includeInactive, list);
            return list.ToArray();
        }

        public void GetComponentsInChildren<T>(bool includeInactive, List<T> result)
        {
            result.Clear();
            CollectInChildren(typeof(T), includeInactive, result);
        }

        public void GetComponentsInChildren<T>(List<T> result)
        {
            GetComponentsInChildren(false, result);
        }

        public Component[] GetComponentsInChildren(Type type, bool includeInactive = false)
        {
            List<Component> list = new List<Component>();
            CollectInChildren(type, includeInactive, list);
            return list.ToArray();
        }

        internal void CollectInChildren<T>(Type type, bool includeInactive, List<T> list)
        {
            if (!includeInactive && !activeInHierarchy)
                return;
            CollectComponents(type, list);
            foreach (Transform child in transformComponent.children)
                child.gameObjectRef.CollectInChildren(type, includeInactive, list);
        }

        public T GetComponentInParent<T>()
        {
            return (T)(object)GetComponentInParent(typeof(T));
        }

        /// <summary>
        /// This walks inactive parents too, unlike Unity, whose GetComponentInParent without
        /// includeInactive skips components on inactive objects.
        /// </summary>
        public Component GetComponentInParent(Type type)
        {
            for (Transform t = transformComponent; !ReferenceEquals(t, null); t = t.parentRef)
            {
                Component c = t.gameObjectRef.FindComponent(type);
                if (c != null)
                    return c;
            }
            return null;
        }

        public T[] GetComponentsInParent<T>(bool includeInactive = false)
        {
            List<T> list = new List<T>();
            for (Transform t = transformComponent; !ReferenceEquals(t, null); t = t.parentRef)
            {
                if (includeInactive || t.gameObjectRef.activeInHierarchy)
                    t.gameObjectRef.CollectComponents(typeof(T), list);
            }
            return list.ToArray();
        }

        // ---- messages ----

        public void SendMessage(string methodName)
        {
            SendMessage(methodName, null, SendMessageOptions.RequireReceiver);
        }

        public void SendMessage(string methodName, object value)
        {
            SendMessage(methodName, value, SendMessageOptions.RequireReceiver);
        }

        public void SendMessage(string methodName, SendMessageOptions options)
        {
            SendMessage(methodName, null, options);
        }

        // Inactive objects get no messages.
        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            if (!activeInHierarchy)
                return;
            bool received = Engine.SendMessageTo(this, methodName, value);
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver on " + name);
        }

        public void SendMessageUpwards(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            bool received = false;
            for (Transform t = transformComponent; !ReferenceEquals(t, null); t = t.parentRef)
                received |= Engine.SendMessageTo(t.gameObjectRef, methodName, value);
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessageUpwards " + methodName + " has no receiver on " + name);
        }

        public void BroadcastMessage(string methodName)
        {
            BroadcastMessage(methodName, null, SendMessageOptions.RequireReceiver);
        }

        public void BroadcastMessage(string methodName, object parameter)
        {
            BroadcastMessage(methodName, parameter, SendMessageOptions.RequireReceiver);
        }

        public void BroadcastMessage(string methodName, SendMessageOptions options)
        {
            BroadcastMessage(methodName, null, options);
        }

        public void BroadcastMessage(string methodName, object parameter, SendMessageOptions options)
        {
            bool received = Broadcast(methodName, parameter);
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("BroadcastMessage " + methodName + " has no receiver on " + name);
        }

        private bool Broadcast(string methodName, object parameter)
        {
            if (!activeInHierarchy)
                return false;
            bool received = Engine.SendMessageTo(this, methodName, parameter);
            foreach (Transform child in transformComponent.children.ToArray())
                received |= child.gameObjectRef.Broadcast(methodName, parameter);
            return received;
        }

        // ---- finding ----

        // Finds an active scene object by name or by '/'-separated path; null if there is none.
        public static GameObject Find(string name)
        {
            return Engine.FindGameObject(name);
        }
    }

    public enum SendMessageOptions
    {
        RequireReceiver = 0,
        DontRequireReceiver = 1
    }
}
