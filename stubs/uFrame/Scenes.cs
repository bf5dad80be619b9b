// Stand-in for uFrame's scene management (scene roots, scene loaders, Load/UnloadSceneCommand,
// SceneLoaderEvent): a small working replacement written for this project from its callers in src.
// Scenes load through UnityEngine.SceneManagement.SceneManager over the host's scene table.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UniRx;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace uFrame.Kernel
{
    public interface ISceneSettings { }

    public enum SceneState { Loading, Update, Loaded, Unloading, Destructed }

    public class SceneLoaderEvent
    {
        public SceneState State;
        public IScene SceneRoot;
        public string Name;
        public float Progress;
        public string ProgressMessage;
    }

    public class LoadSceneCommand
    {
        public string SceneName;
        public ISceneSettings Settings;
        public bool RestrictToSingleScene;
    }

    public class UnloadSceneCommand
    {
        public string SceneName;
    }

    public class SceneAwakeEvent
    {
        public IScene Scene;
    }

    public interface IScene
    {
        string Name { get; set; }
        ISceneSettings _SettingsObject { get; set; }
        Transform transform { get; }
    }

    /// <summary>The root object of a scene: it registers with the kernel when the kernel is loaded.</summary>
    public class Scene : uFrameComponent, IScene
    {
        public string Name { get; set; }
        public ISceneSettings _SettingsObject { get; set; }
        public virtual string DefaultKernelScene { get { return "KernelScene"; } }

        protected override IEnumerator Start()
        {
            if (string.IsNullOrEmpty(Name)) Name = gameObject.scene.name;
            while (!uFrameKernel.IsKernelLoaded) yield return null;
            // This root only waits for the kernel here and never reads DefaultKernelScene.
            // uFrame's scene root, when started without a loaded kernel, loads its kernel scene
            // additively itself.
            SceneManagementService.SceneAwake(this);
            KernelLoading();
            KernelLoaded();
        }
    }

    public interface ISceneLoader
    {
        Type SceneType { get; }
        IEnumerator Load(IScene scene, Action<float, string> progress);
        IEnumerator Unload(IScene scene, Action<float, string> progress);
    }

    /// <summary>Sets up (and tears down) one type of scene root; found by the scene type it names.</summary>
    public abstract class SceneLoader<T> : SystemLoader, ISceneLoader where T : IScene
    {
        public Type SceneType { get { return typeof(T); } }
        protected abstract IEnumerator LoadScene(T scene, Action<float, string> progressDelegate);
        protected abstract IEnumerator UnloadScene(T scene, Action<float, string> progressDelegate);
        public IEnumerator Load(IScene scene, Action<float, string> progress) { return LoadScene((T)scene, progress); }
        public IEnumerator Unload(IScene scene, Action<float, string> progress) { return UnloadScene((T)scene, progress); }
    }

    /// <summary>
    /// Loads and unloads scenes on Load/UnloadSceneCommand, runs each scene root's loader and
    /// publishes SceneLoaderEvent Loaded / Destructed. Registered with the kernel's services.
    /// </summary>
    public class SceneManagementService : SystemServiceMonoBehavior
    {
        static SceneManagementService instance;
        readonly List<IScene> scenes = new List<IScene>();
        readonly Dictionary<string, ISceneSettings> settingsFor = new Dictionary<string, ISceneSettings>();
        public List<IScene> LoadedScenes { get { return scenes; } }

        public override void Setup()
        {
            base.Setup();
            instance = this;
            OnEvent<LoadSceneCommand>().Subscribe(c => StartCoroutine(LoadScene(c))).DisposeWith(this);
            OnEvent<UnloadSceneCommand>().Subscribe(c => StartCoroutine(UnloadScene(c.SceneName))).DisposeWith(this);
        }

        IEnumerator LoadScene(LoadSceneCommand command)
        {
            // RestrictToSingleScene is not read, so a scene that is already loaded is loaded again
            // additively. uFrame skips the load when that flag is set and a scene of that name is
            // already loaded.
            if (command.Settings != null) settingsFor[command.SceneName] = command.Settings;
            yield return SceneManager.LoadSceneAsync(command.SceneName, LoadSceneMode.Additive);
        }

        IEnumerator UnloadScene(string name)
        {
            var scene = scenes.FirstOrDefault(s => s.Name == name);
            if (scene != null)
            {
                var loader = LoaderFor(scene);
                if (loader != null) yield return StartCoroutine(loader.Unload(scene, (p, m) => { }));
                scenes.Remove(scene);
            }
            yield return SceneManager.UnloadSceneAsync(name);
            Publish(new SceneLoaderEvent { State = SceneState.Destructed, SceneRoot = scene, Name = name });
        }

        static ISceneLoader LoaderFor(IScene scene)
        {
            return uFrameKernel.Instance.SystemLoaders.OfType<ISceneLoader>()
                .Where(l => l.SceneType.IsInstanceOfType(scene))
                .OrderByDescending(l => Depth(l.SceneType)).FirstOrDefault();
        }

        static int Depth(Type t) { int d = 0; for (; t != null; t = t.BaseType) d++; return d; }

        /// <summary>A scene root has started: it gets its settings, runs its loader, then Loaded is published.</summary>
        internal static void SceneAwake(Scene scene)
        {
            if (instance == null) return;
            instance.scenes.Add(scene);
            ISceneSettings settings;
            if (instance.settingsFor.TryGetValue(scene.Name, out settings)) { scene._SettingsObject = settings; instance.settingsFor.Remove(scene.Name); }
            Debug.Log("Scene root registered: " + scene.Name + " (" + scene.GetType().Name + ")");
            instance.Publish(new SceneAwakeEvent { Scene = scene });
            instance.StartCoroutine(instance.RunLoader(scene));
        }

        IEnumerator RunLoader(IScene scene)
        {
            Publish(new SceneLoaderEvent { State = SceneState.Loading, SceneRoot = scene, Name = scene.Name });
            var loader = LoaderFor(scene);
            if (loader != null) yield return StartCoroutine(loader.Load(scene, (p, m) =>
                Publish(new SceneLoaderEvent { State = SceneState.Update, SceneRoot = scene, Name = scene.Name, Progress = p, ProgressMessage = m })));
            Publish(new SceneLoaderEvent { State = SceneState.Loaded, SceneRoot = scene, Name = scene.Name });
        }
    }
}
