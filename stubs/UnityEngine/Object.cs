// Stand-in for the Unity engine's object model (Object, Component, Behaviour, MonoBehaviour, GameObject).
// No rendering: objects live in Player's scene list and get their messages from Player's frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string objectName = "";
        internal bool destroyed;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        public static implicit operator bool(Object o) { return o != null && !o.destroyed; }

        public static void Destroy(Object o) { if (o != null) Player.pendingDestroy.Add(o); }

        public static void DontDestroyOnLoad(Object o)
        {
            GameObject go = o as GameObject ?? (o as Component)?.gameObject;
            if (go != null) go.keptOnLoad = true;
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<Object, Object>();
            GameObject clone = source.CloneTree(null, map);
            clone.name = source.name + "(Clone)";
            // The clone is always made active here, unlike Unity, which keeps the active state of
            // the object it copies.
            clone.activeSelf = true;
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            foreach (Object made in map.Values.ToList()) if (made is Component c) RemapFields(c, map);
            return original is GameObject ? clone : map[original];
        }

        // References to objects inside the cloned tree point at their copies, as Unity does.
        static void RemapFields(Component c, Dictionary<Object, Object> map)
        {
            for (Type t = c.GetType(); t != null && t != typeof(Component); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object v = f.GetValue(c);
                    if (v is Object o && map.TryGetValue(o, out Object copy)) f.SetValue(c, copy);
                    else if (v is Object[] arr && arr.Any(e => e != null && map.ContainsKey(e)))
                    {
                        var a = (Object[])arr.Clone();
                        for (int i = 0; i < a.Length; i++) if (a[i] != null && map.TryGetValue(a[i], out Object ci)) a[i] = ci;
                        f.SetValue(c, a);
                    }
                }
        }

        public static Object[] FindObjectsOfType(Type type)
        {
            var found = Player.objects.Where(g => g.activeInHierarchy)
                .SelectMany(g => g.components).Where(c => type.IsInstanceOfType(c)).ToList();
            Array result = Array.CreateInstance(type, found.Count);
            for (int i = 0; i < found.Count; i++) result.SetValue(found[i], i);
            return (Object[])result;
        }

        internal Object CloneShallow() { return (Object)MemberwiseClone(); }
    }

    public class Component : Object
    {
        internal GameObject owner;

        public GameObject gameObject { get { return owner; } }
        public Transform transform { get { return owner.transform; } }
        public override string name { get { return owner.name; } set { owner.name = value; } }
        public string tag { get { return owner.tag; } set { owner.tag = value; } }
        public bool active { get { return owner.active; } set { owner.SetActive(value); } }
        public AudioSource audio { get { return owner.audio; } }
        public Camera camera { get { return GetComponent<Camera>(); } }
        public Renderer renderer { get { return owner.renderer; } }
        public T GetComponent<T>() where T : Component { return owner.GetComponent<T>(); }

        public void BroadcastMessage(string method)
        {
            var receivers = owner.SelfAndDescendants().SelectMany(g => g.components).ToList();
            if (!receivers.Any(c => Player.Send(c, method)))
                Debug.Log("BroadcastMessage " + method + " has no receiver!");
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public Coroutine StartCoroutine(IEnumerator routine) { return Player.StartRoutine(this, routine); }
        public Coroutine StartCoroutine_Auto(IEnumerator routine) { return Player.StartRoutine(this, routine); }

        public Coroutine StartCoroutine(string methodName)
        {
            MethodInfo m = Player.FindMethod(GetType(), methodName, 0);
            return Player.StartRoutine(this, (IEnumerator)m.Invoke(this, null));
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Player.invokes.Add(new Player.Invocation { owner = this, method = methodName, next = Time.now + time, rate = repeatRate });
        }

        public void CancelInvoke(string methodName)
        {
            Player.invokes.RemoveAll(i => i.owner == this && i.method == methodName);
        }

        public static void print(object message) { Debug.Log(message); }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelf = true;
        internal bool keptOnLoad;
        readonly Transform ownTransform;

        public string tag { get; set; } = "Untagged";

        public GameObject() : this("New Game Object") { }

        public GameObject(string name)
        {
            this.name = name;
            ownTransform = AddComponent<Transform>();
            Player.objects.Add(this);
        }

        public Transform transform { get { return ownTransform; } }

        public bool active { get { return activeSelf; } set { SetActive(value); } }

        public bool activeInHierarchy
        {
            get { return activeSelf && !destroyed && (transform.parentTransform == null || transform.parentTransform.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            // No OnEnable or OnDisable message is sent here, unlike Unity, which sends them when
            // an object's active state changes.
            activeSelf = value;
            if (!value) Player.StopRoutinesOf(SelfAndDescendants());
        }

        public T AddComponent<T>() where T : Component, new()
        {
            // No Awake or OnEnable is sent on adding, unlike Unity, which calls them at once; a
            // new script first hears Start in a later Player.Frame.
            T c = new T();
            c.owner = this;
            components.Add(c);
            return c;
        }

        public Component GetComponent(string type) { return components.FirstOrDefault(c => c.GetType().Name == type); }
        public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }
        public T[] GetComponents<T>() where T : Component { return components.OfType<T>().ToArray(); }

        public AudioSource audio { get { return GetComponent<AudioSource>(); } }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public Animation animation { get { return GetComponent<Animation>(); } }
        public GUIText guiText { get { return GetComponent<GUIText>(); } }
        public ParticleEmitter particleEmitter { get { return GetComponent<ParticleEmitter>(); } }
        public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

        public static GameObject Find(string path)
        {
            string[] parts = path.Split('/');
            return Player.objects.FirstOrDefault(g => g.activeInHierarchy && MatchesPath(g, parts, parts.Length - 1));
        }

        static bool MatchesPath(GameObject g, string[] parts, int i)
        {
            if (g.name != parts[i]) return false;
            if (i == 0) return true;
            Transform p = g.transform.parentTransform;
            return p != null && MatchesPath(p.gameObject, parts, i - 1);
        }

        internal IEnumerable<GameObject> SelfAndDescendants()
        {
            yield return this;
            foreach (Transform child in transform.children.ToList())
                foreach (GameObject g in child.gameObject.SelfAndDescendants()) yield return g;
        }

        internal GameObject CloneTree(Transform parent, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(name) { tag = tag, activeSelf = activeSelf };
            map[this] = copy;
            map[transform] = copy.transform;
            copy.transform.CopyFrom(transform);
            if (parent != null) copy.transform.parent = parent;
            copy.transform.localPosition = transform.localPosition;
            foreach (Component c in components.Where(c => !(c is Transform)))
            {
                // Fields are copied shallowly, so a List or an array of non-Object values is
                // shared by original and clone, unlike Unity, which serializes the component and
                // gives the clone its own copies.
                Component cc = (Component)c.CloneShallow();
                cc.owner = copy;
                if (cc is MonoBehaviour mb) mb.started = false;
                copy.components.Add(cc);
                map[c] = cc;
            }
            foreach (Transform child in transform.children.ToList()) child.gameObject.CloneTree(copy.transform, map);
            return copy;
        }
    }
}
