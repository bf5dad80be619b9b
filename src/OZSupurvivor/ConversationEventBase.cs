/*
 * Carries a conversation state, an event type and an event-info object through plain get/set
 * properties. None of the setters validates or relates the values, so any combination can be
 * stored, and a field left unset keeps its type's default.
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

    public class ConversationEventBase
    {
        private ConversationEventState _State;

        private OZEventType _EventType;

        private OZEventInfo _EventInfo;

        public ConversationEventState State
        {
            get { return _State; }
            set { _State = value; }
        }

        public OZEventType EventType
        {
            get { return _EventType; }
            set { _EventType = value; }
        }

        public OZEventInfo EventInfo
        {
            get { return _EventInfo; }
            set { _EventInfo = value; }
        }
    }
}
