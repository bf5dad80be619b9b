/*
 * Holds a requested next game status, next event type and next popup type as plain get/set
 * properties with no validation. A field left unset keeps its type's default value, so a reader
 * cannot tell an unset field from one deliberately set to that default.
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

    public class GameStatusChangeCommandBase
    {
        private GameStatus _NextStatus;
        
        private OZEventType _NextEventType;
        
        private OZPopupType _NextPopupType;

        public GameStatus NextStatus
        {
            get { return _NextStatus; }
            set { _NextStatus = value; }
        }

        public OZEventType NextEventType
        {
            get { return _NextEventType; }
            set { _NextEventType = value; }
        }

        public OZPopupType NextPopupType
        {
            get { return _NextPopupType; }
            set { _NextPopupType = value; }
        }
    }
}
