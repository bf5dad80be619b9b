namespace OZSupurvivor
{
    using System;
    using System.Linq;
    using uFrame.IOC;
    using uFrame.Kernel;
    using UniRx;
    using UnityEngine;

    /// <summary>
    /// Service of the level-group portal locks. It handles no command of its own; OZPortalService
    /// subscribes to the conversation events in Setup.
    /// </summary>
    public class OZPortalServiceBase : uFrame.Kernel.SystemServiceMonoBehavior
    {
        public override void Setup()
        {
            base.Setup();
        }
    }
}
