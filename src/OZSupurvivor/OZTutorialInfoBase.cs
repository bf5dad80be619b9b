/*
 * Pairs a tutorial's main name with its serial as two unchecked properties; the serial uses the
 * same OZEventSerial type as the event serial in OZEventInfoBase.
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

    public class OZTutorialInfoBase
    {
        private string _MainName;

        private OZEventSerial _TutorialSerial;

        public string MainName
        {
            get { return _MainName; }
            set { _MainName = value; }
        }

        public OZEventSerial TutorialSerial
        {
            get { return _TutorialSerial; }
            set { _TutorialSerial = value; }
        }
    }
}
