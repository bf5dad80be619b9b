/*
 * Player view on top of OZCharacterView. It lazily provides three player components, seeds the
 * OZPlayerViewModel with a character type and two control-blocking flags, and binds an overridable
 * hook to character-type changes. InitializeViewModel and Bind both call their base first, so all
 * object and character setup is done before the player fields are applied. Execute helpers stamp
 * Sender with the player model and push onto the SetObjectStatusWithEffect or
 * SetPlayerCharacterType streams.
 */
using System;
using UnityEngine;
using UnityEngine.Serialization;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using Invert.Core;
using UnityEngine.Events;
using UnityEngine.UI;
using UniRx;
using DG.Tweening;
using uFrame.MVVM.Services;
using UnityEngine.SceneManagement;

	public class OZPlayerViewBase : OZCharacterView
	{
    	
    
    	/// <summary>
    	/// Each of these three component fields may be left empty; its property fills it on first
    	/// read.
    	/// </summary>
    	[SerializeField]
    	private OZPlayerTriggerBoxVC _OZPlayerTriggerBoxVC;
    
    	[SerializeField]
    	private OZPlayerTouchControllerVC _OZPlayerTouchControllerVC;
    
    	[SerializeField]
    	private OZPlayerAutoGossipVC _OZPlayerAutoGossipVC;
    

        
    
	    [SerializeField]
	    [HideInInspector]
	    [UFGroup("View Model Properties")]
	    public OZFellowName _CharacterType;
        
	
	    [HideInInspector]
	    [UFGroup("View Model Properties")]
	    [SerializeField]
	    public bool _ForceBlockControl;
        
	
	    [UFGroup("View Model Properties")]
	    [SerializeField]
	    [HideInInspector]
	    public bool _BlockControl;
        

		[UFGroup("CharacterType")]
		[SerializeField]
		[FormerlySerializedAs("_CharacterTypeonlyWhenChanged")]
		[HideInInspector]
		protected bool _CharacterTypeOnlyWhenChanged;
		    
    
		[UFToggleGroup("CharacterType")]
		[HideInInspector]
        public bool _BindCharacterType = true;
		
		public OZPlayerViewBase ()
		{
		}

        
		public override string DefaultIdentifier
		{
			get
			{
				// A fixed identifier instead of the inherited default, so this view is always
				// identified as "OZPlayer".
				return "OZPlayer";
			}
		}
	
		public override System.Type ViewModelType
		{
			get { return typeof(OZPlayerViewModel); }
		}
		
        /// <summary>
        /// The ViewModel for this View
        /// </summary>
		public OZPlayerViewModel OZPlayer
		{
			get { return (OZPlayerViewModel)ViewModelObject; }
		}
        
        public virtual OZPlayerTriggerBoxVC OZPlayerTriggerBoxVC
        {
        	get { return _OZPlayerTriggerBoxVC != null ? _OZPlayerTriggerBoxVC : (_OZPlayerTriggerBoxVC = ViewBindings.EnsureComponent<OZPlayerTriggerBoxVC>(this.gameObject)); }
        }
        
        public virtual OZPlayerTouchControllerVC OZPlayerTouchControllerVC
        {
        	get { return _OZPlayerTouchControllerVC != null ? _OZPlayerTouchControllerVC : (_OZPlayerTouchControllerVC = ViewBindings.EnsureComponent<OZPlayerTouchControllerVC>(this.gameObject)); }
        }
        
        public virtual OZPlayerAutoGossipVC OZPlayerAutoGossipVC
        {
        	get { return _OZPlayerAutoGossipVC != null ? _OZPlayerAutoGossipVC : (_OZPlayerAutoGossipVC = ViewBindings.EnsureComponent<OZPlayerAutoGossipVC>(this.gameObject)); }
        }


        protected override void InitializeViewModel(ViewModel model)
        {
             base.InitializeViewModel(model);
            
			var instance = (OZPlayerViewModel)model;
            instance.CharacterType = _CharacterType;
			// _ForceBlockControl and _BlockControl are copied as two separate values; this class
			// does not combine them.
			instance.ForceBlockControl = _ForceBlockControl;
			instance.BlockControl = _BlockControl;
        }
        
		public override void Bind()
		{
		    base.Bind();

			if(_BindCharacterType)
			{
			    // CharacterTypeChanged receives each OZFellowName the binding delivers, and
			    // _CharacterTypeOnlyWhenChanged is forwarded as BindProperty's third argument.
			    this.BindProperty(OZPlayer.CharacterTypeProperty,(System.Action<OZFellowName>) this.CharacterTypeChanged,_CharacterTypeOnlyWhenChanged);
			}
		} 

        /// <summary>
        /// Empty by default; override to react to character-type changes.
        /// </summary>
        public virtual void CharacterTypeChanged( OZFellowName arg1){}

        public virtual void ExecuteSetObjectStatusWithEffect(SetObjectStatusWithEffectCommand command)
        {
            command.Sender = OZPlayer;
            OZPlayer.SetObjectStatusWithEffect.OnNext(command);
        }

        /// <summary>
        /// This stream has only the command-taking form, so callers must build the
        /// SetPlayerCharacterTypeCommand and set its argument themselves.
        /// </summary>
        public virtual void ExecuteSetPlayerCharacterType(SetPlayerCharacterTypeCommand command)
        {
            command.Sender = OZPlayer;
            OZPlayer.SetPlayerCharacterType.OnNext(command);
        }


        /// <summary>
        /// Example: ExecuteSetObjectStatusWithEffect(status) builds a command with Argument =
        /// status and Sender = OZPlayer, then emits it on SetObjectStatusWithEffect, a separate
        /// stream from the inherited SetObjectStatus.
        /// </summary>
        public virtual void ExecuteSetObjectStatusWithEffect(ObjectStatus arg)
        {
            
            var command = new SetObjectStatusWithEffectCommand();
            command.Sender = OZPlayer;
            command.Argument = arg;
            OZPlayer.SetObjectStatusWithEffect.OnNext(command);
        }

	}
