/*
 * Carries the name of one effect sound as a plain string property; null or empty values pass
 * through unchecked.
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
    
    public class PlayEffectSoundBase
    {
        private string _soundName;

        public string soundName
        {
            get { return _soundName; }
            set { _soundName = value; }
        }
    }
}
