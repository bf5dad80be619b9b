/*
 * A command naming a gallery and an integer description index; the index defaults to zero and no
 * range is checked here.
 */
using UnityEngine;
using uFrame.MVVM;
using ozlib;
using uFrame.Kernel;
using UniRx;
using UnityEngine.Events;

//@Command
public class ShowGalleryCommand : ShowGalleryCommandBase
{
}

public class ShowGalleryCommandBase
{
	private string _galleryName;
	
	public string galleryName
	{
		get { return _galleryName; }
		set { _galleryName = value; }
	}
	
	private int _descriptionIndex;
	
	public int descriptionIndex
	{
		get { return _descriptionIndex; }
		set { _descriptionIndex = value; }
	}
}
