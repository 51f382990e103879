/*
 * Stand-in for the Unity engine: rendering, audio, resources, application, input, time and the
 * small classes and attributes that the scripts name.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class Material : Object
    {
        readonly Dictionary<string, float> m_Floats;

        public Material(string name)
        {
            this.name = name;
            m_Floats = new Dictionary<string, float>();
        }

        internal Material(Material source)
        {
            name = source.name + " (Instance)";
            m_Floats = new Dictionary<string, float>(source.m_Floats);
        }

        public void SetFloat(string name, float value)
        {
            m_Floats[name] = value;
        }

        public float GetFloat(string name)
        {
            return m_Floats.TryGetValue(name, out float value) ? value : 0;
        }
    }

    public class Renderer : Component
    {
        Material m_Shared;
        Material m_Own;

        /// <summary>The renderer's own copy, made at the first get after a set.</summary>
        public Material material
        {
            get => m_Own ?? (m_Shared is null ? null : m_Own = new Material(m_Shared));
            set
            {
                m_Shared = value;
                m_Own = null;
            }
        }
    }

    public class Camera : Behaviour
    {
        /// <summary>The first enabled Camera on an active object tagged "MainCamera".</summary>
        public static Camera main => Engine.Live()
            .Where(g => g.activeInHierarchy && g.tag == "MainCamera")
            .Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }
    }

    public class GUIText : Behaviour
    {
        public string text;
    }

    public static class RenderSettings
    {
        public static Material skybox;
    }

    public static class Cursor
    {
        public static bool visible = true;
    }

    public static class Screen
    {
        public static bool lockCursor;
    }

    public static class Resources
    {
        static readonly Dictionary<string, Object> s_Assets = new Dictionary<string, Object>();

        public static Object Load(string path)
        {
            return s_Assets.TryGetValue(path, out Object asset) ? asset : null;
        }

        /// <summary>The host's: puts an asset at a path; a GameObject leaves the scene.</summary>
        public static void Put(string path, Object asset)
        {
            if (asset is GameObject g)
            {
                g.asset = true;
            }
            s_Assets[path] = asset;
        }
    }

    public static class Application
    {
        public static string persistentDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "PinTu");

        /// <summary>Set by Quit; the host's frame loop ends on it.</summary>
        public static bool quitting;

        public static void Quit()
        {
            quitting = true;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Time
    {
        public static float deltaTime = 1 / 60f;
    }

    /// <summary>Buttons and keys go down and up when the host says, and read so for one frame.</summary>
    public static class Input
    {
        static readonly HashSet<string> s_Down = new HashSet<string>(), s_Up = new HashSet<string>();
        static readonly Dictionary<string, float> s_Axes = new Dictionary<string, float>();

        public static bool GetButtonDown(string buttonName) => s_Down.Contains(buttonName);
        public static bool GetButtonUp(string buttonName) => s_Up.Contains(buttonName);
        public static bool GetKeyDown(string name) => s_Down.Contains(name);
        public static float GetAxis(string axisName) => s_Axes.TryGetValue(axisName, out float value) ? value : 0;

        /// <summary>The host's: a button or key goes down (true) or up (false) in the next frame.</summary>
        public static void Press(string name, bool down)
        {
            (down ? s_Down : s_Up).Add(name);
        }

        /// <summary>The host's: sets an axis until set again.</summary>
        public static void SetAxis(string axisName, float value)
        {
            s_Axes[axisName] = value;
        }

        internal static void EndFrame()
        {
            s_Down.Clear();
            s_Up.Clear();
        }
    }

    public class SerializeField : Attribute
    {
    }

    public class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName)
        {
        }
    }
}
