/*
 * An empty command type; it carries no data, only its type.
 */
using UnityEngine;
using uFrame.MVVM;
using ozlib;
using uFrame.Kernel;
using uFrame.Extensions;
using UniRx;

//@Command
public class AdInitCommand : AdInitCommandBase
{
}

public class AdInitCommandBase
{
}
