// Stand-in for the Unity engine, not Unity's code: Object, GameObject, Component, Behaviour,
// MonoBehaviour, ScriptableObject and Transform, with only what the game's scripts and the console
// host call. One scene of plain objects; EngineLoop runs its frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string objectName;
        internal bool destroyed;

        public virtual string name
        {
            get { return objectName; }
            set { objectName = value; }
        }

        // As in Unity, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = (object)a == null || a.destroyed;
            bool bNull = (object)b == null || b.destroyed;
            if (aNull || bNull)
            {
                return aNull && bNull;
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return (other == null || other is Object) && this == (Object)other;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// A GameObject comes back with copies of its components and children, named
        /// "name(Clone)", in the scene; references inside the copied hierarchy point at the copies.
        /// Any other object comes back as a field-by-field copy. Lists and arrays are copied.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            Object copy;
            if (original is GameObject gameObject)
            {
                GameObject clone = gameObject.CloneTree(map);
                clone.name = gameObject.name + "(Clone)";
                World.roots.Add(clone);
                copy = clone;
            }
            else
            {
                copy = original.CopyOf();
                map[original] = copy;
            }
            foreach (KeyValuePair<Object, Object> pair in map)
            {
                if (!(pair.Key is GameObject) && !(pair.Key is Transform))
                {
                    CopyFields(pair.Key, pair.Value, map);
                }
            }
            return (T)copy;
        }

        /// <summary>Only the identity rotation exists here, so the rotation is not applied.</summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = Instantiate(original);
            copy.transform.position = position;
            return copy;
        }

        /// <summary>Takes the object out of the scene at once; from then on it equals null.</summary>
        public static void Destroy(Object obj)
        {
            if (obj == null)
            {
                return;
            }
            if (obj is GameObject gameObject)
            {
                gameObject.DestroyTree();
            }
            else if (obj is Component component)
            {
                component.gameObject.components.Remove(component);
                component.destroyed = true;
            }
            else
            {
                obj.destroyed = true;
            }
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject gameObject = target as GameObject ?? (target as Component)?.gameObject;
            if (gameObject != null)
            {
                World.kept.Add(gameObject);
            }
        }

        /// <summary>The active objects of the scene (or their components of type T), in hierarchy order.</summary>
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            var found = new List<T>();
            foreach (GameObject gameObject in World.ActiveObjects())
            {
                if (gameObject is T self)
                {
                    found.Add(self);
                }
                foreach (Component component in gameObject.components)
                {
                    if (component is T match)
                    {
                        found.Add(match);
                    }
                }
            }
            return found.ToArray();
        }

        internal Object CopyOf()
        {
            Object copy = (Object)MemberwiseClone();
            copy.destroyed = false;
            return copy;
        }

        static void CopyFields(Object from, Object to, Dictionary<Object, Object> map)
        {
            // Unlike Unity, which copies only serialized fields when instantiating, this copies
            // every reference field of the component's own classes.
            for (Type type = to.GetType(); type != typeof(Component) && type != typeof(Object); type = type.BaseType)
            {
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!field.FieldType.IsValueType)
                    {
                        field.SetValue(to, MapValue(field.GetValue(from), map));
                    }
                }
            }
        }

        static object MapValue(object value, Dictionary<Object, Object> map)
        {
            if (value is Object reference)
            {
                return map.TryGetValue(reference, out Object copy) ? copy : value;
            }
            if (value is Array array)
            {
                Array copy = (Array)array.Clone();
                for (int i = 0; i < copy.Length; i++)
                {
                    copy.SetValue(MapValue(copy.GetValue(i), map), i);
                }
                return copy;
            }
            if (value is IList list)
            {
                IList copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list)
                {
                    copy.Add(MapValue(item, map));
                }
                return copy;
            }
            if (value is IDictionary dictionary)
            {
                IDictionary copy = (IDictionary)Activator.CreateInstance(value.GetType());
                foreach (DictionaryEntry entry in dictionary)
                {
                    copy[entry.Key] = entry.Value;
                }
                return copy;
            }
            return value;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name) : this(name, true)
        {
        }

        GameObject(string name, bool inScene)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            if (inScene)
            {
                World.roots.Add(this);
            }
        }

        /// <summary>
        /// Stand-in only: a prefab, an object kept as an asset outside the scene; Instantiate puts a
        /// copy of it into the scene.
        /// </summary>
        public static GameObject CreatePrefab(string name)
        {
            return new GameObject(name, false);
        }

        public Transform transform { get; }

        public GameObject gameObject
        {
            get { return this; }
        }

        public bool activeSelf { get; private set; } = true;

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            // Only the flag changes in this stub; Unity would also call OnEnable or OnDisable on
            // the object's scripts.
            activeSelf = value;
        }

        public T GetComponent<T>()
        {
            foreach (Component component in components)
            {
                if (component is T found)
                {
                    return found;
                }
            }
            return default(T);
        }

        public T[] GetComponents<T>()
        {
            var found = new List<T>();
            foreach (Component component in components)
            {
                if (component is T match)
                {
                    found.Add(match);
                }
            }
            return found.ToArray();
        }

        /// <summary>
        /// No Awake or OnEnable runs here, unlike Unity, which calls them on AddComponent for an
        /// active object.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        /// <summary>Components of this object and of its active descendants, in hierarchy order.</summary>
        public T[] GetComponentsInChildren<T>()
        {
            var found = new List<T>();
            CollectComponents(found);
            return found.ToArray();
        }

        void CollectComponents<T>(List<T> found)
        {
            found.AddRange(GetComponents<T>());
            foreach (Transform child in transform.children)
            {
                if (child.gameObject.activeSelf)
                {
                    child.gameObject.CollectComponents(found);
                }
            }
        }

        /// <summary>An active object by its name, or by a path "A/B/C" through the hierarchy.</summary>
        public static GameObject Find(string name)
        {
            string[] path = name.Split('/');
            foreach (GameObject gameObject in World.ActiveObjects())
            {
                if (gameObject.HasPath(path))
                {
                    return gameObject;
                }
            }
            return null;
        }

        bool HasPath(string[] path)
        {
            Transform step = transform;
            for (int i = path.Length - 1; i >= 0; i--, step = step.parent)
            {
                if (step == null || step.gameObject.name != path[i])
                {
                    return false;
                }
            }
            return true;
        }

        internal GameObject CloneTree(Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(name, false);
            copy.activeSelf = activeSelf;
            copy.transform.position = transform.position;
            copy.transform.facing = transform.facing;
            map[this] = copy;
            map[transform] = copy.transform;
            foreach (Component component in components)
            {
                if (!(component is Transform))
                {
                    Component clone = (Component)component.CopyOf();
                    clone.gameObject = copy;
                    if (clone is MonoBehaviour behaviour)
                    {
                        behaviour.started = false;
                    }
                    copy.components.Add(clone);
                    map[component] = clone;
                }
            }
            foreach (Transform child in transform.children)
            {
                child.gameObject.CloneTree(map).transform.SetParent(copy.transform);
            }
            return copy;
        }

        internal void DestroyTree()
        {
            if (transform.parent != null)
            {
                transform.parent.children.Remove(transform);
            }
            World.roots.Remove(this);
            World.kept.Remove(this);
            MarkDestroyed();
        }

        void MarkDestroyed()
        {
            destroyed = true;
            foreach (Component component in components)
            {
                component.destroyed = true;
            }
            foreach (Transform child in transform.children)
            {
                child.gameObject.MarkDestroyed();
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        /// <summary>The engine's own work for this component in each frame (physics, navigation, animation).</summary>
        internal virtual void Step(float deltaTime)
        {
        }
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;

        public bool isActiveAndEnabled
        {
            get { return enabled && gameObject.activeInHierarchy; }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        /// <summary>Runs the routine at once up to its first yield; EngineLoop resumes it.</summary>
        public void StartCoroutine(IEnumerator routine)
        {
            EngineLoop.StartCoroutine(this, routine);
        }

        public void StopCoroutine(IEnumerator routine)
        {
            EngineLoop.StopCoroutine(routine);
        }

        public void StopAllCoroutines()
        {
            EngineLoop.StopAllCoroutines(this);
        }
    }

    public class ScriptableObject : Object
    {
        /// <summary>
        /// Only the constructor runs in this stub; Unity's CreateInstance also calls Awake and
        /// OnEnable.
        /// </summary>
        public static T CreateInstance<T>() where T : ScriptableObject, new()
        {
            return new T();
        }
    }

    /// <summary>
    /// Positions are world positions: moving a parent does not move its children. The facing is a
    /// direction with the world's up kept as up.
    /// </summary>
    public sealed class Transform : Component
    {
        static readonly Vector3 up = new Vector3(0, 1, 0);
        internal readonly List<Transform> children = new List<Transform>();
        internal Vector3 facing = new Vector3(0, 0, 1);

        public Vector3 position { get; set; }

        public Transform parent { get; private set; }

        public Vector3 forward
        {
            get { return facing; }
        }

        public Vector3 right
        {
            get { return Vector3.Cross(up, facing).normalized; }
        }

        public void SetParent(Transform newParent)
        {
            if (parent != null)
            {
                parent.children.Remove(this);
            }
            World.roots.Remove(gameObject);
            parent = newParent;
            if (newParent != null)
            {
                newParent.children.Add(this);
            }
            else
            {
                World.roots.Add(gameObject);
            }
        }

        public Vector3 TransformDirection(Vector3 direction)
        {
            Vector3 side = right;
            return side * direction.x + Vector3.Cross(facing, side) * direction.y + facing * direction.z;
        }

        public void LookAt(Transform target)
        {
            Vector3 toward = target.position - position;
            if (toward.magnitude > 0)
            {
                facing = toward.normalized;
            }
        }

        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            Vector3 unit = axis.normalized;
            position = point + Rotate(position - point, unit, angle);
            facing = Rotate(facing, unit, angle);
        }

        static Vector3 Rotate(Vector3 vector, Vector3 unitAxis, float degrees)
        {
            double radians = degrees * Math.PI / 180;
            float cos = (float)Math.Cos(radians);
            float sin = (float)Math.Sin(radians);
            return vector * cos + Vector3.Cross(unitAxis, vector) * sin + unitAxis * (Vector3.Dot(unitAxis, vector) * (1 - cos));
        }
    }

    /// <summary>The scene: its root objects, and those kept through a scene load.</summary>
    static class World
    {
        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly HashSet<GameObject> kept = new HashSet<GameObject>(ReferenceEqualityComparer.Instance);

        internal static List<GameObject> ActiveObjects()
        {
            var list = new List<GameObject>();
            foreach (GameObject root in roots)
            {
                AddActive(root, list);
            }
            return list;
        }

        static void AddActive(GameObject gameObject, List<GameObject> list)
        {
            if (!gameObject.activeSelf)
            {
                return;
            }
            list.Add(gameObject);
            foreach (Transform child in gameObject.transform.children)
            {
                AddActive(child.gameObject, list);
            }
        }

        /// <summary>Destroys every root object but those kept by DontDestroyOnLoad.</summary>
        internal static void Unload()
        {
            foreach (GameObject root in roots.ToArray())
            {
                if (!kept.Contains(root))
                {
                    Object.Destroy(root);
                }
            }
        }
    }
}
