/*
 * Holds two integer values, a stone count and a stone size, as plain get/set properties with no
 * validation, so zero or negative numbers are stored exactly as given.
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

    public class AddQuestNodeCommandBase
    {
        private int _StoneNum;

        private int _StoneSize;

        public int StoneNum
        {
            get { return _StoneNum; }
            set { _StoneNum = value; }
        }

        public int StoneSize
        {
            get { return _StoneSize; }
            set { _StoneSize = value; }
        }
    }
}
