/*
 * An event payload holding a single float, readTime; the code sets no unit or range for it.
 */
using UnityEngine;
using uFrame.MVVM.Services;
using uFrame.Serialization;
using uFrame.MVVM;

//@Event
public class AnalyticsGalleryPopupReadEvent : AnalyticsGalleryPopupReadEventBase
{
}

public class AnalyticsGalleryPopupReadEventBase
{
	private float _readTime;
	
	public float readTime
	{
		get { return _readTime; }
		set { _readTime = value; }
	}
}
