using UniRx;
using uFrame.Kernel;

namespace PixelCrushers.DialogueSystem.SequencerCommands
{
	/// <summary>
	/// Base of the game's sequencer commands: publishes and listens on the kernel's event aggregator,
	/// and drops its subscriptions (DisposeWith(this)) when the sequencer destroys it.
	/// </summary>
	public class MMSequencerCommand : SequencerCommand, IDisposableContainer
	{
		CompositeDisposable _disposer;

		public CompositeDisposable Disposer
		{
			get { return _disposer ?? (_disposer = new CompositeDisposable()); }
			set { _disposer = value; }
		}

		public void Publish(object evt)
		{
			uFrameKernel.EventAggregator.Publish(evt);
		}

		public UniRx.IObservable<TEvent> OnEvent<TEvent>()
		{
			return uFrameKernel.EventAggregator.GetEvent<TEvent>();
		}

		protected virtual void OnDestroy()
		{
			if (_disposer != null) _disposer.Dispose();
		}
	}
}
