// Stand-in for the Unity engine: UnityEngine.Events, UnityEngine.EventSystems and the UI components
// (a Text is drawn as one quad per character, passed through its mesh effects).
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.Events
{
    /// <summary>
    /// Events call a snapshot of their listeners, so a listener added during Invoke waits for the
    /// next call; Text.draw builds its quads and then passes the same VertexHelper to each mesh
    /// effect on its object in component order, and LoadScene rebuilds the scene at once or, inside
    /// a frame, leaves the name pending.
    /// </summary>
    public delegate void UnityAction();

    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent
    {
        List<UnityAction> m_calls = new List<UnityAction>();

        public void AddListener(UnityAction call)
        {
            m_calls.Add(call);
        }

        public void RemoveAllListeners()
        {
            m_calls.Clear();
        }

        public void Invoke()
        {
            foreach (UnityAction call in m_calls.ToArray())
            {
                call();
            }
        }
    }

    public class UnityEvent<T0>
    {
        List<UnityAction<T0>> m_calls = new List<UnityAction<T0>>();

        public void AddListener(UnityAction<T0> call)
        {
            m_calls.Add(call);
        }

        public void Invoke(T0 arg0)
        {
            foreach (UnityAction<T0> call in m_calls.ToArray())
            {
                call(arg0);
            }
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
    }

    public interface IPointerDownHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }

    public interface IPointerUpHandler
    {
        void OnPointerUp(PointerEventData eventData);
    }

    public class UIBehaviour : MonoBehaviour
    {
        public virtual bool IsActive()
        {
            return isActiveAndEnabled;
        }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : UIBehaviour
    {
        public Color color = Color.white;
    }

    public class Image : Graphic
    {
        public Sprite sprite;
    }

    public class Text : Graphic
    {
        public string text = "";
        public int fontSize = 14;

        public float preferredHeight
        {
            // Unity measures the laid-out text with the font, while this stub counts lines after
            // trimming trailing newlines and gives each fontSize + 6 pixels, so "a\nb\n" at size
            // 14 gives 2 × 20 = 40.
            get { return text.TrimEnd('\n').Split('\n').Length * (fontSize + 6f); }
        }

        // one quad per character, then the mesh effects; returns the drawn vertices
        internal List<UIVertex> draw()
        {
            VertexHelper vh = new VertexHelper();
            float advance = fontSize * 0.6f;
            float x = 0f;
            float y = 0f;
            foreach (char ch in text)
            {
                vh.addQuad(x, y, advance, fontSize);
                x += advance;
                if (ch == '\n')
                {
                    x = 0f;
                    y -= fontSize + 6f;
                }
            }
            foreach (BaseMeshEffect effect in gameObject.m_components.FindAll(c => c is BaseMeshEffect).ConvertAll(c => (BaseMeshEffect)c))
            {
                effect.ModifyMesh(vh);
            }
            return vh.m_verts;
        }
    }

    public struct UIVertex
    {
        public Vector3 position;
    }

    public class VertexHelper
    {
        internal List<UIVertex> m_verts = new List<UIVertex>();
        List<int> m_indices = new List<int>();

        // Unity's order: top-left, top-right, bottom-right, bottom-left; triangles 0-1-2 and 2-3-0
        internal void addQuad(float x, float y, float width, float height)
        {
            int start = m_verts.Count;
            m_verts.Add(new UIVertex { position = new Vector3(x, y + height, 0f) });
            m_verts.Add(new UIVertex { position = new Vector3(x + width, y + height, 0f) });
            m_verts.Add(new UIVertex { position = new Vector3(x + width, y, 0f) });
            m_verts.Add(new UIVertex { position = new Vector3(x, y, 0f) });
            m_indices.AddRange(new int[] { start, start + 1, start + 2, start + 2, start + 3, start });
        }

        public int currentVertCount
        {
            get { return m_verts.Count; }
        }

        public int currentIndexCount
        {
            get { return m_indices.Count; }
        }

        public void GetUIVertexStream(List<UIVertex> stream)
        {
            stream.Clear();
            foreach (int i in m_indices)
            {
                stream.Add(m_verts[i]);
            }
        }

        public void SetUIVertex(UIVertex vertex, int i)
        {
            m_verts[i] = vertex;
        }
    }

    public abstract class BaseMeshEffect : UIBehaviour
    {
        public abstract void ModifyMesh(VertexHelper vh);
    }

    public class Selectable : UIBehaviour
    {
    }

    public class Button : Selectable
    {
        public UnityEvent onClick = new UnityEvent();
    }

    public class Toggle : Selectable
    {
        [SerializeField]
        bool m_IsOn;

        public UnityEvent<bool> onValueChanged = new UnityEvent<bool>();

        // onValueChanged fires when the value changes
        public bool isOn
        {
            get { return m_IsOn; }
            set
            {
                if (m_IsOn != value)
                {
                    m_IsOn = value;
                    onValueChanged.Invoke(value);
                }
            }
        }
    }

    public class Scrollbar : Selectable
    {
        [SerializeField]
        float m_Value;

        public UnityEvent<float> onValueChanged = new UnityEvent<float>();

        public float value
        {
            get { return m_Value; }
            set
            {
                value = Mathf.Clamp(value, 0f, 1f);
                if (m_Value != value)
                {
                    m_Value = value;
                    onValueChanged.Invoke(value);
                }
            }
        }
    }

    public class ScrollRect : UIBehaviour
    {
        public Vector2 normalizedPosition;
    }
}

namespace UnityEngine
{
    public class AsyncOperation
    {
    }
}

namespace UnityEngine.SceneManagement
{
    // LoadScene: every object is destroyed, then the scene registered under that name is built
    public static class SceneManager
    {
        internal static Dictionary<string, System.Action> s_scenes = new Dictionary<string, System.Action>();
        internal static string s_pending;

        public static void LoadScene(string sceneName)
        {
            if (!s_scenes.ContainsKey(sceneName))
            {
                Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings");
                return;
            }
            if (ConsolePlayer.s_inFrame)
            {
                s_pending = sceneName;
                return;
            }
            Engine.clearScene();
            Engine.s_loadingScene = true;
            try
            {
                s_scenes[sceneName]();
            }
            finally
            {
                Engine.s_loadingScene = false;
            }
            foreach (GameObject go in Engine.s_objects.ToArray())
            {
                if (go.transform.parent == null && go.activeInHierarchy)
                {
                    Engine.activate(go);
                }
            }
        }

        /// <summary>
        /// Unity loads in the background and reports progress, but this stub loads at once, or
        /// defers it inside a frame, and returns an empty operation.
        /// </summary>
        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            LoadScene(sceneName);
            return new AsyncOperation();
        }
    }
}
