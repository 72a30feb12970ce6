// Stand-in for the Unity engine: Object, GameObject, Component, Behaviour, MonoBehaviour and their runtime rules
// (destroyed objects equal null, Instantiate clones with serialized fields, messages found by name).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class AddComponentMenu : Attribute
    {
        /// <summary>
        /// The menu name is dropped here; Unity keeps it to place the script in the Add Component
        /// menu.
        /// </summary>
        public AddComponentMenu(string menuName)
        {
        }
    }

    public class Object
    {
        internal bool m_destroyed;
        string m_name = "";

        public virtual string name
        {
            get { return m_name; }
            set { m_name = value; }
        }

        static bool isNull(Object o)
        {
            return ReferenceEquals(o, null) || o.m_destroyed;
        }

        public static bool operator ==(Object a, Object b)
        {
            if (isNull(a) || isNull(b))
            {
                return isNull(a) && isNull(b);
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public static implicit operator bool(Object o)
        {
            return !isNull(o);
        }

        public override bool Equals(object other)
        {
            return other is Object o ? this == o : (other == null && isNull(this));
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override string ToString()
        {
            // Unity's ToString adds the type in parentheses after the name; this stub returns the
            // name alone.
            return name;
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)Instantiate((Object)original);
        }

        public static Object Instantiate(Object original)
        {
            if (original is GameObject go)
            {
                return Engine.clone(go);
            }
            if (original is Component c)
            {
                GameObject copy = Engine.clone(c.gameObject);
                return copy.m_components[c.gameObject.m_components.IndexOf(c)];
            }
            // Any non-null Object other than a GameObject or Component also ends here with the
            // null message, whereas Unity clones it.
            throw new ArgumentException("The Object you want to instantiate is null.");
        }

        public static void Destroy(Object obj)
        {
            if (obj)
            {
                Engine.s_destroyQueue.Add(obj);
            }
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            List<T> found = new List<T>();
            foreach (GameObject go in Engine.s_objects.ToArray())
            {
                if (!go.activeInHierarchy)
                {
                    continue;
                }
                foreach (Component c in go.m_components)
                {
                    // Only components are matched, so FindObjectsOfType<GameObject> gives an empty
                    // array here, unlike Unity, which returns the active game objects.
                    if (c is T t && !c.m_destroyed)
                    {
                        found.Add(t);
                    }
                }
            }
            return found.ToArray();
        }
    }

    public class Component : Object
    {
        internal GameObject m_gameObject;

        public GameObject gameObject
        {
            get { return m_gameObject; }
        }

        public Transform transform
        {
            get { return m_gameObject.transform; }
        }

        public override string name
        {
            get { return m_gameObject.name; }
            set { m_gameObject.name = value; }
        }

        public T GetComponent<T>()
        {
            return m_gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        [SerializeField]
        bool m_Enabled = true;

        public bool enabled
        {
            get { return m_Enabled; }
            set
            {
                if (m_Enabled == value)
                {
                    return;
                }
                m_Enabled = value;
                if (this is MonoBehaviour mb && gameObject.activeInHierarchy && mb.m_awoken)
                {
                    Engine.send(mb, value ? "OnEnable" : "OnDisable");
                }
            }
        }

        public bool isActiveAndEnabled
        {
            get { return m_Enabled && m_gameObject.activeInHierarchy; }
        }
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour m_owner;
        internal IEnumerator m_routine;
        internal double m_resumeTime;
        internal int m_resumeFrame;
        internal bool m_done;
    }

    public class YieldInstruction
    {
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float m_seconds;

        public WaitForSeconds(float seconds)
        {
            m_seconds = seconds;
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool m_awoken;
        internal bool m_started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (!gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
                return null;
            }
            Coroutine co = new Coroutine();
            co.m_owner = this;
            co.m_routine = routine;
            Engine.s_coroutines.Add(co);
            Engine.advance(co);
            return co;
        }

        public void StopCoroutine(Coroutine routine)
        {
            if (routine != null)
            {
                routine.m_done = true;
            }
        }
    }

    public sealed class GameObject : Object
    {
        internal List<Component> m_components = new List<Component>();
        internal Transform m_transform;
        internal bool m_activeSelf = true;
        public int layer;

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name)
        {
            this.name = name;
            m_transform = new Transform();
            m_transform.m_gameObject = this;
            m_components.Add(m_transform);
            Engine.s_objects.Add(this);
        }

        public Transform transform
        {
            get { return m_transform; }
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        public bool activeSelf
        {
            get { return m_activeSelf; }
        }

        public bool activeInHierarchy
        {
            get
            {
                for (Transform t = m_transform; t != null; t = t.m_parent)
                {
                    if (!t.m_gameObject.m_activeSelf)
                    {
                        return false;
                    }
                }
                return !m_destroyed;
            }
        }

        public void SetActive(bool value)
        {
            if (m_activeSelf == value)
            {
                return;
            }
            bool wasActive = activeInHierarchy;
            m_activeSelf = value;
            if (!wasActive && activeInHierarchy)
            {
                Engine.activate(this);
            }
            else if (wasActive && !activeInHierarchy)
            {
                Engine.deactivate(this);
            }
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            if (typeof(Transform).IsAssignableFrom(type))
            {
                return m_transform.replaceBy((Transform)Activator.CreateInstance(type));
            }
            Component c = (Component)Activator.CreateInstance(type);
            c.m_gameObject = this;
            m_components.Add(c);
            if (c is MonoBehaviour mb && activeInHierarchy && !Engine.s_loadingScene)
            {
                Engine.awake(mb);
            }
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in m_components)
            {
                if (c is T t && !c.m_destroyed)
                {
                    return t;
                }
            }
            return default(T);
        }

        public new static T[] FindObjectsOfType<T>() where T : Object
        {
            return Object.FindObjectsOfType<T>();
        }
    }

    public class Transform : Component, IEnumerable
    {
        internal Transform m_parent;
        internal List<Transform> m_children = new List<Transform>();
        Vector3 m_localPosition = Vector3.zero;
        Vector3 m_localScale = Vector3.one;

        internal Transform replaceBy(Transform other)
        {
            other.m_gameObject = m_gameObject;
            other.m_parent = m_parent;
            other.m_children = m_children;
            other.m_localPosition = m_localPosition;
            other.m_localScale = m_localScale;
            foreach (Transform child in m_children)
            {
                child.m_parent = other;
            }
            if (m_parent != null)
            {
                m_parent.m_children[m_parent.m_children.IndexOf(this)] = other;
            }
            m_gameObject.m_components[m_gameObject.m_components.IndexOf(this)] = other;
            m_gameObject.m_transform = other;
            return other;
        }

        public Vector3 localPosition
        {
            get { return m_localPosition; }
            set { m_localPosition = value; }
        }

        public Vector3 localScale
        {
            get { return m_localScale; }
            set { m_localScale = value; }
        }

        public Vector3 lossyScale
        {
            get
            {
                Vector3 s = m_localScale;
                for (Transform t = m_parent; t != null; t = t.m_parent)
                {
                    s = Vector3.Scale(s, t.m_localScale);
                }
                return s;
            }
        }

        public Vector3 position
        {
            get
            {
                // Positions and scales combine here without rotation, which Unity also applies
                // along the parent chain.
                return m_parent == null ? m_localPosition : m_parent.position + Vector3.Scale(m_parent.lossyScale, m_localPosition);
            }
            set
            {
                m_localPosition = m_parent == null ? value : Vector3.Unscale(value - m_parent.position, m_parent.lossyScale);
            }
        }

        public Transform parent
        {
            get { return m_parent; }
            set { SetParent(value); }
        }

        public int childCount
        {
            get { return m_children.Count; }
        }

        public Transform GetChild(int index)
        {
            return m_children[index];
        }

        public void SetParent(Transform newParent)
        {
            Vector3 pos = position;
            Vector3 scale = lossyScale;
            bool wasActive = m_gameObject.activeInHierarchy;
            if (m_parent != null)
            {
                m_parent.m_children.Remove(this);
            }
            m_parent = newParent;
            if (newParent != null)
            {
                newParent.m_children.Add(this);
            }
            position = pos;
            m_localScale = newParent == null ? scale : Vector3.Unscale(scale, newParent.lossyScale);
            bool isActive = m_gameObject.activeInHierarchy;
            if (!wasActive && isActive)
            {
                Engine.activate(m_gameObject);
            }
            else if (wasActive && !isActive)
            {
                Engine.deactivate(m_gameObject);
            }
        }

        public Transform Find(string path)
        {
            Transform t = this;
            foreach (string part in path.Split('/'))
            {
                t = t.m_children.Find(c => c.m_gameObject.name == part);
                if (t == null)
                {
                    return null;
                }
            }
            return t;
        }

        public IEnumerator GetEnumerator()
        {
            return m_children.ToArray().GetEnumerator();
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta = new Vector2(100f, 100f);

        public Rect rect
        {
            // The rect is always centred, with sizeDelta as its size, as for a centre pivot and
            // matching anchors; in Unity it follows the pivot and the anchors.
            get { return new Rect(-sizeDelta.x / 2f, -sizeDelta.y / 2f, sizeDelta.x, sizeDelta.y); }
        }
    }
}
