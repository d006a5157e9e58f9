// Stand-in for the Unity engine's scene loading (UnityEngine.SceneManagement): not Unity's code; only the members this game calls.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; }
        internal Scene(string name) { this.name = name; }
    }

    /// <summary>Scenes are builders the host registers; a load happens at the start of the next Engine.Frame.</summary>
    public static class SceneManager
    {
        static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        static int pending = -1;
        static Scene active = new Scene("");

        public static Scene GetActiveScene() => active;

        public static void LoadScene(int sceneBuildIndex)
        {
            if (sceneBuildIndex < 0 || sceneBuildIndex >= scenes.Count)
            {
                Debug.LogError("Scene with build index " + sceneBuildIndex + " couldn't be loaded because it has not been added to the build settings.");
                return;
            }
            pending = sceneBuildIndex;
        }
        public static void LoadScene(string sceneName)
        {
            int i = scenes.FindIndex(s => s.name == sceneName);
            if (i < 0) { Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings."); return; }
            pending = i;
        }

        /// <summary>Host side: registers a scene; its build index is the registration order.</summary>
        public static void AddScene(string name, Action build) => scenes.Add((name, build));

        // Destroys the old scene's objects (not those kept by DontDestroyOnLoad), then builds the new one.
        internal static void LoadPending()
        {
            if (pending < 0) return;
            int i = pending;
            pending = -1;
            Engine.UnloadScene();
            active = new Scene(scenes[i].name);
            scenes[i].build();
        }
        internal static void Clear() { scenes.Clear(); pending = -1; active = new Scene(""); }
    }
}
