// Stand-in for the game engine (UnityEngine): objects, components, behaviours and transforms.
// Only the members the game's scripts call, plus the host calls the start and the tests need.
// No rendering, no physics solver, no sound.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        string objectName;
        public virtual string name { get { return objectName; } set { objectName = value; } }

        public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = !a, bNull = !b;
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object o) { return o is Object other ? this == other : (o == null && !this); }
        public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }

        /// <summary>
        /// Takes effect at once in this stub, whereas Unity delays the actual destruction until
        /// after the current frame's update loop; OnDestroy is never sent here, and a Transform
        /// passed alone is only marked destroyed, while Unity refuses to destroy a Transform.
        /// </summary>
        public static void Destroy(Object o)
        {
            if (!o) return;
            GameObject go = o as GameObject;
            if (go != null) go.DestroyTree();
            else if (o is Component c && !(o is Transform))
            {
                if (c is Behaviour b && b.enabled && c.gameObject.activeInHierarchy) b.Send("OnDisable");
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
            else o.destroyed = true;
        }

        /// <summary>Copies an object with its children and components; the copy is named "name(Clone)".</summary>
        public static Object Instantiate(Object original)
        {
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<Object, Object>();
            GameObject copy = source.CloneTree(null, map);
            copy.name = source.name + "(Clone)";
            foreach (var pair in map)
                if (pair.Value is Component c && !(c is Transform)) c.RemapFields(map);
            foreach (var g in copy.Subtree().ToList()) if (g.activeInHierarchy) g.ActivationChanged(true);
            return original is GameObject ? copy : map[original];
        }
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        public string tag = "Untagged";
        bool active = true;

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            all.Add(this);
            AddComponent<Transform>();
        }

        public Transform transform { get { return (Transform)components[0]; } }
        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            c.gameObject = this;
            components.Add(c);
            c.Attached();
            if (activeInHierarchy && c is Behaviour b) b.Activate(true);
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (var c in components) if (c is T t && !c.destroyed) return t;
            return default(T);
        }

        public void SetActive(bool value)
        {
            if (active == value || destroyed) return;
            var before = Subtree().Select(g => g.activeInHierarchy).ToList();
            active = value;
            int i = 0;
            foreach (var g in Subtree().ToList())
            {
                if (before[i++] != g.activeInHierarchy) g.ActivationChanged(g.activeInHierarchy);
            }
        }

        /// <summary>Sends a message by method name, with an optional value, to every behaviour of an active object, private methods too.</summary>
        public void SendMessage(string method, object value = null)
        {
            if (!activeInHierarchy) return;
            // A message that no behaviour has a method for is skipped in silence here, while
            // Unity's SendMessage by default logs an error for a message without a receiver.
            foreach (var c in components.ToList()) if (c is MonoBehaviour m && !m.destroyed) m.Send(method, value);
        }

        public static GameObject Find(string name)
        {
            return all.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            // An unknown tag just gives null here, unlike Unity, which throws when the tag is not
            // defined.
            return all.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);
        }

        internal IEnumerable<GameObject> Subtree()
        {
            yield return this;
            foreach (var child in transform.children.ToList())
                foreach (var g in child.gameObject.Subtree()) yield return g;
        }

        internal void ActivationChanged(bool nowActive)
        {
            foreach (var c in components.ToList()) if (c is Behaviour b && !b.destroyed) b.Activate(nowActive);
        }

        internal void DestroyTree()
        {
            if (activeInHierarchy) SetActive(false);
            foreach (var g in Subtree().ToList())
            {
                g.destroyed = true;
                foreach (var c in g.components) c.destroyed = true;
                all.Remove(g);
            }
            if (transform.parent != null) transform.parent.children.Remove(transform);
        }

        internal GameObject CloneTree(Transform parent, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(name) { tag = tag, active = active };
            map[this] = copy;
            map[transform] = copy.transform;
            copy.transform.CopyLocal(transform);
            if (parent != null) { copy.transform.parentTransform = parent; parent.children.Add(copy.transform); }
            foreach (var c in components.Skip(1))
            {
                // The copy gets every instance field except delegates and NonCopied ones, private
                // unserialized fields too, while Unity's Instantiate carries over only serialized
                // fields.
                var cc = (Component)Activator.CreateInstance(c.GetType());
                cc.CopyFieldsFrom(c);
                cc.gameObject = copy;
                copy.components.Add(cc);
                map[c] = cc;
            }
            foreach (var child in transform.children.ToList()) child.gameObject.CloneTree(copy.transform, map);
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                T found = t.gameObject.GetComponent<T>();
                if (found != null) return found;
            }
            return default(T);
        }

        /// <summary>Runs once when the component is put on its object, before any message.</summary>
        internal virtual void Attached() { }

        internal void CopyFieldsFrom(Component source)
        {
            for (Type t = GetType(); t != typeof(Component); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!typeof(Delegate).IsAssignableFrom(f.FieldType) && !f.IsDefined(typeof(NonCopiedAttribute)))
                        f.SetValue(this, f.GetValue(source));
        }

        internal void RemapFields(Dictionary<Object, Object> map)
        {
            for (Type t = GetType(); t != typeof(Component); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (f.GetValue(this) is Object o && map.TryGetValue(o, out Object mapped)) f.SetValue(this, mapped);
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    internal class NonCopiedAttribute : Attribute { }

    public class Behaviour : Component
    {
        bool isEnabled = true;
        [NonCopied] internal bool awoken, started;

        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                if (isEnabled == value) return;
                isEnabled = value;
                if (gameObject.activeInHierarchy && awoken) Send(value ? "OnEnable" : "OnDisable");
            }
        }

        internal void Activate(bool nowActive)
        {
            if (nowActive && !awoken)
            {
                awoken = true;
                if (this is MonoBehaviour m) MonoBehaviour.live.Add(m);
                Send("Awake");
            }
            if (isEnabled && !destroyed && awoken) Send(nowActive ? "OnEnable" : "OnDisable");
        }

        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

        /// <summary>Calls a method by name, public or private, as the engine's messages do: parameterless, or taking the one value sent.</summary>
        internal void Send(string method, object value = null)
        {
            if (!(this is MonoBehaviour)) return;
            int count = value == null ? 0 : 1;
            var key = (GetType(), method, count);
            if (!methods.TryGetValue(key, out MethodInfo info))
            {
                for (Type t = GetType(); t != null && info == null; t = t.BaseType)
                    info = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == method && m.GetParameters().Length == count);
                methods[key] = info;
            }
            if (info == null) return;
            try { info.Invoke(this, count == 0 ? null : new[] { value }); }
            catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal static readonly List<MonoBehaviour> live = new List<MonoBehaviour>();

        public void Invoke(string methodName, float time)
        {
            Host.invokes.Add((this, methodName, Time.time + time));
        }

        internal bool Running { get { return !destroyed && enabled && gameObject.activeInHierarchy; } }
    }

    public class Transform : Component
    {
        internal Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        Quaternion rotationLocal = Quaternion.identity;

        public Vector3 localPosition { get; set; }
        public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);
        public Quaternion localRotation { get { return rotationLocal; } set { rotationLocal = value.Normalized(); } }
        public Transform parent { get { return parentTransform; } }

        /// <summary>
        /// Keeps world position and rotation but leaves localScale untouched, so the world scale
        /// can change; Unity's SetParent also keeps the world scale.
        /// </summary>
        public void SetParent(Transform newParent)
        {
            Vector3 worldPosition = position;
            Quaternion worldRotation = rotation;
            if (parentTransform != null) parentTransform.children.Remove(this);
            parentTransform = newParent;
            if (newParent != null) newParent.children.Add(this);
            position = worldPosition;
            rotation = worldRotation;
        }

        public Quaternion rotation
        {
            get { return parent == null ? localRotation : parent.rotation * localRotation; }
            set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
        }

        Vector3 lossyScale { get { return parent == null ? localScale : Vector3.Scale(parent.lossyScale, localScale); } }

        public Vector3 position
        {
            get { return parent == null ? localPosition : parent.position + parent.rotation * Vector3.Scale(parent.lossyScale, localPosition); }
            set
            {
                if (parent == null) { localPosition = value; return; }
                Vector3 s = parent.lossyScale;
                Vector3 p = Quaternion.Inverse(parent.rotation) * (value - parent.position);
                localPosition = new Vector3(p.x / s.x, p.y / s.y, p.z / s.z);
            }
        }

        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
        public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }

        internal void CopyLocal(Transform source)
        {
            localPosition = source.localPosition;
            localRotation = source.localRotation;
            localScale = source.localScale;
        }
    }
}
