/*
 * Carries one state value for a save phase; no other data travels with it, so subscribers react
 * only to which phase was reached.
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

    public class SaveAllDataEventBase
    {
        private SaveAllDataEventState _State;

        public SaveAllDataEventState State
        {
            get { return _State; }
            set { _State = value; }
        }
    }
}
