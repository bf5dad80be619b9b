/*
 * An empty command type with no fields; sending it is the entire message.
 */
using UnityEngine;
using uFrame.MVVM;
using UniRx;
using uFrame.Kernel;
using ozlib;
using UnityEngine.Events;

//@Command
public class RequestGalleryObjectExistCommand : RequestGalleryObjectExistCommandBase
{
}

public class RequestGalleryObjectExistCommandBase
{
}
