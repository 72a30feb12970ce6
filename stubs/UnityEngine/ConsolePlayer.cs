// Stand-in for the Unity engine's host: runs the registered scene in fixed frames and takes a player's commands
// (one a line) from a console or a test, printing what the game shows.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class ConsolePlayer
    {
        internal static bool s_inFrame;

        public static int exceptionCount
        {
            get { return Engine.s_exceptions; }
        }

        public static void AddScene(string name, Action build)
        {
            SceneManager.s_scenes[name] = build;
        }

        public static void AddLayer(string name, int index)
        {
            LayerMask.s_layers[name] = index;
        }

        public static void Step(float seconds)
        {
            int frames = Math.Max(1, (int)Math.Round(seconds / Engine.FrameTime));
            for (int i = 0; i < frames; i++)
            {
                frame(null);
            }
        }

        // one frame; `input` runs first, inside the frame, as the event system would
        static void frame(Action input)
        {
            s_inFrame = true;
            try
            {
                if (input != null)
                {
                    try
                    {
                        input();
                    }
                    catch (Exception e)
                    {
                        Engine.logException(e);
                    }
                }
                Engine.step();
            }
            finally
            {
                s_inFrame = false;
                Input.clear();
            }
            if (SceneManager.s_pending != null)
            {
                string scene = SceneManager.s_pending;
                SceneManager.s_pending = null;
                SceneManager.LoadScene(scene);
            }
        }

        public static void Run(TextReader input, TextWriter output)
        {
            Step(Engine.FrameTime);
            string line;
            while ((line = input.ReadLine()) != null)
            {
                output.WriteLine("> " + line);
                if (line.Trim() == "quit")
                {
                    break;
                }
                output.Write(Execute(line));
                output.Flush();
            }
            output.Write(Execute("quit"));
        }

        public static string Execute(string line)
        {
            TextWriter keep = Debug.s_out;
            StringWriter captured = new StringWriter();
            Debug.s_out = captured;
            try
            {
                command(line.Trim(), captured);
            }
            finally
            {
                Debug.s_out = keep;
            }
            return captured.ToString();
        }

        static void command(string line, TextWriter output)
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0 || words[0].StartsWith("#"))
            {
                return;
            }
            string rest = line.Substring(words[0].Length).Trim();
            string last = words[words.Length - 1];
            string target = words.Length > 2 ? rest.Substring(0, rest.Length - last.Length).Trim() : rest;
            GameObject go;
            switch (words[0])
            {
                case "wait":
                    Step(float.Parse(rest, CultureInfo.InvariantCulture));
                    return;
                case "seed":
                    Random.InitState(int.Parse(rest));
                    return;
                case "quit":
                    Engine.sendAll("OnApplicationQuit");
                    PlayerPrefs.Save();
                    return;
                case "show":
                    go = rest.Length == 0 ? null : find(rest, output);
                    if (rest.Length == 0 || go != null)
                    {
                        output.Write(show(go));
                    }
                    return;
                case "key":
                    if (!Enum.TryParse(rest, true, out KeyCode key))
                    {
                        output.WriteLine("no key " + rest);
                        return;
                    }
                    frame(() => Input.s_keyDown = key);
                    return;
                case "swipe":
                    int fingers = int.Parse(words[1]);
                    float pixels = float.Parse(words[2], CultureInfo.InvariantCulture);
                    foreach (TouchPhase phase in new[] { TouchPhase.Began, TouchPhase.Moved, TouchPhase.Ended })
                    {
                        frame(() =>
                        {
                            for (int i = 0; i < fingers; i++)
                            {
                                Vector2 pos = new Vector2(100f + 150f * i, 200f + (phase == TouchPhase.Began ? 0f : pixels));
                                Input.s_touches.Add(new Touch { fingerId = i, position = pos, phase = phase });
                            }
                        });
                    }
                    return;
            }
            go = find(words[0] == "click" || words[0] == "tap" || words[0] == "press" || words[0] == "release" ? rest : target, output);
            if (go == null)
            {
                return;
            }
            if (!go.activeInHierarchy)
            {
                output.WriteLine(go.name + " is not shown");
                return;
            }
            switch (words[0])
            {
                case "click":
                    Button button = go.GetComponent<Button>();
                    // This invokes onClick directly, so the button fires even when not
                    // interactable, unlike a Unity click through the event system.
                    frame(() => button.onClick.Invoke());
                    return;
                case "toggle":
                    Toggle toggle = go.GetComponent<Toggle>();
                    frame(() => toggle.isOn = last == "on");
                    return;
                case "set":
                    Scrollbar bar = go.GetComponent<Scrollbar>();
                    frame(() => bar.value = float.Parse(last, CultureInfo.InvariantCulture));
                    return;
                case "tap":
                    Camera cam = Object.FindObjectsOfType<Camera>()[0];
                    frame(() =>
                    {
                        Input.s_mousePosition = cam.WorldToScreenPoint(go.transform.position);
                        Input.s_mouseDown = true;
                        Input.s_mouseHeld = true;
                    });
                    return;
                case "press":
                    // Blank event data and no raycast, so the object gets the press even when
                    // something covers it, unlike Unity's event system.
                    frame(() => go.GetComponent<IPointerDownHandler>().OnPointerDown(new PointerEventData()));
                    return;
                case "release":
                    frame(() => go.GetComponent<IPointerUpHandler>().OnPointerUp(new PointerEventData()));
                    return;
            }
            output.WriteLine("unknown command: " + line);
        }

        // by GameObject name or path (A/B/C); shown objects first
        static GameObject find(string name, TextWriter output)
        {
            string[] parts = name.Split(new[] { '/' }, 2);
            GameObject found = null;
            foreach (GameObject go in Engine.s_objects)
            {
                if (go.name != parts[0])
                {
                    continue;
                }
                Transform t = parts.Length > 1 ? go.transform.Find(parts[1]) : go.transform;
                if (t != null && (found == null || (!found.activeInHierarchy && t.gameObject.activeInHierarchy)))
                {
                    found = t.gameObject;
                }
            }
            if (found == null)
            {
                output.WriteLine("no object " + name);
            }
            return found;
        }

        static string show(GameObject root)
        {
            StringBuilder sb = new StringBuilder();
            foreach (GameObject go in Engine.s_objects.ToArray())
            {
                if (root == null ? go.transform.parent == null && go.activeSelf : go == root)
                {
                    describe(go.transform, 0, sb);
                }
            }
            if (root == null)
            {
                foreach (string label in GUI.s_labels)
                {
                    sb.AppendLine(label);
                }
            }
            return sb.ToString();
        }

        static void describe(Transform t, int depth, StringBuilder sb)
        {
            GameObject go = t.gameObject;
            Vector3 p = t.position;
            sb.Append(new string(' ', depth * 2)).Append(go.name).Append(string.Format(CultureInfo.InvariantCulture, " ({0:F1}, {1:F1})", p.x, p.y));
            if (!go.activeInHierarchy)
            {
                sb.Append(" hidden");
            }
            foreach (Component c in go.m_components)
            {
                sb.Append(what(c));
            }
            sb.AppendLine();
            foreach (Transform child in t.m_children)
            {
                if (child.gameObject.activeSelf)
                {
                    describe(child, depth + 1, sb);
                }
            }
        }

        static string what(Component c)
        {
            switch (c)
            {
                case Text text when text.enabled:
                    string shown = " text \"" + text.text.Replace("\n", "\\n") + "\"" + (text.color.Equals(Color.white) ? "" : " " + text.color);
                    if (text.GetComponent<BaseMeshEffect>() != null)
                    {
                        float min = float.MaxValue;
                        float max = float.MinValue;
                        foreach (UIVertex v in text.draw())
                        {
                            min = Math.Min(min, v.position.x);
                            max = Math.Max(max, v.position.x);
                        }
                        shown += string.Format(CultureInfo.InvariantCulture, " width {0:F1}", max - min);
                    }
                    return shown;
                case Image image when image.enabled:
                    return " image " + (image.sprite == null ? "none" : image.sprite.name);
                case SpriteRenderer sr:
                    return " sprite " + (sr.sprite == null ? "none" : sr.sprite.name) + (sr.color.Equals(Color.white) ? "" : " " + sr.color);
                case TextMesh mesh:
                    return " label \"" + mesh.text + "\"";
                case Animator anim when anim.enabled && anim.m_state != "":
                    return string.Format(CultureInfo.InvariantCulture, " anim {0} {1:F2}", anim.m_state, anim.m_stateTime);
                case ParticleSystem ps when ps.isPlaying:
                    return " particles";
                case Toggle toggle:
                    return toggle.isOn ? " on" : " off";
                case Scrollbar bar:
                    return string.Format(CultureInfo.InvariantCulture, " value {0:F2}", bar.value);
                case Button:
                    return " button";
                case AudioSource audio:
                    string heard = audio.isPlaying ? " audio " + audio.clip.name + (audio.mute ? " muted" : "") : "";
                    if (audio.m_oneShots.Count > 0)
                    {
                        heard += " played " + string.Join(",", audio.m_oneShots);
                        audio.m_oneShots.Clear();
                    }
                    return heard;
            }
            return "";
        }
    }
}
