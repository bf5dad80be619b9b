namespace PixelCrushers.DialogueSystem.SequencerCommands
{
	/// <summary> 트리거 창 표시 (즉시 종료) </summary>
	/// Parameter : 없음
	public class SequencerCommandShowTriggerWindow : MMSequencerCommand
	{
		public SequencerCommandShowTriggerWindow()
		{
		}

		/// <summary>
		/// Does nothing but finish at once.
		/// </summary>
		public void Start()
		{
			Stop();
		}
	}
}
