/*
 * Declares an empty class with no fields or members, so only its type carries any meaning to code
 * that handles it.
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

    public class EventConditionDataChangedFromDebugEventBase
    {
    }
}
