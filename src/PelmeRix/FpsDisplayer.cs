/*
 * Samples the frame rate at a set interval and draws it in the top-right corner with IMGUI. After
 * each sample it calls any registered callbacks, which can read the new value through the getters.
 */
using UnityEngine;

namespace PelmeRix
{
    public class FpsDisplayer : MonoBehaviour
    {
        public delegate void FixedTimeProcessFucn();

        /// <summary>
        /// Multicast delegate that add and remove combine; it is null while nothing is registered.
        /// </summary>
        FixedTimeProcessFucn m_fixedTimeProcessFunc = null;

        public float m_fUpdateTimeTextSec = 0.5f;

        protected float m_fAccumSec = 0.0f;
        private float m_fps = 0.0f;

        public bool m_isOnGui = true;
        private GUIStyle m_guiStyle = new GUIStyle();
        public int m_width = 180;
        protected string m_fpsStr = string.Empty;

        public void addFixedTimeProcessFunc(FixedTimeProcessFucn func)
        {
            m_fixedTimeProcessFunc += func;
        }

        public void removeFixedTimeProcessFunc(FixedTimeProcessFucn func)
        {
            m_fixedTimeProcessFunc -= func;
        }

        public string getFpsStr()
        {
            return m_fpsStr;
        }

        public float getFpsVal()
        {
            return m_fps;
        }

        // Use this for initialization
        void Awake()
        {
            m_guiStyle.normal.textColor = Color.green;
            m_guiStyle.fontSize = 24;
        }

        void Start()
        {

        }

        // Update is called once per frame
        void Update()
        {
            // Skips frames with zero delta, such as when the time scale is 0, which also keeps the
            // division below safe.
            if (Time.deltaTime > 0f)
            {
                m_fAccumSec += Time.deltaTime;

                if (m_fAccumSec > m_fUpdateTimeTextSec)
                {
                    m_fAccumSec = 0.0f;

                    // The reading comes from the one frame that crossed the interval and is not an
                    // average over the interval.
                    m_fps = 1.0f / Time.deltaTime;

                    m_fpsStr = m_fps.ToString();
                    // Cuts the text to at most two decimals. Example: "59.98765" becomes "59.98",
                    // while "60.5" and "60", which has no dot, stay as they are.
                    int dotindex = m_fpsStr.IndexOf('.');

                    if (m_fpsStr.Length == (dotindex + 2))
                    {
                        m_fpsStr = m_fpsStr.Substring(0, dotindex + 2);
                    }
                    else if (dotindex >= 0 && m_fpsStr.Length > (dotindex + 2))
                    {
                        m_fpsStr = m_fpsStr.Substring(0, dotindex + 3);   // . 포함 3자리만 출력합시다.
                    }

                    // Callbacks run once per refresh, after the new value and string are set.
                    if (m_fixedTimeProcessFunc != null)
                    {
                        m_fixedTimeProcessFunc();
                    }
                }
            }
        }

        void OnGUI()
        {
            if (m_isOnGui == true)
            {
                // Anchors a label m_width pixels wide and 40 high to the right screen edge.
                GUI.Label(new Rect(Screen.width - m_width, 0, m_width, 40), "FPS:" + m_fpsStr, m_guiStyle);
            }
        }
    }
}
