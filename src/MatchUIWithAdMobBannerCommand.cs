/*
 * A command carrying one flag, bannerEnabled, which is false unless the sender sets it.
 */
using UnityEngine;
using uFrame.MVVM;
using ozlib;
using uFrame.Kernel;
using UniRx;

//@Command
public class MatchUIWithAdMobBannerCommand : MatchUIWithAdMobBannerCommandBase
{
}

public class MatchUIWithAdMobBannerCommandBase
{
	private bool _bannerEnabled;
	
	public bool bannerEnabled
	{
		get { return _bannerEnabled; }
		set { _bannerEnabled = value; }
	}
}
