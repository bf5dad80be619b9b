/*
 * Carries a level scene, a start-ready phase and a first-level flag. LevelSceneService sets the
 * scene only on the Start phase and the flag only on End, so a reader must check the phase before
 * relying on either value.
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

    public class LevelStartReadyEventBase
    {
        private LevelScene _LevelScene;

        private LevelStartReadyEventState _State;

        private bool _IsFirstLevelSincePlay;

        public LevelScene LevelScene
        {
            get { return _LevelScene; }
            set { _LevelScene = value; }
        }

        public LevelStartReadyEventState State
        {
            get { return _State; }
            set { _State = value; }
        }

        public bool IsFirstLevelSincePlay
        {
            get { return _IsFirstLevelSincePlay; }
            set { _IsFirstLevelSincePlay = value; }
        }
    }
}
