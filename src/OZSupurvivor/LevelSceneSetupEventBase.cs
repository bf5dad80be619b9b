/*
 * Carries a setup phase and the level scene being set up. LevelSceneService assigns LevelScene
 * only when publishing the Instantiated phase, so for its other phases the scene stays unset.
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

    public class LevelSceneSetupEventBase
    {
        private LevelSceneSetupEventState _State;

        private LevelScene _LevelScene;

        public LevelSceneSetupEventState State
        {
            get { return _State; }
            set { _State = value; }
        }

        public LevelScene LevelScene
        {
            get { return _LevelScene; }
            set { _LevelScene = value; }
        }
    }
}
