/*
 * A command holding fade-in and fade-out durations; the constructor defaults them to 1 and 1.5, so
 * new RefreshMusicCommand(2f) gives fade-in 2 and fade-out 1.5.
 */
using UnityEngine;
using uFrame.MVVM;
using ozlib;
using uFrame.Kernel;
using UniRx;

//@Command
public class RefreshMusicCommand : RefreshMusicCommandBase
{
    public RefreshMusicCommand(float fiDuration = 1f, float foDuration = 1.5f)
    {
		fadeInDuration = fiDuration;
		fadeOutDuration = foDuration;
    }
}

public class RefreshMusicCommandBase
{
	private float _fadeInDuration;
	
	public float fadeInDuration
	{
		get { return _fadeInDuration; }
		set { _fadeInDuration = value; }
	}
	
	private float _fadeOutDuration;
	
	public float fadeOutDuration
	{
		get { return _fadeOutDuration; }
		set { _fadeOutDuration = value; }
	}
}
