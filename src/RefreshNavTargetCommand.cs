/*
 * An empty command type; its dispatch carries the whole request.
 */
using UnityEngine;
using ozlib;
using uFrame.Kernel;
using uFrame.MVVM;
using UniRx;

//@Command
public class RefreshNavTargetCommand: RefreshNavTargetCommandBase
{

}

public class RefreshNavTargetCommandBase
{
}
