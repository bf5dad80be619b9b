/*
 * Base view for game objects. It seeds a BaseObjectViewModel from five serialized fields,
 * subscribes overridable hooks to its status, its name and its setup command, and offers Execute
 * helpers that push commands into the model's command streams. InitializeViewModel copies the
 * fields after base initialization, and Bind adds subscriptions after base binding, each gated by
 * a _Bind flag. Every Execute method sets the command's Sender to this view's model before calling
 * OnNext. The TriggerIconVC component is found or added lazily on first access.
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

	public class BaseObjectViewBase : ViewBase
	{
    	
    
    	/// <summary>
    	/// May be left empty in the inspector; the TriggerIconVC property fills it on first read.
    	/// </summary>
    	[SerializeField]
    	private TriggerIconVC _TriggerIconVC;
    

        
    
	    [HideInInspector]
	    [UFGroup("View Model Properties")]
	    [SerializeField]
	    public string _Name;
        
	
	    [HideInInspector]
	    [UFGroup("View Model Properties")]
	    [SerializeField]
	    public string _LocalizedName;
        
	
	    [UFGroup("View Model Properties")]
	    [SerializeField]
	    [HideInInspector]
	    public bool _IsUFrameBindingFinished;
        
	
	    [HideInInspector]
	    [UFGroup("View Model Properties")]
	    [SerializeField]
	    public ObjectStatus _ObjectStatus;
        
	
	    [UFGroup("View Model Properties")]
	    [SerializeField]
	    [HideInInspector]
	    public MMObjectType _ObjectType;
        

		[UFGroup("ObjectStatus")]
		[SerializeField]
		[FormerlySerializedAs("_ObjectStatusonlyWhenChanged")]
		[HideInInspector]
		protected bool _ObjectStatusOnlyWhenChanged;
		    

		[UFGroup("Name")]
		[FormerlySerializedAs("_NameonlyWhenChanged")]
		[SerializeField]
		[HideInInspector]
		protected bool _NameOnlyWhenChanged;
		    
    
		[UFToggleGroup("ObjectStatus")]
		[HideInInspector]
        public bool _BindObjectStatus = true;
	    
    
		[UFToggleGroup("Name")]
		[HideInInspector]
        public bool _BindName = true;
	    
    
		[UFToggleGroup("SetupObject")]
		[HideInInspector]
        public bool _BindSetupObject = true;
		
		public BaseObjectViewBase ()
		{
		}

        
		public override string DefaultIdentifier
		{
			get
			{
				return base.DefaultIdentifier;
			}
		}
	
		public override System.Type ViewModelType
		{
			get { return typeof(BaseObjectViewModel); }
		}
		
        /// <summary>
        /// The ViewModel for this View
        /// </summary>
		public BaseObjectViewModel BaseObject
		{
			get { return (BaseObjectViewModel)ViewModelObject; }
		}
        
        public virtual TriggerIconVC TriggerIconVC
        {
        	// Caches the EnsureComponent result in the field so later reads skip the lookup;
        	// Unity's overloaded != also treats a destroyed component as null, so a destroyed one
        	// is ensured again.
        	get { return _TriggerIconVC != null ? _TriggerIconVC : (_TriggerIconVC = ViewBindings.EnsureComponent<TriggerIconVC>(this.gameObject)); }
        }


        protected override void InitializeViewModel(ViewModel model)
        {
             base.InitializeViewModel(model);
            
			// The cast requires a BaseObjectViewModel or a subtype; any other model throws
			// InvalidCastException before any field is copied.
			var instance = (BaseObjectViewModel)model;
            instance.Name = _Name;
			instance.LocalizedName = _LocalizedName;
			instance.IsUFrameBindingFinished = _IsUFrameBindingFinished;
			instance.ObjectStatus = _ObjectStatus;
			instance.ObjectType = _ObjectType;
        }
        
		public override void Bind()
		{
		    base.Bind();

			if(_BindObjectStatus)
			{
			    // ObjectStatus and Name each have their own OnlyWhenChanged flag, forwarded as
			    // BindProperty's third argument.
			    this.BindProperty(BaseObject.ObjectStatusProperty,(System.Action<ObjectStatus>) this.ObjectStatusChanged,_ObjectStatusOnlyWhenChanged);
			}	    

			if(_BindName)
			{
			    this.BindProperty(BaseObject.NameProperty,(System.Action<string>) this.NameChanged,_NameOnlyWhenChanged);
			}	    

			// Binds to command execution rather than to a property, so SetupObjectExecuted
			// receives the SetupObjectCommand itself; Refresh and SetObjectStatus get no binding
			// here.
			if(_BindSetupObject)
			{
			    this.BindCommandExecuted(BaseObject.SetupObject, this.SetupObjectExecuted);
			}
		} 

        public virtual void ObjectStatusChanged( ObjectStatus arg1){}
        
        public virtual void NameChanged( string arg1){}
        
        public virtual void SetupObjectExecuted(SetupObjectCommand command){}

        /// <summary>
        /// Builds a fresh RefreshCommand; the overload taking a RefreshCommand reuses the caller's
        /// object but still overwrites its Sender.
        /// </summary>
        public virtual void ExecuteRefresh()
        {
            
            var command = new RefreshCommand();
            command.Sender = BaseObject;
            BaseObject.Refresh.OnNext(command);
        }

        public virtual void ExecuteSetupObject(SetupObjectCommand command)
        {
            command.Sender = BaseObject;
            BaseObject.SetupObject.OnNext(command);
        }

        public virtual void ExecuteSetObjectStatus(SetObjectStatusCommand command)
        {
            command.Sender = BaseObject;
            BaseObject.SetObjectStatus.OnNext(command);
        }


        public virtual void ExecuteRefresh(RefreshCommand command)
        {
            command.Sender = BaseObject;
            BaseObject.Refresh.OnNext(command);
        }

        /// <summary>
        /// Example: ExecuteSetupObject(go) creates a command with Argument = go and Sender =
        /// BaseObject, then emits it on SetupObject, the same stream Bind attaches
        /// SetupObjectExecuted to when _BindSetupObject is true.
        /// </summary>
        public virtual void ExecuteSetupObject(GameObject arg)
        {
            
            var command = new SetupObjectCommand();
            command.Sender = BaseObject;
            command.Argument = arg;
            BaseObject.SetupObject.OnNext(command);
        }

        /// <summary>
        /// Same pattern for status: the ObjectStatus becomes the new command's Argument before it
        /// is emitted on SetObjectStatus.
        /// </summary>
        public virtual void ExecuteSetObjectStatus(ObjectStatus arg)
        {
            
            var command = new SetObjectStatusCommand();
            command.Sender = BaseObject;
            command.Argument = arg;
            BaseObject.SetObjectStatus.OnNext(command);
        }

	}
