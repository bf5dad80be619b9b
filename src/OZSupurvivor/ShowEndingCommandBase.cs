namespace OZSupurvivor
{
    using uFrame.Attributes;
    using uFrame.Kernel;
    using UnityEngine;

    /// <summary>
    /// Carries nothing; GameManagerService only notes that the ending was asked for.
    /// </summary>
    public class ShowEndingCommandBase
    {
    }
}
