/*
 * An empty command type; its dispatch carries the whole request.
 */
using UnityEngine;
using uFrame.MVVM;
using ozlib;
using uFrame.Kernel;
using UniRx;

//@Command
public class OpenStoryReviewUICommand : OpenStoryReviewUICommandBase
{
}

public class OpenStoryReviewUICommandBase
{
}
