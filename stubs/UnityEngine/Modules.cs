/*
 * Stand-in for the Unity engine: the UI Image, scene loading, VR settings, and the two Windows
 * holographic namespaces that the scripts name only in a using.
 */
using System;

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Color color = new Color(1, 1, 1, 1);
        public float fillAmount = 1;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        static Scene s_Active;
        static string s_Pending;

        /// <summary>Raised once a load has cleared the old scene, so that the host builds the new one.</summary>
        public static event Action<Scene> sceneLoaded;

        public static Scene GetActiveScene()
        {
            return s_Active;
        }

        /// <summary>Takes effect at the end of the frame.</summary>
        public static void LoadScene(string sceneName)
        {
            s_Pending = sceneName;
        }

        internal static void LoadPending()
        {
            if (s_Pending is null)
            {
                return;
            }
            Engine.Clear();
            s_Active = new Scene { name = s_Pending };
            s_Pending = null;
            sceneLoaded?.Invoke(s_Active);
        }
    }
}

namespace UnityEngine.VR
{
    public static class VRSettings
    {
        public static float renderScale = 1;
    }
}

namespace UnityEngine.VR.WSA
{
    public class WorldAnchor : Component
    {
    }
}

namespace UnityEngine.VR.WSA.Persistence
{
    public class WorldAnchorStore
    {
    }
}
