/*
 * Asks for a channel, named by string, to move to a volume over a duration. No range is enforced,
 * so negative or out-of-range volumes and a zero duration are stored as given, and their meaning
 * is left to whoever handles the command.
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

    public class SetVolumeCommandBase
    {
        private string _ChannelName;
        
        private float _Volume;

        private float _Duration;

        public string ChannelName
        {
            get { return _ChannelName; }
            set { _ChannelName = value; }
        }

        public float Volume
        {
            get { return _Volume; }
            set { _Volume = value; }
        }

        public float Duration
        {
            get { return _Duration; }
            set { _Duration = value; }
        }
    }
}
