/*
 * Carries one state value for a reset phase; nothing else is stored, so subscribers learn only
 * which phase of the reset was reached.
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

    public class ResetAllDataEventBase
    {
        private ResetAllDataEventState _State;

        public ResetAllDataEventState State
        {
            get { return _State; }
            set { _State = value; }
        }
    }
}
