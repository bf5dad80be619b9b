/*
 * Carries a single debug-mode flag, false by default; only the flag travels with the command, so
 * handlers see nothing else about the reset.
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

    public class ResetAllDataCommandBase
    {
        private bool _DebugMode;

        public bool DebugMode
        {
            get { return _DebugMode; }
            set { _DebugMode = value; }
        }
    }
}
