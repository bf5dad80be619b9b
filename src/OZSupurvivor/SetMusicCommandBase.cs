/*
 * Carries a music category and a play point as two unchecked strings; either may be null or empty,
 * and nothing here checks that the play point belongs to the category.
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

    public class SetMusicCommandBase
    {
        private string _PlayPoint;
        
        private string _Category;

        public string PlayPoint
        {
            get { return _PlayPoint; }
            set { _PlayPoint = value; }
        }

        public string Category
        {
            get { return _Category; }
            set { _Category = value; }
        }
    }
}
