/*
 * Carries one state value for a scene-setup phase; LevelSceneService publishes it with End after a
 * level's Instantiated event.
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

    public class SceneSetupEventBase
    {
        private SceneSetupEventState _State;

        public SceneSetupEventState State
        {
            get { return _State; }
            set { _State = value; }
        }
    }
}
