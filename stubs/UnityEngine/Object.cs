// Stand-in for the Unity engine (UnityEngine): objects, game objects, components and behaviours.
// Not the engine: only what the game's scripts and the host call, with the behaviour they rely on.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string objectName = string.Empty;
        internal bool destroyed;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        // A destroyed object compares equal to null, as in the engine.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !(o is null) && !o.destroyed; }
        public override bool Equals(object o) { return o is Object other ? this == other : o == null && destroyed; }
        public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }
        public override string ToString() { return name + " (" + GetType().Name + ")"; }

        public static void Destroy(Object obj) { if (obj) Engine.destroyQueue.Add(obj); }
        public static void DontDestroyOnLoad(Object obj)
        {
            GameObject go = obj as GameObject ?? (obj as Component)?.gameObject;
            // Unity accepts only a root object or a component on one, and warns otherwise; this
            // stub marks the root of whatever it is given.
            go.transform.root.gameObject.keep = true;
        }
        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (GameObject go in Engine.SceneObjects())
                if (go.activeInHierarchy)
                    foreach (Component c in go.components)
                        if (c is T t && !(c is Behaviour b && !b.enabled)) return t;
            return null;
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            if (original is null) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
            var map = new Dictionary<Object, Object>();
            GameObject copy = Clone(source, map, null);
            copy.name = source.name + "(Clone)";
            foreach (Object cloned in map.Values)
                for (Type t = cloned.GetType(); t != typeof(Object); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (f.GetValue(cloned) is Object inner && map.TryGetValue(inner, out Object repointed))
                            f.SetValue(cloned, repointed);
            // Awake runs on every copied component, active or not, and no OnEnable follows; Unity
            // wakes only active objects and then calls OnEnable.
            foreach (GameObject go in copy.transform.Subtree()) foreach (Component c in go.components.ToList()) Engine.Awake(c);
            return original is GameObject ? (T)(Object)copy : (T)(Object)map[original];
        }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            T copy = Instantiate(original);
            Transform t = (copy as GameObject)?.transform ?? ((Component)(Object)copy).transform;
            t.position = position;
            t.rotation = rotation;
            return copy;
        }

        static GameObject Clone(GameObject source, Dictionary<Object, Object> map, Transform parent)
        {
            var go = new GameObject(source.name, false) { tag = source.tag, activeSelf = source.activeSelf };
            map[source] = go;
            foreach (Component c in source.components)
            {
                var copy = (Component)c.MemberwiseClone();
                copy.gameObject = go;
                if (copy is Transform t) { t.children = new List<Transform>(); t.parentTransform = null; go.transform = t; }
                if (copy is MonoBehaviour mb) mb.Reset();
                go.components.Add(copy);
                map[c] = copy;
            }
            if (parent != null) go.transform.SetParentLocal(parent);
            foreach (Transform child in source.transform.children) Clone(child.gameObject, map, go.transform);
            return go;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool keep, prefab;
        public string tag = "Untagged";
        public bool activeSelf { get; internal set; } = true;
        public Transform transform { get; internal set; }
        public GameObject gameObject { get { return this; } }

        public GameObject(string name) : this(name, true) { }
        internal GameObject(string name, bool withTransform)
        {
            this.name = name;
            Engine.objects.Add(this);
            // Every GameObject gets a RectTransform here, where Unity gives an object made this
            // way a plain Transform.
            if (withTransform) { transform = new RectTransform { gameObject = this }; components.Add(transform); }
        }

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }
        /// <summary>
        /// Only the flag changes; unlike Unity, no OnEnable or OnDisable reaches the object's
        /// behaviours.
        /// </summary>
        public void SetActive(bool value) { activeSelf = value; }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
        public Component GetComponent(Type type) { return components.FirstOrDefault(c => type.IsInstanceOfType(c) && !c.destroyed); }
        public T[] GetComponents<T>() { return components.Where(c => c is T && !c.destroyed).Cast<T>().ToArray(); }
        public T GetComponentInChildren<T>()
        {
            foreach (GameObject go in transform.Subtree())
                if (go.activeInHierarchy && go.GetComponent(typeof(T)) is Component c) return (T)(object)c;
            return default(T);
        }
        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            if (!prefab) Engine.Awake(c);
            return c;
        }

        /// <summary>Calls the named method on every behaviour of this object that has it.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (Component c in components.ToList())
            {
                MethodInfo m = Engine.FindMethod(c.GetType(), methodName, value == null ? 0 : 1);
                // A message that no behaviour receives passes silently here; Unity's default
                // RequireReceiver logs an error.
                if (c is MonoBehaviour && m != null) Engine.Call(c, m, value == null ? null : new[] { value });
            }
        }

        // "A/B" walks the hierarchy from a root object; a plain name matches any active object,
        // root objects first.
        public static GameObject Find(string name)
        {
            if (name.Contains("/"))
            {
                string[] parts = name.Split('/');
                foreach (GameObject root in Engine.SceneObjects().Where(g => g.transform.parent == null && g.activeSelf && g.name == parts[0]))
                {
                    Transform t = root.transform.Find(string.Join("/", parts.Skip(1)));
                    if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
                }
                return null;
            }
            return Engine.SceneObjects().Where(g => g.activeInHierarchy && g.name == name).OrderBy(g => g.transform.parent == null ? 0 : 1).FirstOrDefault();
        }
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            // An unknown tag gives an empty array here; Unity throws for a tag that is not
            // defined.
            return Engine.SceneObjects().Where(g => g.activeInHierarchy && g.tag == tag).ToArray();
        }
        public static GameObject FindGameObjectWithTag(string tag) { return FindGameObjectsWithTag(tag).FirstOrDefault(); }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
        public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        internal void Reset() { started = false; }

        public static void print(object message) { Debug.Log(message); }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var co = new Coroutine { owner = this, routine = routine };
            Engine.Step(co);
            return co;
        }
        public void StopCoroutine(IEnumerator routine) { Engine.coroutines.RemoveAll(c => c.routine == routine); }
        public void StopAllCoroutines() { Engine.coroutines.RemoveAll(c => c.owner == this); }
        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            // A missing method name stores null, which Engine.Call skips without a word; Unity
            // logs that the method could not be invoked.
            Engine.invokes.Add(new Engine.Invoke { owner = this, method = Engine.FindMethod(GetType(), methodName, 0), next = Time.time + time, rate = repeatRate });
        }
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal object waitFor;
        internal int frame;
    }

    public class Transform : Component
    {
        internal List<Transform> children = new List<Transform>();
        internal Transform parentTransform;
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        // World position is the parent's plus the local one (parents' rotation and scale aside).
        public Vector3 position
        {
            // Unity also applies the parent's rotation and scale here.
            get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
            set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
        }
        /// <summary>
        /// World rotation is just the local one; Unity combines it with the parents' rotations.
        /// </summary>
        public Quaternion rotation { get { return localRotation; } set { localRotation = value.normalized; } }
        public Vector3 eulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }
        public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }
        public Transform parent
        {
            get { return parentTransform; }
            set { Vector3 world = position; SetParentLocal(value); position = world; }
        }
        public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }

        public void SetParentLocal(Transform newParent)
        {
            parentTransform?.children.Remove(this);
            parentTransform = newParent;
            newParent?.children.Add(this);
        }

        /// <summary>Finds a child by name or "A/B" path, inactive ones too.</summary>
        public Transform Find(string path)
        {
            Transform t = this;
            foreach (string part in path.Split('/'))
            {
                t = t.children.FirstOrDefault(c => c.gameObject.name == part && !c.destroyed);
                if (t == null) return null;
            }
            return t;
        }

        public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z)); }
        public void Translate(Vector3 translation) { position += localRotation * translation; }
        public void Rotate(Vector3 eulers) { localRotation = localRotation * Quaternion.Euler(eulers); }

        internal IEnumerable<GameObject> Subtree()
        {
            yield return gameObject;
            foreach (Transform c in children.ToList()) foreach (GameObject g in c.Subtree()) yield return g;
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;
        public Rect rect { get { return new Rect(0, 0, sizeDelta.x, sizeDelta.y); } }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute { }
}
