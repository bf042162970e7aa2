/*
 * Stand-in for the Unity engine's objects (not the engine): game objects, their components and
 * transforms, and the MonoBehaviour base of the game's scripts. The player (Player.cs) sends the
 * messages and runs the coroutines.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        string objectName;

        public virtual string name { get => objectName; set => objectName = value; }

        /// <summary>
        /// The object goes at the end of the frame, after OnDisable.
        /// </summary>
        public static void Destroy(Object obj) => Player.Destroy((GameObject)obj);

        public static void DontDestroyOnLoad(Object target) => Player.Root(target).kept = true;

        public static T FindObjectOfType<T>() where T : Component => Player.Active<T>().FirstOrDefault();
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool destroyed, kept;

        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }
        public GameObject gameObject => this;
        public bool activeInHierarchy => !destroyed && activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Player.objects.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            if (!Player.building && transform != null && activeInHierarchy)
                Player.Enable(this);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        /// <summary>
        /// Sends Awake (the first time) and OnEnable, or OnDisable, to the scripts of this object
        /// and of its children whose active state in the hierarchy changes.
        /// </summary>
        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            activeSelf = value;
            if (Player.building || was == activeInHierarchy)
                return;
            if (value)
                Player.Activate(this);
            else
                Player.Deactivate(this);
        }

        /// <summary>
        /// An active object by name, or by the end of its path ("Content/3").
        /// </summary>
        public static GameObject Find(string name) => Player.objects.FirstOrDefault(go => go.activeInHierarchy && go.transform.EndsWith(name));

        public static GameObject FindGameObjectWithTag(string tag) => Player.objects.FirstOrDefault(go => go.activeInHierarchy && go.tag == tag);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken, enabled, started;

        public Coroutine StartCoroutine(IEnumerator routine) => Player.StartCoroutine(this, routine);

        public static void print(object message) => Debug.Log(message);
    }

    /// <summary>
    /// A child's world place follows its parents' position, rotation and scale; scale is taken
    /// along the axes, as for the unrotated objects of the game.
    /// </summary>
    public class Transform : Component, IEnumerable
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Quaternion localRotation = Quaternion.identity;

        /// <summary>
        /// Setting it keeps the local values; only the start sets it, on objects it has just made.
        /// </summary>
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

        public Vector3 lossyScale => parent == null ? localScale : Vector3.Scale(parent.lossyScale, localScale);

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + parent.rotation * Vector3.Scale(parent.lossyScale, localPosition);
            set
            {
                if (parent == null)
                {
                    localPosition = value;
                    return;
                }
                Vector3 local = Quaternion.Inverse(parent.rotation) * (value - parent.position), scale = parent.lossyScale;
                localPosition = new Vector3(local.x / scale.x, local.y / scale.y, local.z / scale.z);
            }
        }

        public Quaternion rotation
        {
            get => parent == null ? localRotation : parent.rotation * localRotation;
            set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
        }

        public Vector3 eulerAngles => rotation.eulerAngles;
        public int childCount => children.Count;

        public void Rotate(float xAngle, float yAngle, float zAngle) => localRotation = localRotation * Quaternion.Euler(xAngle, yAngle, zAngle);

        public void Rotate(Vector3 eulers) => Rotate(eulers.x, eulers.y, eulers.z);

        public void LookAt(Vector3 worldPosition, Vector3 worldUp) => rotation = Quaternion.LookRotation(worldPosition - position, worldUp);

        public Transform GetChild(int index) => children[index];

        /// <summary>
        /// A child by name, or a descendant by path; inactive ones included.
        /// </summary>
        public Transform Find(string n)
        {
            Transform found = this;
            foreach (string part in n.Split('/'))
                found = found?.children.FirstOrDefault(child => child.name == part);
            return found;
        }

        internal bool EndsWith(string path)
        {
            Transform t = this;
            foreach (string part in path.Split('/').Reverse())
            {
                if (t == null || t.name != part)
                    return false;
                t = t.parent;
            }
            return true;
        }

        internal string path => parent == null ? name : parent.path + "/" + name;

        public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();
    }
}
