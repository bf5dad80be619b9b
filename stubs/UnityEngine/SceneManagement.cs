// Stand-in for UnityEngine.SceneManagement: scenes are loaded and unloaded by name through a
// table of builders that the host gives (SceneManager.Table). Written for this project.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public struct Scene
    {
        public string name { get; internal set; }
        public bool isLoaded { get { return name != null && SceneManager.loaded.Contains(name); } }
        public GameObject[] GetRootGameObjects() { return Engine.RootsOfScene(name).ToArray(); }
    }

    public static class SceneManager
    {
        /// <summary>Every scene the game loads, by name: the builder creates its objects.</summary>
        public static readonly Dictionary<string, Action> Table = new Dictionary<string, Action>();
        internal static readonly List<string> loaded = new List<string>();

        public static int sceneCount { get { return loaded.Count; } }
        public static Scene GetActiveScene() { return new Scene { name = Engine.ActiveScene }; }
        public static Scene GetSceneByName(string name) { return new Scene { name = loaded.Contains(name) ? name : null }; }

        public static void LoadScene(string name) { LoadScene(name, LoadSceneMode.Single); }
        public static void LoadScene(string name, LoadSceneMode mode) { LoadSceneAsync(name, mode); }

        /// <summary>
        /// Everything happens within this call, unlike Unity, which finishes the load over later
        /// frames, even for LoadScene: the scene's objects exist when it returns, and the operation
        /// comes back already done.
        /// </summary>
        public static AsyncOperation LoadSceneAsync(string name, LoadSceneMode mode = LoadSceneMode.Single)
        {
            Action build;
            if (!Table.TryGetValue(name, out build)) { Debug.LogError("Scene '" + name + "' is not in the scene table"); return null; }
            if (mode == LoadSceneMode.Single) foreach (var s in loaded.ToList()) UnloadSceneAsync(s);
            loaded.Add(name);
            if (Engine.ActiveScene == null || mode == LoadSceneMode.Single) Engine.ActiveScene = name;
            Engine.Load(name, build);
            return new AsyncOperation { isDone = true };
        }

        public static AsyncOperation UnloadSceneAsync(string name)
        {
            if (!loaded.Remove(name)) return null;
            foreach (var root in Engine.RootsOfScene(name).ToList()) Object.DestroyImmediate(root);
            if (Engine.ActiveScene == name) Engine.ActiveScene = loaded.FirstOrDefault();
            return new AsyncOperation { isDone = true };
        }

        internal static void Clear() { loaded.Clear(); }
    }
}
