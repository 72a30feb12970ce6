// Stand-in for the Unity engine: rendering, animation, particles, GUI and audio components that keep state only
// (nothing is drawn or heard; the console player's `show` prints that state).
using System.Collections.Generic;

namespace UnityEngine
{
    // a named blank placeholder for missing art
    public class Sprite : Object
    {
    }

    /// <summary>
    /// Renderers, animators, particles, GUI labels and audio keep only fields that other code reads
    /// back, with audio and Animator timing measured against the engine clock and particle play
    /// state passed down to the direct children's systems.
    /// </summary>
    public class Material : Object
    {
        public Material()
        {
        }

        public Material(Material source)
        {
            name = source == null ? "" : source.name;
        }
    }

    public class Renderer : Component
    {
        public Material sharedMaterial = new Material();

        // nothing is drawn, so no per-renderer copy is made
        public Material material
        {
            get { return sharedMaterial; }
            set { sharedMaterial = value; }
        }
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class MissingReferenceException : System.Exception
    {
        public MissingReferenceException(string message) : base(message)
        {
        }
    }

    public class TextMesh : Component
    {
        [SerializeField]
        string m_text = "";
        public int fontSize;

        // like every engine member, it cannot be used once its object is destroyed
        public string text
        {
            get { return m_text; }
            set
            {
                if (m_destroyed)
                {
                    throw new MissingReferenceException("The object of type 'TextMesh' has been destroyed but you are still trying to access it.");
                }
                m_text = value;
            }
        }
    }

    public struct AnimatorStateInfo
    {
        internal string m_state;

        public float normalizedTime;

        public bool IsName(string name)
        {
            return m_state == name;
        }
    }

    public class Animator : Behaviour
    {
        internal string m_state = "";
        internal float m_stateTime;
        internal Dictionary<string, bool> m_bools = new Dictionary<string, bool>();

        // every state lasts one second, so normalizedTime rises by 1 per second
        public void Play(string stateName, int layer, float normalizedTime)
        {
            m_state = stateName;
            m_stateTime = normalizedTime;
        }

        public void SetBool(string name, bool value)
        {
            m_bools[name] = value;
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            AnimatorStateInfo info = new AnimatorStateInfo();
            info.m_state = m_state;
            info.normalizedTime = m_stateTime;
            return info;
        }
    }

    public class ParticleSystem : Component
    {
        public struct MainModule
        {
            internal ParticleSystem m_system;

            public float startSize
            {
                get { return m_system.m_startSize; }
                set { m_system.m_startSize = value; }
            }
        }

        [SerializeField]
        internal float m_startSize = 1f;
        internal bool m_playing;

        public float startLifetime = 1f;

        public MainModule main
        {
            get
            {
                MainModule module = new MainModule();
                module.m_system = this;
                return module;
            }
        }

        public bool isPlaying
        {
            get { return m_playing; }
        }

        public void Play()
        {
            Play(true);
        }

        public void Play(bool withChildren)
        {
            setPlaying(withChildren, true);
        }

        public void Stop()
        {
            setPlaying(true, false);
        }

        public void Pause(bool withChildren)
        {
            setPlaying(withChildren, false);
        }

        void setPlaying(bool withChildren, bool playing)
        {
            m_playing = playing;
            if (withChildren)
            {
                foreach (Transform child in transform)
                {
                    ParticleSystem ps = child.GetComponent<ParticleSystem>();
                    if (ps != null)
                    {
                        ps.setPlaying(true, playing);
                    }
                }
            }
        }
    }

    public class GUIStyleState
    {
        public Color textColor = Color.white;
    }

    public class GUIStyle
    {
        public GUIStyleState normal = new GUIStyleState();
        public int fontSize;
    }

    public static class GUI
    {
        internal static List<string> s_labels = new List<string>();

        public static void Label(Rect position, string text, GUIStyle style)
        {
            s_labels.Add(string.Format("GUI label \"{0}\" at ({1}, {2}) size {3} {4}", text, position.x, position.y, style.fontSize, style.normal.textColor));
        }
    }

    // a blank placeholder clip
    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public bool mute;
        internal double m_playFrom = double.MaxValue;
        internal List<string> m_oneShots = new List<string>();

        public bool isPlaying
        {
            // Unlike Unity, where a clip that is not looped stops playing at its end, this stays
            // true from the delay onward until Stop is called.
            get { return clip != null && Engine.s_time >= m_playFrom; }
        }

        public void PlayDelayed(float delay)
        {
            m_playFrom = Engine.s_time + delay;
        }

        public void Stop()
        {
            m_playFrom = double.MaxValue;
        }

        // an effect heard once (recorded unless muted)
        public void PlayOneShot(AudioClip oneShot)
        {
            if (!mute)
            {
                m_oneShots.Add(oneShot.name);
            }
        }
    }

    public class Camera : Behaviour
    {
        public bool orthographic = true;
        public float orthographicSize = 5f;

        float unitsPerPixel
        {
            get { return orthographicSize * 2f / Screen.height; }
        }

        /// <summary>
        /// The orthographic flag and the camera's rotation are ignored: the ray always starts on
        /// the camera's z and points along +z, unlike Unity, where a perspective camera fans its
        /// rays out.
        /// </summary>
        public Ray ScreenPointToRay(Vector3 pos)
        {
            Vector3 c = transform.position;
            Vector3 origin = new Vector3(c.x + (pos.x - Screen.width / 2f) * unitsPerPixel, c.y + (pos.y - Screen.height / 2f) * unitsPerPixel, c.z);
            return new Ray(origin, Vector3.forward);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 c = transform.position;
            return new Vector3((position.x - c.x) / unitsPerPixel + Screen.width / 2f, (position.y - c.y) / unitsPerPixel + Screen.height / 2f, position.z - c.z);
        }
    }
}
