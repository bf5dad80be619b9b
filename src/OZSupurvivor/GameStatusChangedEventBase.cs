/*
 * Records a game-status transition as before/after pairs, previous and current status, event type
 * and popup type, plus a separate change type. All seven values are plain properties, and nothing
 * here checks that the pairs differ or agree with each other.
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

    public class GameStatusChangedEventBase
    {
        /// <summary>
        /// Read against _Status, this lets a handler tell entering a status from staying in it;
        /// QuestUIService, for example, hides the quest UI on Popup only when the previous status
        /// was not already Popup.
        /// </summary>
        private GameStatus _PrevStatus;

        private GameStatus _Status;
        
        private OZEventType _PrevEventType;
        
        private OZEventType _EventType;
        
        private OZPopupType _PrevPopupType;
        
        private OZPopupType _PopupType;

        /// <summary>
        /// Set independently of the three pairs; nothing here derives it from them, so it can
        /// disagree with what the pairs show.
        /// </summary>
        private GameStatusChangeType _ChangeType;

        public GameStatus PrevStatus
        {
            get { return _PrevStatus; }
            set { _PrevStatus = value; }
        }

        public GameStatus Status
        {
            get { return _Status; }
            set { _Status = value; }
        }

        public OZEventType PrevEventType
        {
            get { return _PrevEventType; }
            set { _PrevEventType = value; }
        }

        public OZEventType EventType
        {
            get { return _EventType; }
            set { _EventType = value; }
        }

        public OZPopupType PrevPopupType
        {
            get { return _PrevPopupType; }
            set { _PrevPopupType = value; }
        }

        public OZPopupType PopupType
        {
            get { return _PopupType; }
            set { _PopupType = value; }
        }

        public GameStatusChangeType ChangeType
        {
            get { return _ChangeType; }
            set { _ChangeType = value; }
        }
    }
}
