/*
 * Carries the name of the level to load next; LevelSceneService starts a level only when this name
 * contains "Level_".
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
    
    public class LoadingEndEventBase
    {
        private string _NextLevel;

        public string NextLevel
        {
            get { return _NextLevel; }
            set { _NextLevel = value; }
        }
    }
}
