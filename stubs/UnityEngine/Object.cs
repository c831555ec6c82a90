// Stand-in for the Unity engine (not Unity itself): Object and GameObject, the scene's objects
// and their components, as ONU's scripts and the example use them.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        internal virtual bool alive
        {
            get { return !destroyed; }
        }

        public static implicit operator bool(Object obj)
        {
            return (object)obj != null && obj.alive;
        }

        public static bool operator ==(Object a, Object b)
        {
            if (!a || !b)
            {
                return !a && !b;
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return ReferenceEquals(this, other);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Only a GameObject can be copied here: passing a Component throws InvalidCastException,
        /// while Unity clones the component's whole object.
        /// </summary>
        public static Object Instantiate(Object original, Transform parent)
        {
            GameObject copy = ((GameObject)original).Copy(parent);
            copy.name = original.name + "(Clone)";
            return copy;
        }

        /// <summary>
        /// A destroyed component is only flagged, so it stays in its object's list and GetComponent
        /// still returns it, though it tests false; Unity removes it.
        /// </summary>
        public static void Destroy(Object obj)
        {
            FrameLoop.destroys.Add(obj);
        }

        internal virtual void Remove()
        {
            destroyed = true;
        }
    }

    public class GameObject : Object
    {
        public Transform transform;
        internal List<Component> components = new List<Component>();
        internal bool asset;

        public GameObject(string name)
        {
            this.name = name;
            activeSelf = true;
            transform = AddComponent<Transform>();
            FrameLoop.objects.Add(this);
        }

        public bool activeSelf { get; private set; }

        public bool active
        {
            get { return activeSelf; }
            set { SetActive(value); }
        }

        internal bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        /// <summary>
        /// No OnEnable or OnDisable is called when the flag changes, unlike Unity.
        /// </summary>
        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            Attach(component);
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            foreach (Component component in components)
            {
                if (component is T)
                {
                    return (T)component;
                }
            }
            return null;
        }

        public T[] GetComponents<T>() where T : Component
        {
            List<T> found = new List<T>();
            foreach (Component component in components)
            {
                if (component is T)
                {
                    found.Add((T)component);
                }
            }
            return found.ToArray();
        }

        public static GameObject Find(string name)
        {
            foreach (GameObject obj in FrameLoop.objects)
            {
                if (obj.name == name && !obj.asset && obj.activeInHierarchy)
                {
                    return obj;
                }
            }
            return null;
        }

        /// <summary>
        /// A message no behaviour handles is silently ignored, where Unity's default logs an error
        /// for a missing receiver.
        /// </summary>
        public void SendMessage(string methodName)
        {
            foreach (MonoBehaviour behaviour in GetComponents<MonoBehaviour>())
            {
                FrameLoop.Call(behaviour, methodName);
            }
        }

        void Attach(Component component)
        {
            component.gameObject = this;
            components.Add(component);
            if (component is MonoBehaviour)
            {
                FrameLoop.behaviours.Add((MonoBehaviour)component);
            }
        }

        internal GameObject Copy(Transform parent)
        {
            GameObject copy = new GameObject(name);
            copy.activeSelf = activeSelf;
            copy.transform.position = transform.position;
            copy.transform.rotation = transform.rotation;
            copy.transform.eulerAngles = transform.eulerAngles;
            copy.transform.parent = parent;
            foreach (Component component in components)
            {
                if (component != transform)
                {
                    copy.Attach(component.Clone());
                }
            }
            foreach (Transform child in transform.children)
            {
                child.gameObject.Copy(copy.transform);
            }
            return copy;
        }

        internal void MakeAsset()
        {
            asset = true;
            FrameLoop.objects.Remove(this);
            foreach (Transform child in transform.children)
            {
                child.gameObject.MakeAsset();
            }
        }

        internal override void Remove()
        {
            destroyed = true;
            FrameLoop.objects.Remove(this);
            foreach (Transform child in transform.children.ToArray())
            {
                child.gameObject.Remove();
            }
            transform.parent = null;
        }
    }
}
