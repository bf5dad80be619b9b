/*
 * Holds three unchecked strings: a level name and the names of its level group and world group.
 * Nothing links them, so a stored level group need not belong to the stored world group.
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

    public class OZLevelInfoBase
    {
        private string _LevelName;

        private string _LevelGroup;

        private string _WorldGroup;

        public string LevelName
        {
            get { return _LevelName; }
            set { _LevelName = value; }
        }

        public string LevelGroup
        {
            get { return _LevelGroup; }
            set { _LevelGroup = value; }
        }

        public string WorldGroup
        {
            get { return _WorldGroup; }
            set { _WorldGroup = value; }
        }
    }
}
