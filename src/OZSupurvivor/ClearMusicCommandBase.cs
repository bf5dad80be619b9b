/*
 * Carries one category string through a plain property; nothing checks it, so null or empty values
 * reach whatever reads the command unchanged.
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

    public class ClearMusicCommandBase
    {
        private string _Category;

        public string Category
        {
            get { return _Category; }
            set { _Category = value; }
        }
    }
}
