/*
 * Describes one scene swap: the scene to unload, the scene to load, whether to fade out first, a
 * loading type, and settings for the next scene. SceneTransitionService ignores a transition when
 * either name is null or empty, and hands the last two values on to the loading scene's settings.
 */
namespace OZSupurvivor
{
    using Entitas;
    using uFrame.Attributes;
    using uFrame.ECS;
    using uFrame.Kernel;
    using uFrame.Serialization;
    using uFrame.Systems;
    using UnityEngine;
    using uFrame.Kernel.Serialization;

    public class SceneTransitionCommandBase
    {
        private string _UnloadSceneName;
        
        private string _LoadSceneName;

        /// <summary>
        /// Only a true value adds the fade and its 2-second wait.
        /// </summary>
        private bool _IsFadeOut;
    
        private LoadingType _LoadingType;
    
        private uFrame.Kernel.ISceneSettings _SceneSettings;

        public string UnloadSceneName
        {
            get { return _UnloadSceneName; }
            set { _UnloadSceneName = value; }
        }

        public string LoadSceneName
        {
            get { return _LoadSceneName; }
            set { _LoadSceneName = value; }
        }

        public bool IsFadeOut
        {
            get { return _IsFadeOut; }
            set { _IsFadeOut = value; }
        }

        public LoadingType LoadingType
        {
            get { return _LoadingType; }
            set { _LoadingType = value; }
        }

        public uFrame.Kernel.ISceneSettings SceneSettings
        {
            get { return _SceneSettings; }
            set { _SceneSettings = value; }
        }
    }
}
