// Stand-in for Unity's engine (UnityEngine.dll): the object model (Object, GameObject, Component,
// Transform, Behaviour, MonoBehaviour), with the hierarchy, active state, messages and cloning the game relies on.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public enum HideFlags { None = 0, HideInHierarchy = 1, HideInInspector = 2, DontSave = 4, NotEditable = 8, HideAndDontSave = 13 }

    public class UnityException : Exception
    {
        public UnityException() { }
        public UnityException(string message) : base(message) { }
        public UnityException(string message, Exception innerException) : base(message, innerException) { }
    }

    // Unity's RequireComponent: AddComponent adds the required component first when the object has none.
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public Type m_Type0;

        public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
    }

    public class Object
    {
        static int nextId = 1;
        readonly int instanceId = nextId++;
        string objectName = "";
        internal bool destroyed;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        public HideFlags hideFlags { get; set; }

        public int GetInstanceID() { return instanceId; }

        public override string ToString() { return name + " (" + GetType().FullName + ")"; }

        public override bool Equals(object other) { return this == (other as Object); }

        public override int GetHashCode() { return instanceId; }

        static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }

        public static bool operator ==(Object a, Object b)
        {
            bool an = IsNull(a), bn = IsNull(b);
            if (an || bn) return an && bn;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public static implicit operator bool(Object o) { return !IsNull(o); }

        public static Object Instantiate(Object original)
        {
            return Cloner.Clone(original, null, null);
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            return Cloner.Clone(original, position, rotation);
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)Cloner.Clone(original, null, null);
        }

        public static void Destroy(Object obj) { Engine.Destroy(obj, 0f); }

        public static void Destroy(Object obj, float t) { Engine.Destroy(obj, t); }

        public static void DestroyImmediate(Object obj) { Engine.DestroyNow(obj); }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if (go != null) go.transform.root.gameObject.keepOnLoad = true;
        }

        public static Object FindObjectOfType(Type type)
        {
            return FindObjectsOfType(type).FirstOrDefault();
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return (T)FindObjectOfType(typeof(T));
        }

        public static Object[] FindObjectsOfType(Type type)
        {
            var found = new List<Object>();
            foreach (GameObject go in Engine.Objects)
            {
                if (!go.activeInHierarchy) continue;
                if (type.IsInstanceOfType(go)) found.Add(go);
                foreach (Component c in go.components)
                    if (type.IsInstanceOfType(c) && !c.destroyed) found.Add(c);
            }
            return found.ToArray();
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool keepOnLoad;
        bool selfActive = true;
        Transform ownTransform;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name) : this(name, true) { }

        public GameObject(string name, params Type[] components) : this(name, true)
        {
            foreach (Type t in components) AddComponent(t);
        }

        internal GameObject(string name, bool register)
        {
            this.name = name;
            ownTransform = new Transform();
            ownTransform.owner = this;
            components.Add(ownTransform);
            if (register) Engine.Register(this);
        }

        public Transform transform { get { return ownTransform; } }

        public GameObject gameObject { get { return this; } }

        public string tag { get; set; } = "Untagged";

        public int layer { get; set; }

        public bool activeSelf { get { return selfActive; } }

        public bool activeInHierarchy
        {
            get
            {
                for (Transform t = ownTransform; t != null; t = t.parent)
                    if (!t.gameObject.selfActive) return false;
                return true;
            }
        }

        public bool active { get { return activeInHierarchy; } set { SetActive(value); } }

        public void SetActive(bool value)
        {
            if (selfActive == value) return;
            var before = Subtree().Select(g => g.activeInHierarchy).ToList();
            selfActive = value;
            Engine.ActiveChanged(Subtree().ToList(), before);
        }

        public void SetActiveRecursively(bool state)
        {
            var all = Subtree().ToList();
            var before = all.Select(g => g.activeInHierarchy).ToList();
            foreach (GameObject g in all) g.selfActive = state;
            Engine.ActiveChanged(all, before);
        }

        internal IEnumerable<GameObject> Subtree()
        {
            yield return this;
            foreach (Transform child in ownTransform.children.ToList())
                foreach (GameObject g in child.gameObject.Subtree())
                    yield return g;
        }

        internal void SetActiveSilently(bool value) { selfActive = value; }

        public bool CompareTag(string tag) { return this.tag == tag; }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        // A component of an asset (a prefab or placeholder not in the scene): no messages.
        internal Component AddComponentSilently(Type componentType)
        {
            var c = (Component)Activator.CreateInstance(componentType, true);
            c.owner = this;
            components.Add(c);
            return c;
        }

        public Component AddComponent(Type componentType)
        {
            foreach (RequireComponent required in componentType.GetCustomAttributes(typeof(RequireComponent), true))
                if (GetComponent(required.m_Type0) == null) AddComponent(required.m_Type0);
            var c = (Component)Activator.CreateInstance(componentType, true);
            c.owner = this;
            components.Add(c);
            Engine.ComponentAdded(c);
            return c;
        }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }

        public Component GetComponent(Type type)
        {
            return components.FirstOrDefault(c => type.IsInstanceOfType(c) && !c.destroyed);
        }

        public Component GetComponent(string type)
        {
            return components.FirstOrDefault(c => c.GetType().Name == type && !c.destroyed);
        }

        public T[] GetComponents<T>() { return components.Where(c => c is T && !c.destroyed).Cast<T>().ToArray(); }

        public T GetComponentInChildren<T>() { return GetComponentsInChildren<T>(false).FirstOrDefault(); }

        public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            return Subtree().Where(g => includeInactive || g.activeInHierarchy)
                .SelectMany(g => g.components).Where(c => c is T && !c.destroyed).Cast<T>().ToArray();
        }

        public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }

        public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }

        public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }

        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            bool received = false;
            foreach (Component c in components.ToList())
                if (c is MonoBehaviour mb && !c.destroyed) received |= Messages.Invoke(mb, methodName, value, true);
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        public void BroadcastMessage(string methodName) { BroadcastMessage(methodName, null, SendMessageOptions.RequireReceiver); }

        public void BroadcastMessage(string methodName, object parameter) { BroadcastMessage(methodName, parameter, SendMessageOptions.RequireReceiver); }

        public void BroadcastMessage(string methodName, object parameter, SendMessageOptions options)
        {
            bool received = false;
            foreach (GameObject g in Subtree().Where(g => g.activeInHierarchy).ToList())
                foreach (Component c in g.components.ToList())
                    if (c is MonoBehaviour mb && !c.destroyed) received |= Messages.Invoke(mb, methodName, parameter, true);
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("BroadcastMessage " + methodName + " has no receiver!");
        }

        public static GameObject Find(string name)
        {
            if (name.Contains('/'))
            {
                string[] parts = name.TrimStart('/').Split('/');
                GameObject root = Engine.Objects.FirstOrDefault(g => g.transform.parent == null && g.name == parts[0] && g.activeInHierarchy);
                Transform t = root == null ? null : root.transform.Find(string.Join("/", parts.Skip(1)));
                if (parts.Length == 1) return root;
                return t != null && t.gameObject.activeInHierarchy ? t.gameObject : null;
            }
            return Engine.Objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return Engine.Objects.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);
        }

        public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Engine.Objects.Where(g => g.tag == tag && g.activeInHierarchy).ToArray();
        }

        public Renderer renderer { get { return GetComponent<Renderer>(); } }

        public Camera camera { get { return GetComponent<Camera>(); } }

        public Collider2D collider2D { get { return GetComponent<Collider2D>(); } }

        public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }
    }

    public class Component : Object
    {
        internal GameObject owner;

        public GameObject gameObject { get { return owner; } }

        public Transform transform { get { return owner.transform; } }

        public override string name { get { return owner.name; } set { owner.name = value; } }

        public string tag { get { return owner.tag; } set { owner.tag = value; } }

        public bool CompareTag(string tag) { return owner.tag == tag; }

        public T GetComponent<T>() { return owner.GetComponent<T>(); }

        public Component GetComponent(Type type) { return owner.GetComponent(type); }

        public Component GetComponent(string type) { return owner.GetComponent(type); }

        public T[] GetComponents<T>() { return owner.GetComponents<T>(); }

        public T GetComponentInChildren<T>() { return owner.GetComponentInChildren<T>(); }

        public T[] GetComponentsInChildren<T>() { return owner.GetComponentsInChildren<T>(false); }

        public T[] GetComponentsInChildren<T>(bool includeInactive) { return owner.GetComponentsInChildren<T>(includeInactive); }

        public void SendMessage(string methodName) { owner.SendMessage(methodName); }

        public void SendMessage(string methodName, object value) { owner.SendMessage(methodName, value); }

        public void SendMessage(string methodName, SendMessageOptions options) { owner.SendMessage(methodName, options); }

        public void SendMessage(string methodName, object value, SendMessageOptions options) { owner.SendMessage(methodName, value, options); }

        public void BroadcastMessage(string methodName) { owner.BroadcastMessage(methodName); }

        public void BroadcastMessage(string methodName, object parameter) { owner.BroadcastMessage(methodName, parameter); }

        public void BroadcastMessage(string methodName, object parameter, SendMessageOptions options) { owner.BroadcastMessage(methodName, parameter, options); }

        public Renderer renderer { get { return owner.GetComponent<Renderer>(); } }

        public Camera camera { get { return owner.GetComponent<Camera>(); } }

        public Collider2D collider2D { get { return owner.GetComponent<Collider2D>(); } }

        public ParticleSystem particleSystem { get { return owner.GetComponent<ParticleSystem>(); } }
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

        public bool isActiveAndEnabled { get { return isEnabled && owner.activeInHierarchy; } }
    }

    public class Transform : Component, IEnumerable
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;

        public Vector3 localPosition { get; set; }

        public Quaternion localRotation { get; set; } = Quaternion.identity;

        public Vector3 localScale { get; set; } = Vector3.one;

        public Transform parent
        {
            get { return parentTransform; }
            set { SetParent(value, true); }
        }

        public void SetParent(Transform value) { SetParent(value, true); }

        public void SetParent(Transform value, bool worldPositionStays)
        {
            if (parentTransform == value) return;
            Vector3 pos = position;
            Quaternion rot = rotation;
            Vector3 scale = lossyScale;
            var subtree = gameObject.Subtree().ToList();
            var before = subtree.Select(g => g.activeInHierarchy).ToList();
            if (parentTransform != null) parentTransform.children.Remove(this);
            parentTransform = value;
            if (value != null) value.children.Add(this);
            if (worldPositionStays)
            {
                position = pos;
                rotation = rot;
                Vector3 ps = value == null ? Vector3.one : value.lossyScale;
                localScale = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
            }
            Engine.ActiveChanged(subtree, before);
        }

        internal void AttachSilently(Transform value)
        {
            parentTransform = value;
            value.children.Add(this);
        }

        static float Div(float a, float b) { return b == 0f ? a : a / b; }

        public Transform root
        {
            get
            {
                Transform t = this;
                while (t.parentTransform != null) t = t.parentTransform;
                return t;
            }
        }

        public int childCount { get { return children.Count; } }

        public Transform GetChild(int index) { return children[index]; }

        public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }

        public Transform Find(string name)
        {
            Transform current = this;
            foreach (string part in name.Split('/'))
            {
                current = current.children.FirstOrDefault(c => c.gameObject.name == part);
                if (current == null) return null;
            }
            return current;
        }

        public Transform FindChild(string name) { return Find(name); }

        public Vector3 lossyScale
        {
            get
            {
                Vector3 s = localScale;
                for (Transform p = parentTransform; p != null; p = p.parentTransform)
                    s = new Vector3(s.x * p.localScale.x, s.y * p.localScale.y, s.z * p.localScale.z);
                return s;
            }
        }

        public Vector3 position
        {
            get { return parentTransform == null ? localPosition : parentTransform.TransformPoint(localPosition); }
            set { localPosition = parentTransform == null ? value : parentTransform.InverseTransformPoint(value); }
        }

        public Quaternion rotation
        {
            get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
            set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
        }

        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }

        public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }

        public Vector3 TransformPoint(Vector3 p)
        {
            Vector3 s = localScale;
            Vector3 local = localRotation * new Vector3(p.x * s.x, p.y * s.y, p.z * s.z) + localPosition;
            return parentTransform == null ? local : parentTransform.TransformPoint(local);
        }

        public Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 local = parentTransform == null ? p : parentTransform.InverseTransformPoint(p);
            Vector3 v = Quaternion.Inverse(localRotation) * (local - localPosition);
            Vector3 s = localScale;
            return new Vector3(Div(v.x, s.x), Div(v.y, s.y), Div(v.z, s.z));
        }

        public Vector3 right { get { return rotation * Vector3.right; } }

        public Vector3 up { get { return rotation * Vector3.up; } }

        public Vector3 forward { get { return rotation * Vector3.forward; } }

        public void Translate(Vector3 translation) { localPosition = localPosition + translation; }

        public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z)); }

        public void Rotate(Vector3 eulerAngles) { localRotation = localRotation * Quaternion.Euler(eulerAngles); }

        public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z)); }

        public void Rotate(Vector3 axis, float angle) { localRotation = localRotation * Quaternion.AngleAxis(angle, axis); }

        public void LookAt(Vector3 worldPosition) { }

        public bool IsChildOf(Transform parent)
        {
            for (Transform t = this; t != null; t = t.parentTransform)
                if (t == parent) return true;
            return false;
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started, startRequested;

        public bool useGUILayout { get; set; } = true;

        public static void print(object message) { Debug.Log(message); }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return Engine.StartCoroutine(this, routine, null);
        }

        public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }

        public Coroutine StartCoroutine(string methodName, object value)
        {
            MethodInfo m = Messages.Find(GetType(), methodName);
            if (m == null)
            {
                Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
                return null;
            }
            object result = m.Invoke(this, m.GetParameters().Length == 1 ? new[] { value } : null);
            return result is IEnumerator e ? Engine.StartCoroutine(this, e, methodName) : null;
        }

        public void StopCoroutine(string methodName) { Engine.StopCoroutines(this, c => c.methodName == methodName); }

        public void StopCoroutine(IEnumerator routine) { Engine.StopCoroutines(this, c => c.root == routine); }

        public void StopCoroutine(Coroutine routine) { Engine.StopCoroutines(this, c => c == routine); }

        public void StopAllCoroutines() { Engine.StopCoroutines(this, c => true); }

        public void Invoke(string methodName, float time) { Engine.Invoke(this, methodName, time, -1f); }

        public void InvokeRepeating(string methodName, float time, float repeatRate) { Engine.Invoke(this, methodName, time, repeatRate); }

        public void CancelInvoke() { Engine.CancelInvoke(this, null); }

        public void CancelInvoke(string methodName) { Engine.CancelInvoke(this, methodName); }

        public bool IsInvoking(string methodName) { return Engine.IsInvoking(this, methodName); }
    }

    // Finds and calls engine messages (Awake, Start, Update, ... and SendMessage targets) by name, at any access level.
    internal static class Messages
    {
        static readonly Dictionary<(Type, string), MethodInfo> cache = new Dictionary<(Type, string), MethodInfo>();

        public static MethodInfo Find(Type type, string name)
        {
            lock (cache)
            {
                if (cache.TryGetValue((type, name), out MethodInfo found)) return found;
                for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .Where(m => m.Name == name && m.GetParameters().Length <= 1 && !m.IsGenericMethodDefinition)
                        .OrderBy(m => m.GetParameters().Length).FirstOrDefault();
                    if (found != null) break;
                }
                cache[(type, name)] = found;
                return found;
            }
        }

        // Calls the message; an IEnumerator result runs as a coroutine (as Unity does for Start and SendMessage targets).
        public static bool Invoke(MonoBehaviour target, string name, object arg, bool withArg)
        {
            MethodInfo m = Find(target.GetType(), name);
            if (m == null) return false;
            ParameterInfo[] ps = m.GetParameters();
            object[] args = null;
            if (ps.Length == 1)
            {
                object value = withArg ? arg : null;
                if (value != null && !ps[0].ParameterType.IsInstanceOfType(value))
                    value = Convert.ChangeType(value, ps[0].ParameterType);
                if (value == null && ps[0].ParameterType.IsValueType) value = Activator.CreateInstance(ps[0].ParameterType);
                args = new[] { value };
            }
            object result;
            try
            {
                result = m.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
                return true;
            }
            if (result is IEnumerator routine) Engine.StartCoroutine(target, routine, null);
            return true;
        }
    }

    // Instantiate: clones a GameObject with its children and components; references into the original
    // hierarchy are remapped into the clone.
    internal static class Cloner
    {
        public static Object Clone(Object original, Vector3? position, Quaternion? rotation)
        {
            if (original is Component comp)
                return ((GameObject)Clone(comp.gameObject, position, rotation)).components[comp.gameObject.components.IndexOf(comp)];
            if (!(original is GameObject source))
            {
                var copy = (Object)MemberwiseCopy(original);
                return copy;
            }
            var map = new Dictionary<Object, Object>();
            GameObject clone = CopyTree(source, null, map);
            clone.name = source.name + "(Clone)";
            foreach (Object o in map.Values.Where(v => v is Component && !(v is Transform)).ToList())
                Remap(o, map);
            if (position.HasValue) clone.transform.position = position.Value;
            if (rotation.HasValue) clone.transform.rotation = rotation.Value;
            var all = clone.Subtree().ToList();
            foreach (GameObject g in all) Engine.Register(g);
            foreach (GameObject g in all)
                foreach (Component c in g.components.ToList())
                    Engine.ComponentAdded(c);
            return clone;
        }

        static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name, false);
            copy.tag = source.tag;
            copy.layer = source.layer;
            copy.SetActiveSilently(source.activeSelf);
            map[source] = copy;
            Transform t = copy.transform;
            map[source.transform] = t;
            t.localPosition = source.transform.localPosition;
            t.localRotation = source.transform.localRotation;
            t.localScale = source.transform.localScale;
            if (parent != null) t.AttachSilently(parent);
            foreach (Component c in source.components)
            {
                if (c is Transform || c.destroyed) continue;
                var cc = (Component)MemberwiseCopy(c);
                cc.owner = copy;
                if (cc is MonoBehaviour mb) { mb.awoken = false; mb.started = false; mb.startRequested = false; }
                copy.components.Add(cc);
                map[c] = cc;
            }
            foreach (Transform child in source.transform.children)
                CopyTree(child.gameObject, t, map);
            return copy;
        }

        static readonly MethodInfo memberwise = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);

        static object MemberwiseCopy(object o) { return memberwise.Invoke(o, null); }

        static void Remap(Object target, Dictionary<Object, Object> map)
        {
            for (Type t = target.GetType(); t != null && t != typeof(Component); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly && f.DeclaringType.Assembly == typeof(Object).Assembly) continue;
                    object value = f.GetValue(target);
                    if (value is Object uo && map.TryGetValue(uo, out Object mapped))
                        f.SetValue(target, mapped);
                    else if (value is Array arr)
                    {
                        var copy = (Array)arr.Clone();
                        for (int i = 0; i < copy.Length; i++)
                            if (copy.GetValue(i) is Object e && map.TryGetValue(e, out Object m)) copy.SetValue(m, i);
                        f.SetValue(target, copy);
                    }
                    else if (value is IList list && value.GetType().IsGenericType && value.GetType().GetGenericTypeDefinition() == typeof(List<>))
                    {
                        var copy = (IList)Activator.CreateInstance(value.GetType());
                        foreach (object e in list) copy.Add(e is Object eo && map.TryGetValue(eo, out Object m) ? m : e);
                        f.SetValue(target, copy);
                    }
                }
            }
        }
    }
}
