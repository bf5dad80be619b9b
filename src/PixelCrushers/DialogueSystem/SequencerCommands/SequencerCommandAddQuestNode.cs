/*
 * Publishes AddQuestNodeCommand and keeps running until a FinishAddQuestNodeCommand event arrives,
 * which stops it.
 */
using UnityEngine;
using System;
using uFrame.Kernel;
using uFrame.IOC;
using UniRx;
using PixelCrushers.DialogueSystem;

namespace PixelCrushers.DialogueSystem.SequencerCommands
{
	public class SequencerCommandAddQuestNode : MMSequencerCommand
	{
		public SequencerCommandAddQuestNode()
		{
		}

		public void Start()
		{
			// Subscribing before the publish means a finish event raised while the command is
			// handled still reaches this handler.
			OnEvent<FinishAddQuestNodeCommand>().Subscribe(_ => {
				FinishAddQuestNode();
			}).DisposeWith(this);
			
			Publish(new AddQuestNodeCommand());
		}
		
		public void FinishAddQuestNode()
		{
			Stop();
		}
	}
}
