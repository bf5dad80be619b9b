/*
 * Carries one state value for the level-end phase; nothing else travels with it, so subscribers
 * learn only which phase was reached.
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

    public class LevelEndReadyEventBase
    {
        private LevelEndReadyEventState _State;

        public LevelEndReadyEventState State
        {
            get { return _State; }
            set { _State = value; }
        }
    }
}
