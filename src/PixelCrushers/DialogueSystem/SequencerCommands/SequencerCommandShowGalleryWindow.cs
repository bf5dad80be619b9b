/*
 * Unlocks a gallery entry named by the current event trigger and holds the sequence until the
 * gallery window is closed. Start reads the CurEventTrigger variable, takes that actor's
 * GalleryEvent field and publishes an unlock with saving on. ShowGalleryWindow then publishes the
 * show request and yields each frame while the state is Show. A CloseShowGalleryWindowCommand sets
 * the state to Ok and stops the command.
 */
using UnityEngine;
using System;
using System.Collections;
using UniRx;
using uFrame.Kernel;
using uFrame.MVVM.Services;
using UnityEngine.UI;
using uFrame.IOC;
using PixelCrushers.DialogueSystem;


namespace PixelCrushers.DialogueSystem.SequencerCommands
{
	/// <summary> 갤러리 잠금 해제 및 갤러리 창 표시 </summary>
	public class SequencerCommandShowGalleryWindow : MMSequencerCommand
	{
		/// <summary>
		/// Starts as Show, the enum's first value, and changes only in OnOk.
		/// </summary>
		private GalleryWindowState _galleryWindowState;
		
		string _galleryName = null;
		int _descriptionIndex = 0;
		
		enum GalleryWindowState
		{
			Show,
			Ok,
		}
		
		public SequencerCommandShowGalleryWindow()
		{
		}

		public IEnumerator Start()
		{
			OnEvent<CloseShowGalleryWindowCommand>().Subscribe(d => {
				OnOk();
			}).DisposeWith(this);
			
			var curEventTrigger = DialogueLua.GetVariable("CurEventTrigger");
			string galleryEventTrigger = curEventTrigger.AsString;
			
			// An empty or nil trigger ends the command with nothing unlocked.
			if(MMTools.IsNullOrEmptyOrNil(galleryEventTrigger)) {
				Stop();
				yield break;
			}
			
			var galleryEvent = DialogueLua.GetActorField(galleryEventTrigger, "GalleryEvent");
			string galleryEventInfo = galleryEvent.AsString;
			
			// A GalleryEvent without an "_Index" part has nothing to unlock.
			string[] galInfo = galleryEventInfo.Split('_');
			if(galInfo.Length < 2) {
				Stop();
				yield break;
			}
			
			// GalleryEvent is read as name_index, e.g. "Town_2" gives gallery "Town" and
			// description 2; a non-number index throws.
			_galleryName = galInfo[0];
			_descriptionIndex = int.Parse(galInfo[1]);
			
			// Unlock gallery
			var unlockGalleryCommand = new UnlockGalleryCommand();
			unlockGalleryCommand.galleryName = _galleryName;
			unlockGalleryCommand.descriptionIndex = _descriptionIndex;
			unlockGalleryCommand.shouldSave = true;
			Publish(unlockGalleryCommand);
			
			yield return StartCoroutine(ShowGalleryWindow());
		}
		
		IEnumerator ShowGalleryWindow()
		{
			var showGalleryCommand = new ShowGalleryCommand();
			showGalleryCommand.galleryName = _galleryName;
			showGalleryCommand.descriptionIndex = _descriptionIndex;
			Publish(showGalleryCommand);
			
			// The do-while yields at least one frame, even if the close event came earlier.
			do {
				yield return null;
			} while(_galleryWindowState == GalleryWindowState.Show);
		}
		
		void OnOk()
		{
			_galleryWindowState = GalleryWindowState.Ok;
			Stop();
		}
	}
}
