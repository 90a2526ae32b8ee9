// Stand-in for Unity's object model (UnityEngine.Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform, RectTransform): only the members that the game's scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        internal virtual bool Dead => destroyed;

        public static bool operator ==(Object a, Object b)
        {
            bool aliveA = a is not null && !a.Dead, aliveB = b is not null && !b.Dead;
            return aliveA && aliveB ? ReferenceEquals(a, b) : aliveA == aliveB;
        }

        public static bool operator !=(Object a, Object b) => !(a == b);

        public static implicit operator bool(Object o) => o is not null && !o.Dead;

        public override bool Equals(object other) => other is Object o ? this == o : base.Equals(other);

        public override int GetHashCode() => base.GetHashCode();

        public static void Destroy(Object obj) => Engine.destroyQueue.Add(obj);

        public static T FindObjectOfType<T>() where T : Object => (T)FindObjectOfType(typeof(T));

        public static Object FindObjectOfType(Type type) =>
            Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components)
                .FirstOrDefault(type.IsInstanceOfType);

        /// <summary>
        /// Unity's Instantiate also accepts a Component and clones its GameObject. This stub casts
        /// to GameObject, so passing a Component throws InvalidCastException.
        /// </summary>
        public static Object Instantiate(Object original)
        {
            GameObject clone = ((GameObject)original).Clone(null);
            clone.name = original.name + "(Clone)";
            Engine.AwakeTree(clone);
            return clone;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public bool activeSelf = true;
        public Transform transform;
        internal List<Component> components = new List<Component>();

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            transform = components.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
            transform.gameObject = this;
            this.components.Add(transform);
            Engine.objects.Add(this);
            foreach (Type type in components.Where(t => !typeof(Transform).IsAssignableFrom(t)))
            {
                AddComponent(type);
            }
        }

        public GameObject gameObject => this;

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            activeSelf = value;
            Engine.AwakeTree(this);
        }

        public Component AddComponent(Type type)
        {
            Component component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            if (!Engine.building && activeInHierarchy)
            {
                Engine.Awake(component);
            }
            return component;
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T GetComponentInParent<T>() =>
            GetComponent<T>() is T found && found != null ? found : transform.parent ? transform.parent.gameObject.GetComponentInParent<T>() : default;

        /// <summary>
        /// Unity's GetComponentInChildren skips inactive GameObjects by default. This stub searches
        /// the object and its children whether they are active or not.
        /// </summary>
        public T GetComponentInChildren<T>() =>
            GetComponent<T>() is T found && found != null ? found
                : transform.children.Select(c => c.gameObject.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);

        /// <summary>
        /// Unity's Find also accepts a slash-separated hierarchy path. This stub matches only the
        /// whole name of an active object.
        /// </summary>
        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.activeInHierarchy && o.name == name);

        public static GameObject FindGameObjectWithTag(string tag) => Engine.objects.FirstOrDefault(o => o.activeInHierarchy && o.tag == tag);

        internal GameObject Clone(Transform parent)
        {
            GameObject clone = new GameObject(name) { tag = tag, activeSelf = activeSelf };
            clone.components.Clear();
            foreach (Component component in components)
            {
                Component copy = (Component)component.MemberwiseCopy();
                copy.gameObject = clone;
                copy.awoken = copy.started = false;
                clone.components.Add(copy);
                if (copy is Transform t)
                {
                    clone.transform = t;
                    t.children = new List<Transform>();
                    t.parentTransform = parent;
                    parent?.children.Add(t);
                }
            }
            foreach (Transform child in transform.children)
            {
                child.gameObject.Clone(clone.transform);
            }
            return clone;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        internal bool awoken, started;

        internal override bool Dead => destroyed || gameObject.destroyed;

        public new string name => gameObject.name;

        public Transform transform => gameObject.transform;

        public string tag => gameObject.tag;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public T GetComponentInParent<T>() => gameObject.GetComponentInParent<T>();

        public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();

        internal object MemberwiseCopy() => MemberwiseClone();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public static void print(object message) => Console.WriteLine(message);

        public void StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);

        public void StopCoroutine(IEnumerator routine) => Engine.routines.RemoveAll(r => r.routine == routine);

        public void Invoke(string methodName, float time) => Engine.invokes.Add((this, methodName, Time.time + time));
    }

    public class Transform : Component
    {
        internal Transform parentTransform;
        internal List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        Vector3 angles;

        public Vector3 localEulerAngles
        {
            get => angles;
            set => angles = Vector3.Wrap(value);
        }

        /// <summary>
        /// World position here is the parent's position plus the local position. Unity would also
        /// apply the parent's rotation and scale, which this stub ignores.
        /// </summary>
        public Vector3 position
        {
            get => parent ? parent.position + localPosition : localPosition;
            set => localPosition = parent ? value - parent.position : value;
        }

        /// <summary>
        /// World angles here are parent and local Euler angles added together, whereas Unity
        /// composes rotations. The results match Unity's when every rotation turns about the same
        /// single axis.
        /// </summary>
        public Vector3 eulerAngles
        {
            get => parent ? Vector3.Wrap(parent.eulerAngles + angles) : angles;
            set => localEulerAngles = parent ? value - parent.eulerAngles : value;
        }

        public Transform parent => parentTransform;

        public int childCount => children.Count;

        public Transform GetChild(int index) => children[index];

        /// <summary>
        /// This keeps the world position, as Unity's SetParent does by default, but not the world
        /// rotation, which Unity keeps as well.
        /// </summary>
        public void SetParent(Transform newParent)
        {
            Vector3 world = position;
            parentTransform?.children.Remove(this);
            parentTransform = newParent;
            newParent?.children.Add(this);
            position = world;
        }

        public void Rotate(Vector3 eulers) => localEulerAngles = angles + eulers;

        public void Translate(Vector3 translation) => localPosition += translation;

        public void LookAt(Transform target)
        {
            Vector3 d = target.position - position;
            double pitch = -Math.Atan2(d.y, Math.Sqrt(d.x * d.x + d.z * d.z)), yaw = Math.Atan2(d.x, d.z);
            eulerAngles = new Vector3((float)(pitch * 180 / Math.PI), (float)(yaw * 180 / Math.PI), 0);
        }
    }

    public class RectTransform : Transform
    {
    }
}
