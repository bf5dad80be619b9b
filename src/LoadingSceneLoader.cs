using System;
using System.Collections;
using System.Linq;
using uFrame.Kernel;
using UniRx;
using UnityEngine;

/// <summary>
/// Runs LoadingScene: publishes LoadingStartEvent, shows the black screen or a hint, loads the
/// next scene with its own settings, waits for that scene's SceneSetupEvent End, unloads
/// LoadingScene and then publishes LoadingEndEvent with the next scene's name.
/// </summary>
public class LoadingSceneLoader : SceneLoader<LoadingScene>
{
    protected override IEnumerator LoadScene(LoadingScene scene, Action<float, string> progressDelegate)
    {
        var settings = scene.Settings;
        // Without settings (or a target) there is nothing to load, and the screen just stays.
        if (settings == null || string.IsNullOrEmpty(settings.nextScene)) yield break;

        EventAggregator.Publish(new LoadingStartEvent());

        var view = scene.GetComponentsInChildren<LoadingUIView>(true).FirstOrDefault();
        if (view != null) view.ShowLoading(settings.loadingType);

        // The loading itself runs on this loader (on the kernel), so it outlives LoadingScene.
        StartCoroutine(LoadNextScene(scene.Name, settings, view));
    }

    private IEnumerator LoadNextScene(string loadingSceneName, LoadingSceneSettings settings, LoadingUIView view)
    {
        bool nextSceneReady = false, loadingSceneGone = false;
        var setupEnd = EventAggregator.GetEvent<SceneSetupEvent>().Where(a => a.State == SceneSetupEventState.End)
            .Subscribe(_ => nextSceneReady = true);
        var destructed = EventAggregator.GetEvent<SceneLoaderEvent>().Where(a => a.State == SceneState.Destructed && a.Name == loadingSceneName)
            .Subscribe(_ => loadingSceneGone = true);

        SetProgress(view, 0f);
        EventAggregator.Publish(new LoadSceneCommand() { SceneName = settings.nextScene, Settings = settings.sceneSettings });

        while (!nextSceneReady) yield return null;
        setupEnd.Dispose();

        SetProgress(view, 1f);
        if (view != null && view.LoadingUI != null) view.LoadingUI.IsLevelLoaded = true;

        EventAggregator.Publish(new UnloadSceneCommand() { SceneName = loadingSceneName });
        while (!loadingSceneGone) yield return null;
        destructed.Dispose();

        EventAggregator.Publish(new LoadingEndEvent() { NextLevel = settings.nextScene });
    }

    private static void SetProgress(LoadingUIView view, float progress)
    {
        if (view != null && view && view.LoadingUI != null) view.LoadingUI.Progress = progress;
    }

    protected override IEnumerator UnloadScene(LoadingScene scene, Action<float, string> progressDelegate)
    {
        yield break;
    }
}
