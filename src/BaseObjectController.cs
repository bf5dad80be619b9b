using UnityEngine;

/// <summary>
/// Shared logic of every field object controller: keeps the object of the latest setup, which the
/// derived controllers use as the target of their effects, and applies status changes.
/// </summary>
public class BaseObjectController : BaseObjectControllerBase
{
    /// <summary>
    /// The GameObject passed with the latest SetupObject handled by this controller.
    /// </summary>
    public GameObject gameObject { get; protected set; }

    public override void SetupObject(BaseObjectViewModel baseObject, GameObject go)
    {
        base.SetupObject(baseObject, go);
        gameObject = go;
    }

    /// <summary>
    /// Sets the status; the views react through their ObjectStatus binding.
    /// </summary>
    public override void SetObjectStatus(BaseObjectViewModel baseObject, ObjectStatus objectStatus)
    {
        base.SetObjectStatus(baseObject, objectStatus);
        if (baseObject != null)
            baseObject.ObjectStatus = objectStatus;
    }
}
