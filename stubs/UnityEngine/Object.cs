// Stand-in for Unity's engine (UnityEngine.Object, GameObject, Component, Behaviour, MonoBehaviour).
// Unity itself is not rebuilt: this keeps objects, components, activation and cloning for real,
// so that the game's own classes run on it. Frames are driven by Engine (Engine.cs).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Keeps instance ids, destroyed flags, component lists and parent links itself, and hands
    /// registration, activation, enabling, destruction, coroutines, invokes and messages to Engine.
    /// A prefab is copied in three steps: build a detached tree, map each source object to its
    /// copy, then copy the component fields with that map so that internal references point into
    /// the copy. HideFlags here has only three members and no Flags attribute, unlike Unity's full
    /// set of flags.
    /// </summary>
    public enum HideFlags { None = 0, HideAndDontSave = 61, DontSave = 52 }

    public class Object
    {
        static int nextId = 1;
        readonly int id = nextId++;
        internal bool destroyed;
        string objName;

        public virtual string name { get { return objName; } set { objName = value; } }
        public HideFlags hideFlags { get; set; }
        public int GetInstanceID() { return id; }

        public static bool operator ==(Object a, Object b)
        {
            bool an = ReferenceEquals(a, null) || a.destroyed, bn = ReferenceEquals(b, null) || b.destroyed;
            if (an || bn) return an && bn;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return o != null; }
        public override bool Equals(object o) { return o is Object ob ? this == ob : (o == null && this == null); }
        public override int GetHashCode() { return id; }
        public override string ToString() { return name + " (" + GetType().Name + ")"; }

        public static void Destroy(Object o) { Destroy(o, 0f); }
        public static void Destroy(Object o, float t) { if (!ReferenceEquals(o, null) && !o.destroyed) Engine.ScheduleDestroy(o, t); }
        public static void DestroyImmediate(Object o) { if (!ReferenceEquals(o, null)) o.DestroyNow(); }
        public static void DestroyImmediate(Object o, bool allowAssets) { DestroyImmediate(o); }
        /// <summary>
        /// On an object below the root, this marks the whole root to be kept. Unity instead warns
        /// and leaves a non-root object alone.
        /// </summary>
        public static void DontDestroyOnLoad(Object o)
        {
            var go = o as GameObject ?? (o as Component)?.gameObject;
            if (go != null) go.transform.root.gameObject.dontDestroy = true;
        }

        internal virtual void DestroyNow() { destroyed = true; }

        public static T Instantiate<T>(T original) where T : Object { return (T)Clone(original, null, false); }
        public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)Clone(original, parent, false); }
        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object { return (T)Clone(original, parent, worldPositionStays); }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            var c = (T)Clone(original, null, false);
            Transform t = (c as GameObject)?.transform ?? (c as Component)?.transform;
            if (t != null) { t.position = position; t.rotation = rotation; }
            return c;
        }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object
        {
            var c = (T)Clone(original, parent, false);
            Transform t = (c as GameObject)?.transform ?? (c as Component)?.transform;
            if (t != null) { t.position = position; t.rotation = rotation; }
            return c;
        }
        public static Object Instantiate(Object original) { return Clone(original, null, false); }

        static Object Clone(Object original, Transform parent, bool worldStays)
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            if (original is GameObject go) return CloneGameObject(go, parent, worldStays);
            if (original is Component c) return CloneGameObject(c.gameObject, parent, worldStays).GetComponent(c.GetType());
            // This is a shallow member copy, so arrays, lists and nested class fields stay shared
            // with the original. Unity copies the serialized data into the new object.
            var copy = (Object)original.MemberwiseCloneObject();
            copy.name = original.name + "(Clone)";
            return copy;
        }

        internal object MemberwiseCloneObject()
        {
            var copy = (Object)MemberwiseClone();
            typeof(Object).GetField("id", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(copy, nextId++);
            return copy;
        }

        static GameObject CloneGameObject(GameObject source, Transform parent, bool worldStays)
        {
            var clone = CopyAsset(source);
            clone.name = source.name + "(Clone)";
            clone.transform.SetParent(parent, worldStays);
            Engine.Activate(clone);
            return clone;
        }

        /// <summary>A copy that is not yet in any scene, as a prefab placed inside another prefab is.</summary>
        internal static GameObject CopyAsset(GameObject source)
        {
            var map = new Dictionary<Object, Object>();
            var clone = CopyTree(source, map);
            foreach (var pair in map)
                if (pair.Key is Component src) Serializer.CopyFields(src, (Component)pair.Value, map);
            return clone;
        }

        static GameObject CopyTree(GameObject source, Dictionary<Object, Object> map)
        {
            var go = new GameObject(source.name, true);
            go.selfActive = source.selfActive; go.tag = source.tag; go.layer = source.layer;
            map[source] = go;
            if (source.transform is RectTransform) go.AddComponentRaw(typeof(RectTransform));
            map[source.transform] = go.transform;
            go.transform.CopyLocal(source.transform);
            foreach (var comp in source.components)
                if (!(comp is Transform))
                    map[comp] = go.components.FirstOrDefault(c => c.GetType() == comp.GetType() && !map.ContainsValue(c)) ?? go.AddComponentRaw(comp.GetType());
            foreach (Transform child in source.transform)
                CopyTree(child.gameObject, map).transform.SetParent(go.transform, false);
            return go;
        }

        public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
        public static Object FindObjectOfType(Type t) { return FindObjectsOfType(t).FirstOrDefault(); }
        public static T[] FindObjectsOfType<T>() where T : Object { return FindObjectsOfType(typeof(T)).Cast<T>().ToArray(); }
        /// <summary>
        /// Only components under live roots are searched, so typeof(GameObject) gives an empty
        /// array. Unity returns the active GameObjects.
        /// </summary>
        public static Object[] FindObjectsOfType(Type t)
        {
            return Engine.Roots().SelectMany(g => g.GetComponentsInChildren(t, false)).Cast<Object>().ToArray();
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool selfActive = true, dontDestroy;
        internal bool awoken;
        public string tag { get; set; } = "Untagged";
        public int layer { get; set; }
        public Transform transform { get; private set; }
        public GameObject gameObject { get { return this; } }

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, false) { }
        public GameObject(string name, params Type[] comps) : this(name, false)
        {
            foreach (var t in comps) AddComponent(t);
        }
        internal GameObject(string name, bool detached)
        {
            this.name = name;
            transform = new Transform();
            transform.Attach(this);
            components.Add(transform);
            if (!detached) Engine.Register(this);
        }

        public bool activeSelf { get { return selfActive; } }
        public bool activeInHierarchy
        {
            get { return !destroyed && selfActive && (transform.parent == null ? Engine.IsLive(this) : transform.parent.gameObject.activeInHierarchy); }
        }
        public void SetActive(bool value)
        {
            if (selfActive == value) return;
            bool was = activeInHierarchy;
            selfActive = value;
            Engine.ActiveChanged(this, was);
        }

        public bool CompareTag(string t) { return tag == t; }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type t)
        {
            var c = AddComponentRaw(t);
            Engine.ComponentAdded(c);
            return c;
        }
        internal Component AddComponentRaw(Type t)
        {
            if (t == typeof(Transform) || t == typeof(RectTransform))
            {
                if (t == typeof(RectTransform) && !(transform is RectTransform)) ReplaceTransform(new RectTransform());
                return transform;
            }
            var c = (Component)Activator.CreateInstance(t, true);
            c.Attach(this);
            components.Add(c);
            foreach (RequireComponent req in t.GetCustomAttributes(typeof(RequireComponent), true))
                foreach (var rt in new[] { req.m_Type0, req.m_Type1 })
                    if (rt != null && GetComponent(rt) == null) AddComponentRaw(rt);
            return c;
        }
        internal void ReplaceTransform(Transform t)
        {
            var old = transform;
            t.Attach(this);
            t.CopyLocal(old);
            t.TakeChildren(old);
            var p = old.parent;
            old.SetParentRaw(null);
            components[components.IndexOf(old)] = t;
            transform = t;
            t.SetParentRaw(p);
            old.destroyed = true;
        }
        internal void RemoveComponent(Component c) { components.Remove(c); }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
        public Component GetComponent(Type t) { return components.FirstOrDefault(c => !c.destroyed && t.IsInstanceOfType(c)); }
        public Component GetComponent(string type) { return components.FirstOrDefault(c => c.GetType().Name == type); }
        public T[] GetComponents<T>() { return components.Where(c => !c.destroyed && c is T).Cast<T>().ToArray(); }
        public void GetComponents<T>(List<T> list) { list.Clear(); list.AddRange(GetComponents<T>()); }
        public T GetComponentInChildren<T>() { return GetComponentInChildren<T>(false); }
        public T GetComponentInChildren<T>(bool includeInactive) { return (T)(object)GetComponentsInChildren(typeof(T), includeInactive).FirstOrDefault(); }
        public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { return GetComponentsInChildren(typeof(T), includeInactive).Cast<T>().ToArray(); }
        public void GetComponentsInChildren<T>(bool includeInactive, List<T> list) { list.Clear(); list.AddRange(GetComponentsInChildren<T>(includeInactive)); }
        public T GetComponentInParent<T>()
        {
            for (var t = transform; t != null; t = t.parent)
            {
                var c = t.gameObject.GetComponent(typeof(T));
                if (c != null && t.gameObject.activeInHierarchy) return (T)(object)c;
            }
            return default(T);
        }
        public T[] GetComponentsInParent<T>(bool includeInactive = false)
        {
            var list = new List<T>();
            for (var t = transform; t != null; t = t.parent)
                if (includeInactive || t.gameObject.activeInHierarchy) list.AddRange(t.gameObject.GetComponents<T>());
            return list.ToArray();
        }
        /// <summary>The object searched from counts by its own active flag, so a dialog that has just hidden itself still finds its parts.</summary>
        internal IEnumerable<Component> GetComponentsInChildren(Type t, bool includeInactive)
        {
            if (!includeInactive && !selfActive) yield break;
            foreach (var c in components.ToArray())
                if (!c.destroyed && t.IsInstanceOfType(c)) yield return c;
            foreach (Transform child in transform)
                if (includeInactive || child.gameObject.selfActive)
                    foreach (var c in child.gameObject.GetComponentsInChildren(t, includeInactive)) yield return c;
        }

        public void SendMessage(string method, SendMessageOptions options = SendMessageOptions.RequireReceiver) { SendMessage(method, null, options); }
        /// <summary>
        /// The options argument is never read here. Unity logs an error under RequireReceiver when
        /// no component has the method.
        /// </summary>
        public void SendMessage(string method, object value, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            foreach (var c in components.ToArray()) Engine.Call(c, method, value);
        }
        public void BroadcastMessage(string method, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            foreach (var c in GetComponentsInChildren(typeof(MonoBehaviour), false).ToArray()) Engine.Call(c, method, value);
        }

        /// <summary>The active object of that name; a path "A/B/C" names the child B/C of an object A.</summary>
        public static GameObject Find(string path)
        {
            int slash = path.IndexOf('/');
            string name = slash < 0 ? path : path.Substring(0, slash);
            foreach (var root in Engine.Roots())
            {
                if (!root.activeInHierarchy) continue;
                var t = root.name == name ? root.transform : FindDeep(root.transform, name);
                if (t != null && slash >= 0) t = t.Find(path.Substring(slash + 1));
                if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
            }
            return null;
        }
        static Transform FindDeep(Transform t, string name)
        {
            foreach (Transform c in t)
            {
                if (!c.gameObject.selfActive) continue;
                if (c.name == name) return c;
                var r = FindDeep(c, name);
                if (r != null) return r;
            }
            return null;
        }
        public static GameObject FindWithTag(string tag) { return FindGameObjectsWithTag(tag).FirstOrDefault(); }
        public static GameObject FindGameObjectWithTag(string tag) { return FindWithTag(tag); }
        /// <summary>
        /// A tag that no object carries gives an empty array here, and FindWithTag gives null.
        /// Unity throws for a tag that is not defined in its tag list.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Engine.Roots().SelectMany(r => r.GetComponentsInChildren(typeof(Transform), false)).Select(t => t.gameObject).Where(g => g.tag == tag).ToArray();
        }

        internal override void DestroyNow()
        {
            if (destroyed) return;
            foreach (Transform child in transform.Children().ToArray()) child.gameObject.DestroyNow();
            bool was = activeInHierarchy;
            foreach (var c in components.ToArray()) { Engine.ComponentDestroyed(c, was); c.destroyed = true; }
            destroyed = true;
            transform.SetParentRaw(null);
            Engine.Unregister(this);
        }
    }

    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public class Component : Object
    {
        GameObject owner;
        internal void Attach(GameObject go) { owner = go; }
        public GameObject gameObject { get { return owner; } }
        public Transform transform { get { return owner?.transform; } }
        public override string name { get { return owner?.name; } set { if (owner != null) owner.name = value; } }
        public string tag { get { return owner.tag; } set { owner.tag = value; } }
        public bool CompareTag(string t) { return owner.tag == t; }
        public T GetComponent<T>() { return owner.GetComponent<T>(); }
        public Component GetComponent(Type t) { return owner.GetComponent(t); }
        public T[] GetComponents<T>() { return owner.GetComponents<T>(); }
        public T GetComponentInChildren<T>() { return owner.GetComponentInChildren<T>(); }
        public T GetComponentInChildren<T>(bool includeInactive) { return owner.GetComponentInChildren<T>(includeInactive); }
        public T[] GetComponentsInChildren<T>() { return owner.GetComponentsInChildren<T>(); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { return owner.GetComponentsInChildren<T>(includeInactive); }
        public void GetComponentsInChildren<T>(bool includeInactive, List<T> list) { owner.GetComponentsInChildren(includeInactive, list); }
        public T GetComponentInParent<T>() { return owner.GetComponentInParent<T>(); }
        public T[] GetComponentsInParent<T>(bool includeInactive = false) { return owner.GetComponentsInParent<T>(includeInactive); }
        public void SendMessage(string method, object value = null, SendMessageOptions o = SendMessageOptions.RequireReceiver) { owner.SendMessage(method, value, o); }
        public void BroadcastMessage(string method, object value = null, SendMessageOptions o = SendMessageOptions.RequireReceiver) { owner.BroadcastMessage(method, value, o); }
        internal override void DestroyNow()
        {
            if (destroyed || owner == null) { destroyed = true; return; }
            Engine.ComponentDestroyed(this, owner.activeInHierarchy);
            destroyed = true;
            owner.RemoveComponent(this);
        }
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;
        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                if (isEnabled == value) return;
                isEnabled = value;
                Engine.EnabledChanged(this);
            }
        }
        public bool isActiveAndEnabled { get { return isEnabled && gameObject != null && gameObject.activeInHierarchy; } }
    }

    public class MonoBehaviour : Behaviour
    {
        public bool useGUILayout { get; set; } = true;
        public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }
        public Coroutine StartCoroutine(string method) { return StartCoroutine((IEnumerator)Engine.Call(this, method, null)); }
        public void StopCoroutine(Coroutine c) { Engine.StopCoroutine(c); }
        public void StopCoroutine(IEnumerator routine) { Engine.StopCoroutine(this, routine); }
        public void StopAllCoroutines() { Engine.StopCoroutines(this); }
        public void Invoke(string method, float time) { Engine.Invoke(this, method, time, -1f); }
        public void InvokeRepeating(string method, float time, float repeat) { Engine.Invoke(this, method, time, repeat); }
        public void CancelInvoke() { Engine.CancelInvoke(this, null); }
        public void CancelInvoke(string method) { Engine.CancelInvoke(this, method); }
        public bool IsInvoking(string method) { return Engine.IsInvoking(this, method); }
        public static void print(object message) { Debug.Log(message); }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        /// <summary>
        /// This holds at most two types, while Unity's attribute also accepts a third.
        /// </summary>
        public Type m_Type0, m_Type1;
        public RequireComponent(Type t) { m_Type0 = t; }
        public RequireComponent(Type t0, Type t1) { m_Type0 = t0; m_Type1 = t1; }
    }
    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
    /// <summary>
    /// These inspector attributes drop their arguments. Unity's keep them as readable fields, such
    /// as the header text and the range bounds.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)] public sealed class HeaderAttribute : Attribute { public HeaderAttribute(string h) { } }
    [AttributeUsage(AttributeTargets.Field)] public sealed class TooltipAttribute : Attribute { public TooltipAttribute(string h) { } }
    [AttributeUsage(AttributeTargets.Field)] public sealed class RangeAttribute : Attribute { public RangeAttribute(float a, float b) { } }
    [AttributeUsage(AttributeTargets.Field)] public sealed class SpaceAttribute : Attribute { public SpaceAttribute() { } public SpaceAttribute(float h) { } }
    [AttributeUsage(AttributeTargets.Field)] public sealed class TextAreaAttribute : Attribute { public TextAreaAttribute() { } public TextAreaAttribute(int a, int b) { } }
    [AttributeUsage(AttributeTargets.Field)] public sealed class MultilineAttribute : Attribute { public MultilineAttribute() { } public MultilineAttribute(int l) { } }
    [AttributeUsage(AttributeTargets.Class)] public sealed class DisallowMultipleComponent : Attribute { }
    [AttributeUsage(AttributeTargets.Class)] public sealed class ExecuteInEditMode : Attribute { }
    [AttributeUsage(AttributeTargets.Class)] public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string m) { } }
    [AttributeUsage(AttributeTargets.Class)] public sealed class CreateAssetMenuAttribute : Attribute { public string fileName { get; set; } public string menuName { get; set; } public int order { get; set; } }
    [AttributeUsage(AttributeTargets.Method)] public sealed class ContextMenu : Attribute { public ContextMenu(string m) { } }
    /// <summary>
    /// There is no constructor taking a load type, which Unity's attribute also offers.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)] public sealed class RuntimeInitializeOnLoadMethodAttribute : Attribute { }
}

namespace UnityEngine.Serialization
{
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public sealed class FormerlySerializedAsAttribute : Attribute
    {
        public FormerlySerializedAsAttribute(string oldName) { this.oldName = oldName; }
        public string oldName { get; }
    }
}
