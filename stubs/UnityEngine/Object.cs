// Stand-in for the Unity engine: objects, components and the hierarchy, with only the members
// that the game's scripts and the host's part call. Not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        // As in Unity, a destroyed object is false and equals null.
        public static implicit operator bool(Object obj) => obj is not null && !obj.destroyed;

        public static bool operator ==(Object a, Object b) => a || b ? ReferenceEquals(a, b) : true;

        public static bool operator !=(Object a, Object b) => !(a == b);

        // A prefab is kept inactive by the host; its copy is active and plays like any scene object.
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copy = original.Copy(original.name + "(Clone)", null);
            // Unity's copy keeps the original's active state; this stub always makes it active.
            copy.activeSelf = true;
            copy.transform.position = position;
            copy.transform.eulerAngles = rotation.eulerAngles;
            return copy;
        }

        // The object is gone at the end of the frame.
        public static void Destroy(Object obj)
        {
            if (obj)
            {
                Engine.doomed.Add(obj);
            }
        }

        /// <summary>
        /// Unity accepts only root objects here; this stub flags any object, and the scene load
        /// keeps only unflagged roots from removal.
        /// </summary>
        public static void DontDestroyOnLoad(GameObject target) => target.kept = true;

        internal virtual void Remove() => destroyed = true;
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelf = true;
        internal bool kept;
        public string tag = "Untagged";
        public int layer;
        public readonly Transform transform;

        // Joins the active scene.
        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            all.Add(this);
        }

        public GameObject gameObject => this;

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        // A name, or a path such as "Canvas/music/Text"; only active objects are found.
        public static GameObject Find(string name)
        {
            var path = name.Split('/');
            return all.FirstOrDefault(o => o.activeInHierarchy && o.IsAt(path, path.Length - 1));
        }

        bool IsAt(string[] path, int i) => name == path[i] && (i == 0 || transform.parent != null && transform.parent.gameObject.IsAt(path, i - 1));

        public T AddComponent<T>() where T : Component, new()
        {
            // Unity calls Awake at once when a script is added to an active object; this stub
            // calls nothing here.
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        public void SetActive(bool value) => activeSelf = value;

        // Calls the method, public or private, on each script of the object, as Unity's messages do.
        public void SendMessage(string methodName, object value = null)
        {
            // If no script has the method, nothing happens here, whereas Unity by default logs an
            // error for a message with no receiver.
            foreach (var script in GetComponents<MonoBehaviour>())
            {
                script.Call(methodName, value);
            }
        }

        internal GameObject Copy(string copyName, Transform parent)
        {
            var copy = new GameObject(copyName) { tag = tag, layer = layer, activeSelf = activeSelf };
            copy.transform.parent = parent;
            foreach (var component in components.Skip(1))
            {
                // MemberwiseClone copies fields shallowly, so a copied script still refers to the
                // original object and its children, whereas Unity redirects such references to the
                // copy.
                var clone = component.Clone();
                clone.gameObject = copy;
                copy.components.Add(clone);
            }
            foreach (var child in transform.children)
            {
                child.gameObject.Copy(child.name, copy.transform);
            }
            return copy;
        }

        internal override void Remove()
        {
            base.Remove();
            all.Remove(this);
            components.ForEach(c => c.destroyed = true);
            transform.children.ToList().ForEach(c => c.gameObject.Remove());
            transform.parent = null;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public override string name { get => gameObject.name; set => gameObject.name = value; }

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        internal Component Clone() => (Component)MemberwiseClone();

        internal override void Remove()
        {
            base.Remove();
            gameObject.components.Remove(this);
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;

        // Runs to the first yield; the rest goes on frame by frame.
        public void StartCoroutine(IEnumerator routine) => Engine.Run(new Engine.Routine { owner = this, body = routine });

        public static void print(object message) => Console.WriteLine(message);

        internal void Call(string methodName, params object[] args)
        {
            var method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args.Take(method.GetParameters().Length).ToArray(), null);
        }
    }

    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 position;
        public Vector3 eulerAngles;

        public Transform parent
        {
            get => parentTransform;
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        // A direct child, active or not.
        public Transform FindChild(string name) => children.FirstOrDefault(c => c.name == name);
    }
}
