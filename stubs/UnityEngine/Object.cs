// Stand-in for the Unity engine (UnityEngine.dll), not Unity's code: objects, components and
// transforms as the game's scripts use them. Player.cs is the host side that runs them.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        public static implicit operator bool(Object exists)
        {
            // An object passed to Destroy stays true here. In Unity a destroyed object converts to
            // false.
            return exists != null;
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            GameObject source = original as GameObject ?? (original as Component).gameObject;
            var map = new Dictionary<object, object>();
            Player.building++;
            GameObject copy = CopyTree(source, map);
            copy.name = source.name + "(Clone)";
            foreach (var pair in map)
                if (pair.Key is Component from && !(from is Transform))
                    CopyFields(from, (Component)pair.Value, map);
            Player.building--;
            Player.AwakePending();
            return (T)map[original];
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            T copy = Instantiate(original);
            (copy as GameObject ?? (copy as Component).gameObject).transform.position = position;
            return copy;
        }

        static GameObject CopyTree(GameObject source, Dictionary<object, object> map)
        {
            var copy = new GameObject(source.name, source.components.ConvertAll(c => c.GetType()).ToArray());
            copy.activeSelf = source.activeSelf;
            map[source] = copy;
            for (int i = 0; i < source.components.Count; i++)
                map[source.components[i]] = copy.components[i];
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localScale = source.transform.localScale;
            copy.transform.localEulerAngles = source.transform.localEulerAngles;
            foreach (Transform child in source.transform)
                CopyTree(child.gameObject, map).transform.SetParent(copy.transform, false);
            return copy;
        }

        // Every field below Component, with references into the copied tree pointed at the copy.
        static void CopyFields(Component from, Component to, Dictionary<object, object> map)
        {
            const System.Reflection.BindingFlags all = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public
                | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly;
            // Copies every field, serialized or not. Unity copies only serialized fields.
            for (System.Type type = from.GetType(); type != typeof(Component); type = type.BaseType)
                foreach (var field in type.GetFields(all))
                    field.SetValue(to, Map(field.GetValue(from), map));
        }

        static object Map(object value, Dictionary<object, object> map)
        {
            if (value is System.Array array)
            {
                var copy = (System.Array)array.Clone();
                for (int i = 0; i < copy.Length; i++)
                    copy.SetValue(Map(copy.GetValue(i), map), i);
                return copy;
            }
            return value is Object && map.TryGetValue(value, out object mapped) ? mapped : value;
        }

        // Removes the object at the end of the frame.
        public static void Destroy(Object obj)
        {
            // A component here throws on the cast. Unity removes just that component.
            Player.doomed.Add((GameObject)obj);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            (target as GameObject ?? (target as Component).gameObject).kept = true;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelf = true;
        internal bool kept;

        public GameObject(string name, params System.Type[] components)
        {
            this.name = name;
            transform = System.Array.IndexOf(components, typeof(RectTransform)) >= 0 ? new RectTransform() : new Transform();
            transform.gameObject = this;
            this.components.Add(transform);
            Player.objects.Add(this);
            foreach (System.Type type in components)
                if (!typeof(Transform).IsAssignableFrom(type))
                    AddComponent(type);
        }

        public Transform transform { get; }

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
            Player.AwakePending();
        }

        public T GetComponent<T>()
        {
            foreach (Component component in components)
                if (component is T found)
                    return found;
            return default(T);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        Component AddComponent(System.Type type)
        {
            var component = (Component)System.Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            Player.AwakePending();
            return component;
        }

        public static GameObject Find(string name)
        {
            return Player.objects.Find(o => o.name == name && o.activeInHierarchy);
        }
    }

    public class Component : Object
    {
        internal bool awoken, started;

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
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
    }

    // position is the world position: the parent's plus localPosition scaled by the parents' scale.
    public class Transform : Component, IEnumerable
    {
        readonly List<Transform> children = new List<Transform>();

        public Transform parent { get; private set; }
        public Vector3 localPosition { get; set; }
        public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);
        public Vector3 localEulerAngles { get; set; }

        internal Vector3 lossyScale
        {
            get
            {
                if (parent == null)
                    return localScale;
                Vector3 s = parent.lossyScale;
                return new Vector3(s.x * localScale.x, s.y * localScale.y, s.z * localScale.z);
            }
        }

        public Vector3 position
        {
            get
            {
                if (parent == null)
                    return localPosition;
                Vector3 p = parent.position, s = parent.lossyScale;
                // Rotation is left out here. Unity also rotates localPosition by the parents'
                // rotation.
                return new Vector3(p.x + localPosition.x * s.x, p.y + localPosition.y * s.y, p.z + localPosition.z * s.z);
            }
            set
            {
                if (parent == null)
                {
                    localPosition = value;
                    return;
                }
                Vector3 p = parent.position, s = parent.lossyScale;
                localPosition = new Vector3((value.x - p.x) / s.x, (value.y - p.y) / s.y, (value.z - p.z) / s.z);
            }
        }

        public void SetParent(Transform parent)
        {
            SetParent(parent, true);
        }

        public void SetParent(Transform parent, bool worldPositionStays)
        {
            Vector3 world = position;
            if (this.parent != null)
                this.parent.children.Remove(this);
            this.parent = parent;
            if (parent != null)
                parent.children.Add(this);
            if (worldPositionStays)
                position = world;
        }

        public IEnumerator GetEnumerator()
        {
            return children.ToArray().GetEnumerator();
        }
    }

    public class RectTransform : Transform
    {
    }
}
