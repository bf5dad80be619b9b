/*
 * Groups the descriptive data of one game event: its type, a trigger string, a title, a serial,
 * and quest, direction and tutorial detail objects. All are plain unchecked properties, and
 * nothing here ties EventType to which detail object is filled, so a reader cannot rely on that
 * pairing without checking it.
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

    public class OZEventInfoBase
    {
        private OZEventType _EventType;

        /// <summary>
        /// Stored as raw text; nothing here parses or validates it.
        /// </summary>
        private string _Trigger;

        private string _Title;

        /// <summary>
        /// Uses the same OZEventSerial type as TutorialSerial in OZTutorialInfoBase.
        /// </summary>
        private OZEventSerial _EventSerial;

        private OZQuestInfo _QuestInfo;

        private OZDirectionInfo _DirectionInfo;

        private OZTutorialInfo _TutorialInfo;

        public OZEventType EventType
        {
            get { return _EventType; }
            set { _EventType = value; }
        }

        public string Trigger
        {
            get { return _Trigger; }
            set { _Trigger = value; }
        }

        public string Title
        {
            get { return _Title; }
            set { _Title = value; }
        }

        public OZEventSerial EventSerial
        {
            get { return _EventSerial; }
            set { _EventSerial = value; }
        }

        public OZQuestInfo QuestInfo
        {
            get { return _QuestInfo; }
            set { _QuestInfo = value; }
        }

        public OZDirectionInfo DirectionInfo
        {
            get { return _DirectionInfo; }
            set { _DirectionInfo = value; }
        }

        public OZTutorialInfo TutorialInfo
        {
            get { return _TutorialInfo; }
            set { _TutorialInfo = value; }
        }
    }
}
