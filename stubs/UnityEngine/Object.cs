// Stand-in for the Unity engine's object model (Object, Component, Behaviour, MonoBehaviour,
// GameObject, Transform): the members the scripts call, and what the host needs to build a scene.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        // Copies the object and its children to a place; the copy shows at once.
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = original.Copy(original.name + "(Clone)");
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            Engine.Log("[show] " + copy.name);
            return copy;
        }

        // Removes the object t seconds of game time from now.
        public static void Destroy(GameObject obj, float t)
        {
            Engine.DestroyLater(obj, t);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }

        internal Component CopyTo(GameObject target)
        {
            Component copy = (Component)MemberwiseClone();
            copy.gameObject = target;
            return copy;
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
                if (isEnabled != value)
                {
                    Engine.Log("[" + (value ? "enable" : "disable") + "] " + gameObject.Path + " " + GetType().Name);
                }
                isEnabled = value;
            }
        }
    }

    // The engine calls Awake, Start and Update by name; invokes run on game time (see Engine).
    public class MonoBehaviour : Behaviour
    {
        public void Invoke(string methodName, float time)
        {
            Engine.AddInvoke(this, methodName, time, 0f);
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Engine.AddInvoke(this, methodName, time, repeatRate);
        }

        public void CancelInvoke()
        {
            Engine.CancelInvokes(this, null);
        }

        public void CancelInvoke(string methodName)
        {
            Engine.CancelInvokes(this, methodName);
        }

        public static void print(object message)
        {
            Engine.Log("[print] " + message);
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();
        bool activeSelf = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        // The name with its parent's, as the output shows it.
        internal string Path
        {
            get { return transform.parent == null ? name : transform.parent.name + "/" + name; }
        }

        // A change under a hidden parent is not seen, so it is not printed.
        public void SetActive(bool value)
        {
            if (activeSelf != value && (transform.parent == null || transform.parent.gameObject.activeInHierarchy))
            {
                Engine.Log((value ? "[show] " : "[hide] ") + Path);
            }
            activeSelf = value;
        }

        public T GetComponent<T>() where T : Component
        {
            foreach (Component component in components)
            {
                if (component is T found)
                {
                    return found;
                }
            }
            return null;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        // Runs the named method on every script of this object that has it.
        public void SendMessage(string methodName)
        {
            foreach (Component component in components.ToArray())
            {
                if (component is MonoBehaviour script)
                {
                    Engine.Call(script, methodName);
                }
            }
        }

        public static GameObject Find(string name)
        {
            return Engine.objects.Find(o => o.name == name && o.activeInHierarchy);
        }

        internal GameObject Copy(string copyName)
        {
            GameObject copy = new GameObject(copyName);
            copy.tag = tag;
            copy.activeSelf = activeSelf;
            copy.transform.localPosition = transform.localPosition;
            copy.transform.rotation = transform.rotation;
            foreach (Component component in components)
            {
                if (!(component is Transform))
                {
                    copy.components.Add(component.CopyTo(copy));
                }
            }
            for (int i = 0; i < transform.childCount; i++)
            {
                GameObject child = transform.GetChild(i).gameObject;
                child.Copy(child.name).transform.parent = copy.transform;
            }
            return copy;
        }
    }

    // A 2D transform: a position relative to the parent, and a rotation that is kept as set.
    public class Transform : Component
    {
        public Quaternion rotation = Quaternion.identity;
        Vector3 local;
        Transform parentTransform;
        readonly List<Transform> children = new List<Transform>();

        // An object seen moving into or out of the camera's view is printed.
        public Vector3 localPosition
        {
            get { return local; }
            set
            {
                bool wasInView = Camera.main.Sees(position);
                local = value;
                if (gameObject.activeInHierarchy && wasInView != Camera.main.Sees(position))
                {
                    Engine.Log((wasInView ? "[leave] " : "[enter] ") + gameObject.Path);
                }
            }
        }

        public Vector3 position
        {
            get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
            set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
        }

        // Setting the parent keeps the world position, as Unity does.
        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                Vector3 world = position;
                if (parentTransform != null)
                {
                    parentTransform.children.Remove(this);
                }
                parentTransform = value;
                if (value != null)
                {
                    value.children.Add(this);
                }
                position = world;
            }
        }

        public int childCount
        {
            get { return children.Count; }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }
    }
}
