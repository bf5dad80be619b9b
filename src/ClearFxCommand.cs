/*
 * An empty command type; FxService's handler for it destroys every tracked effect.
 */
using UnityEngine;
using uFrame.MVVM;
using ozlib;
using uFrame.Kernel;
using UniRx;
using UnityEngine.Events;

//@Command
public class ClearFxCommand : ClearFxCommandBase
{
}

public class ClearFxCommandBase
{
}
