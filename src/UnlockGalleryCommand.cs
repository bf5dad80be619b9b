/*
 * Serializable uFrame view-model command carrying a gallery name, a description index and a save
 * flag, each held in a private Unity-serialized field behind a plain get/set property.
 */
using UnityEngine;
using System;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using UniRx;
using UniRx.Async;
using uFrame.Attributes;

[Serializable]
[uFrameCommand]
public class UnlockGalleryCommand : ViewModelCommand
{
	[SerializeField]
    private string _galleryName;
    public string galleryName
    {
        get { return _galleryName; }
        set { _galleryName = value; }
    }

	[SerializeField]
    private int _descriptionIndex;
    public int descriptionIndex
    {
        get { return _descriptionIndex; }
        set { _descriptionIndex = value; }
    }

	[SerializeField]
    private bool _shouldSave;
    public bool shouldSave
    {
        get { return _shouldSave; }
        set { _shouldSave = value; }
    }
}
