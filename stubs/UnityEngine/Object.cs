// Stand-in for the Unity engine (no Unity here; no rendering, no physics): the object model --
// Object, GameObject, Component, Behaviour, MonoBehaviour with its messages, Transform and
// RectTransform. The scene is a list of root GameObjects kept by Engine (Engine.cs).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    /// <summary>Base of everything that lives in the scene.</summary>
    public class Object
    {
        /// <summary>
        /// Destroys at once. A GameObject gets OnDisable (if it was active), then OnDestroy on each
        /// of its behaviours that had woken, children too, and leaves the scene. A component goes
        /// alone.
        /// </summary>
        public static void Destroy(Object obj)
        {
            // Unity delays destruction until after the current Update loop and will not destroy a
            // Transform. Here the object or component goes at once, and a Transform is removed
            // like any other component.
            if (obj is GameObject go && !go.destroyed) go.DestroyObject();
            else if (obj is Component c) c.gameObject.DestroyComponent(c);
        }
    }

    public class GameObject : Object
    {
        readonly List<Component> components = new List<Component>();
        bool _activeSelf = true;
        internal bool destroyed;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Engine.roots.Add(this);
        }

        public string name { get; set; }
        public Transform transform { get; private set; }
        public GameObject gameObject => this;
        public bool activeSelf => _activeSelf;

        public bool activeInHierarchy =>
            !destroyed && _activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (_activeSelf == value) return;
            bool was = activeInHierarchy;
            _activeSelf = value;
            if (was != activeInHierarchy) HierarchyActiveChanged(!was);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            if (typeof(Transform).IsAssignableFrom(type))
            {
                if (typeof(RectTransform).IsAssignableFrom(type)) UseRectTransform();
                return transform;
            }
            if (typeof(UIBehaviour).IsAssignableFrom(type) || typeof(Canvas).IsAssignableFrom(type)) UseRectTransform();

            var component = (Component)Activator.CreateInstance(type, true);
            component.gameObject = this;
            components.Add(component);
            SerializedFields.Fill(component);
            if (component is MonoBehaviour mb)
            {
                Engine.behaviours.Add(mb);
                if (activeInHierarchy) mb.SendEnable();
            }
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (var c in components)
                if (c is T found) return found;
            return default;
        }

        /// <summary>Components on this object and its descendants that are active in the hierarchy.</summary>
        public T[] GetComponentsInChildren<T>()
        {
            var found = new List<T>();
            CollectInChildren(found);
            return found.ToArray();
        }

        void CollectInChildren<T>(List<T> found)
        {
            if (!activeInHierarchy) return;
            foreach (var c in components)
                if (c is T t) found.Add(t);
            foreach (var child in transform.children)
                child.gameObject.CollectInChildren(found);
        }

        /// <summary>Swaps the Transform for a RectTransform, keeping parent, children, position and scale.</summary>
        void UseRectTransform()
        {
            var old = transform;
            if (old is RectTransform) return;
            var rt = new RectTransform
            {
                gameObject = this,
                parentTransform = old.parentTransform,
                children = old.children,
                localPosition = old.localPosition,
                localScale = old.localScale,
            };
            components[components.IndexOf(old)] = rt;
            transform = rt;
            if (rt.parentTransform != null)
            {
                var siblings = rt.parentTransform.children;
                siblings[siblings.IndexOf(old)] = rt;
            }
            foreach (var child in rt.children) child.parentTransform = rt;
        }

        /// <summary>Sends Awake/OnEnable (on) or OnDisable (off) down the hierarchy, parents first.</summary>
        internal void HierarchyActiveChanged(bool on)
        {
            foreach (var c in components.ToArray())
            {
                if (activeInHierarchy != on) return;
                if (c is MonoBehaviour mb)
                {
                    if (on) mb.SendEnable();
                    else mb.SendDisable();
                }
            }
            foreach (var child in transform.children.ToArray())
            {
                if (activeInHierarchy != on) return;
                if (child.gameObject.activeInHierarchy == on) child.gameObject.HierarchyActiveChanged(on);
            }
        }

        internal void DestroyComponent(Component c)
        {
            components.Remove(c);
            if (c is MonoBehaviour mb)
            {
                mb.SendDisable();
                mb.SendDestroyed();
            }
        }

        internal void DestroyObject()
        {
            bool wasActive = activeInHierarchy;
            destroyed = true;
            if (wasActive) HierarchyActiveChanged(false);
            SendDestroy();
            var parent = transform.parentTransform;
            if (parent != null) parent.children.Remove(transform);
            else Engine.roots.Remove(this);
        }

        void SendDestroy()
        {
            destroyed = true;
            foreach (var c in components.ToArray())
            {
                if (c is MonoBehaviour mb) mb.SendDestroyed();
            }
            foreach (var child in transform.children.ToArray())
                child.gameObject.SendDestroy();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T[] GetComponentsInChildren<T>() => gameObject.GetComponentsInChildren<T>();
    }

    public class Behaviour : Component
    {
    }

    /// <summary>
    /// Script base. Awake, OnEnable, Start, Update, OnDisable and OnDestroy are found by name on the
    /// class or its bases, at any access level.
    /// </summary>
    public class MonoBehaviour : Behaviour
    {
        static readonly Dictionary<(Type, string), MethodInfo> methodCache = new Dictionary<(Type, string), MethodInfo>();

        internal bool awoken;      // Awake sent
        internal bool enableSent;  // OnEnable sent and OnDisable not yet
        internal bool started;     // Start sent

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (!gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + gameObject.name + "' is inactive!");
                return null;
            }
            return Engine.RunCoroutine(routine, this);
        }

        /// <summary>Calls the named parameterless method (any access level) after the given game time.</summary>
        public void Invoke(string methodName, float time) => Engine.AddInvoke(this, FindMethod(GetType(), methodName), time);

        public static void print(object message) => Debug.Log(message);

        internal void SendEnable()
        {
            if (!awoken)
            {
                awoken = true;
                SendMessageByName("Awake");
            }
            if (!enableSent && gameObject.activeInHierarchy)
            {
                enableSent = true;
                SendMessageByName("OnEnable");
            }
        }

        internal void SendDisable()
        {
            if (!enableSent) return;
            enableSent = false;
            Engine.StopCoroutinesOf(this);
            SendMessageByName("OnDisable");
        }

        internal void SendDestroyed()
        {
            if (awoken) SendMessageByName("OnDestroy");
            Engine.Forget(this);
        }

        internal void SendStart()
        {
            started = true;
            if (SendMessageByName("Start") is IEnumerator routine) Engine.RunCoroutine(routine, this);
        }

        /// <summary>Calls the message if the class has it.</summary>
        internal object SendMessageByName(string message)
        {
            return FindMethod(GetType(), message)?.Invoke(this, null);
        }

        /// <summary>The named parameterless method on the class or its bases, looked up once per class.</summary>
        internal static MethodInfo FindMethod(Type type, string methodName)
        {
            if (methodCache.TryGetValue((type, methodName), out var found)) return found;
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic
                                       | BindingFlags.DeclaredOnly;
            for (var t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                found = t.GetMethod(methodName, flags, null, Type.EmptyTypes, null);
            return methodCache[(type, methodName)] = found;
        }
    }

    public class Transform : Component
    {
        internal Transform parentTransform;
        internal List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get; set; }
        public Vector3 localScale { get; set; } = Vector3.one;

        public Transform parent => parentTransform;
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];

        /// <summary>
        /// Moves this object under parent (null: a scene root). With worldPositionStays the local
        /// position and scale change so the object keeps its place in the world.
        /// </summary>
        public void SetParent(Transform parent, bool worldPositionStays)
        {
            if (parent == parentTransform) return;
            var go = gameObject;
            bool wasActive = go.activeInHierarchy;
            var worldPosition = WorldPosition;
            var worldScale = WorldScale;

            if (parentTransform != null) parentTransform.children.Remove(this);
            else Engine.roots.Remove(go);
            parentTransform = parent;
            if (parent != null) parent.children.Add(this);
            else Engine.roots.Add(go);

            if (worldPositionStays)
            {
                var parentPosition = parent != null ? parent.WorldPosition : Vector3.zero;
                var parentScale = parent != null ? parent.WorldScale : Vector3.one;
                localPosition = Divide(worldPosition - parentPosition, parentScale);
                localScale = Divide(worldScale, parentScale);
            }

            bool nowActive = go.activeInHierarchy;
            if (wasActive != nowActive) go.HierarchyActiveChanged(nowActive);
        }

        /// <summary>
        /// Unity's world position also applies each parent's rotation. With no rotation here, it is
        /// only the parent's world position plus the parent's world scale times the local position.
        /// </summary>
        Vector3 WorldPosition =>
            parentTransform == null ? localPosition : parentTransform.WorldPosition + Multiply(parentTransform.WorldScale, localPosition);

        Vector3 WorldScale =>
            parentTransform == null ? localScale : Multiply(parentTransform.WorldScale, localScale);

        static Vector3 Multiply(Vector3 a, Vector3 b) => new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);

        static Vector3 Divide(Vector3 a, Vector3 b) =>
            new Vector3(b.x != 0 ? a.x / b.x : 0, b.y != 0 ? a.y / b.y : 0, b.z != 0 ? a.z / b.z : 0);
    }

    /// <summary>Transform of a UI object: a size (sizeDelta) placed around a pivot.</summary>
    public class RectTransform : Transform
    {
        /// <summary>
        /// Here rect comes from sizeDelta and pivot alone. In Unity, rect also grows by the anchor
        /// spread times the parent's size, so it equals sizeDelta only when anchorMin equals
        /// anchorMax.
        /// </summary>
        public Vector2 sizeDelta { get; set; }
        public Vector2 pivot { get; set; } = new Vector2(0.5f, 0.5f);

        /// <summary>The rectangle in local space: sizeDelta wide and high, its pivot at the origin.</summary>
        public Rect rect => new Rect(-pivot.x * sizeDelta.x, -pivot.y * sizeDelta.y, sizeDelta.x, sizeDelta.y);
    }

    /// <summary>Fills serialized fields the way Unity's deserializer leaves a freshly added component.</summary>
    static class SerializedFields
    {
        internal static void Fill(object target)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic
                                       | BindingFlags.DeclaredOnly;
            for (var t = target.GetType(); t != typeof(object); t = t.BaseType)
            {
                foreach (var field in t.GetFields(flags))
                {
                    // Unity serializes neither readonly fields nor public fields marked
                    // [NonSerialized]. This check passes both, so they get filled here too.
                    if (!field.IsPublic && !field.IsDefined(typeof(SerializeField), false)) continue;
                    if (field.FieldType.IsValueType || field.GetValue(target) != null) continue;
                    var value = NewEmpty(field.FieldType);
                    if (value != null) field.SetValue(target, value);
                }
            }
        }

        static object NewEmpty(Type type)
        {
            if (type == typeof(string)) return "";
            if (type.IsArray) return type.GetArrayRank() == 1 ? Array.CreateInstance(type.GetElementType(), 0) : null;
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)
                || typeof(Events.UnityEventBase).IsAssignableFrom(type))
                return Activator.CreateInstance(type);
            if (type.IsClass && type.IsDefined(typeof(SerializableAttribute), false) && !typeof(Object).IsAssignableFrom(type))
            {
                var value = Activator.CreateInstance(type, true);
                // Unity stops filling nested serializable classes at a depth of 10. This recursion
                // has no depth limit.
                Fill(value);
                return value;
            }
            return null;
        }
    }
}
