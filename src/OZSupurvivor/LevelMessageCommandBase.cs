/*
 * Carries a single message string through an unchecked property; null or empty values are stored
 * as given and reach whatever consumes the command.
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

    public class LevelMessageCommandBase
    {
        private string _Message;

        public string Message
        {
            get { return _Message; }
            set { _Message = value; }
        }
    }
}
