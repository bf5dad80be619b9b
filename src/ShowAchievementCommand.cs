/*
 * An empty command type; its dispatch carries the whole request.
 */
using UnityEngine;
using uFrame.MVVM;
using ozlib;
using uFrame.Kernel;
using UniRx;
using UnityEngine.Events;

//@Command
public class ShowAchievementCommand : ShowAchievementCommandBase
{
}

public class ShowAchievementCommandBase
{
}
