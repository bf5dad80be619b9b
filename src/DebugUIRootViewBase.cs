/*
 * Root view for a debug panel. It mirrors the model's Collections list as child views and wires
 * five buttons to five selection commands. Bind runs after the base binding and, per _Bind flag,
 * hands BindToViewCollection three overridable callbacks along with the parent transform and
 * view-first flag, then connects each button with BindButtonToCommand. Each selection also has two
 * Execute overloads that stamp Sender with this view's DebugUIRootViewModel and push the command
 * onto the matching stream, the same command the buttons are bound to.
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

	public class DebugUIRootViewBase : ViewBase
	{
    	
		/// <summary>
		/// Passed unchanged as the parent argument of BindToViewCollection for Collections.
		/// </summary>
		[SerializeField]
		[FormerlySerializedAs("_Collectionsparent")]
		[UFGroup("Collections")]
		[HideInInspector]
		protected Transform _CollectionsParent;
    
		/// <summary>
		/// Passed unchanged as the last argument of BindToViewCollection.
		/// </summary>
		[SerializeField]
		[FormerlySerializedAs("_CollectionsviewFirst")]
		[UFGroup("Collections")]
		[HideInInspector]
		protected bool _CollectionsViewFirst;

		/// <summary>
		/// Each of the five Button fields is read only in Bind, where it is paired with the command
		/// of the same name.
		/// </summary>
		[UFGroup("SelectDialogue")]
		[SerializeField]
		[FormerlySerializedAs("_SelectDialoguebutton")]
		[HideInInspector]
		protected Button _SelectDialogueButton;
    

		[SerializeField]
		[HideInInspector]
		[FormerlySerializedAs("_SelectDatabutton")]
		[UFGroup("SelectData")]
		protected Button _SelectDataButton;
    

		[UFGroup("SelectLuaConsole")]
		[SerializeField]
		[FormerlySerializedAs("_SelectLuaConsolebutton")]
		[HideInInspector]
		protected Button _SelectLuaConsoleButton;
    

		[FormerlySerializedAs("_SelectLevelSelectionbutton")]
		[UFGroup("SelectLevelSelection")]
		[SerializeField]
		[HideInInspector]
		protected Button _SelectLevelSelectionButton;
    

    	[FormerlySerializedAs("_SelectDashBoardbutton")]
    	[SerializeField]
    	[UFGroup("SelectDashBoard")]
    	[HideInInspector]
    	protected Button _SelectDashBoardButton;
    

        
    

    

    

    

    

    

		/// <summary>
		/// The _Bind flags are read only when Bind runs; changing one later has no effect until
		/// Bind runs again.
		/// </summary>
		[UFToggleGroup("Collections")]
		[HideInInspector]
        public bool _BindCollections = true;
	    

		[HideInInspector]
		[UFToggleGroup("SelectDialogue")]
        public bool _BindSelectDialogue = true;
	    

		[HideInInspector]
		[UFToggleGroup("SelectData")]
        public bool _BindSelectData = true;
	    

		[HideInInspector]
		[UFToggleGroup("SelectLuaConsole")]
        public bool _BindSelectLuaConsole = true;
	    

		[HideInInspector]
		[UFToggleGroup("SelectLevelSelection")]
        public bool _BindSelectLevelSelection = true;
	    

    	[UFToggleGroup("SelectDashBoard")]
    	[HideInInspector]
        public bool _BindSelectDashBoard = true;
		
		public DebugUIRootViewBase ()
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
			get { return typeof(DebugUIRootViewModel); }
		}
		
        /// <summary>
        /// The ViewModel for this View
        /// </summary>
		public DebugUIRootViewModel DebugUIRoot
		{
			get { return (DebugUIRootViewModel)ViewModelObject; }
		}


        protected override void InitializeViewModel(ViewModel model)
        {
             base.InitializeViewModel(model);
            
        }
        
		public override void Bind()
		{
		    base.Bind();

			// The model's Collections list drives child views: CollectionsCreateView makes the
			// view for each item, and CollectionsAdded and CollectionsRemoved receive views as
			// they are added or removed.
			if(_BindCollections)
			{
				// Create a strongly typed collection binding
				this.BindToViewCollection(DebugUIRoot.Collections, CollectionsCreateView, CollectionsAdded, CollectionsRemoved, _CollectionsParent, _CollectionsViewFirst);
			}
			
			if(_BindSelectDialogue)
			{
			    this.BindButtonToCommand(_SelectDialogueButton, DebugUIRoot.SelectDialogue);
			}

			if(_BindSelectData)
			{
			    this.BindButtonToCommand(_SelectDataButton, DebugUIRoot.SelectData);
			}

			if(_BindSelectLuaConsole)
			{
			    this.BindButtonToCommand(_SelectLuaConsoleButton, DebugUIRoot.SelectLuaConsole);
			}

			if(_BindSelectLevelSelection)
			{
			    this.BindButtonToCommand(_SelectLevelSelectionButton, DebugUIRoot.SelectLevelSelection);
			}

			if(_BindSelectDashBoard)
			{
			    this.BindButtonToCommand(_SelectDashBoardButton, DebugUIRoot.SelectDashBoard);
			}
		} 

		/// <summary>
		/// This will create a view for each item in the DebugUIRoot.Collections
		/// </summary>
		/// <param name="viewModel">The item to use a view model</param>
		public virtual ViewBase CollectionsCreateView(ViewModel  viewModel)
		{
			// By default hands the item's view model straight to InstantiateView; override to
			// build a different view per item.
			return this.InstantiateView(viewModel);
		}

		/// <summary>
		/// This is called each time a new item is created for the 'DebugUIRootViewModel.Collections'
		/// </summary>
		/// <param name="view">The view link that was just added</param>
		public virtual void CollectionsAdded(ViewBase view)
		{
		}
				
		/// <summary>
		/// This is called each time a new item is removed for the 'DebugUIRootViewModel.Collections'
		/// </summary>
		/// <param name="view">The view link that was just removed</param>
		public virtual void CollectionsRemoved(ViewBase view)
		{
		}

        /// <summary>
        /// The parameterless Execute methods each create a fresh command with no argument, while
        /// the command-taking overloads below reuse the caller's command.
        /// </summary>
        public virtual void ExecuteSelectDialogue()
        {
            
            var command = new SelectDialogueCommand();
            command.Sender = DebugUIRoot;
            DebugUIRoot.SelectDialogue.OnNext(command);
        }

        public virtual void ExecuteSelectDashBoard()
        {
            
            var command = new SelectDashBoardCommand();
            command.Sender = DebugUIRoot;
            DebugUIRoot.SelectDashBoard.OnNext(command);
        }

        public virtual void ExecuteSelectData()
        {
            
            var command = new SelectDataCommand();
            command.Sender = DebugUIRoot;
            DebugUIRoot.SelectData.OnNext(command);
        }

        public virtual void ExecuteSelectLuaConsole()
        {
            
            var command = new SelectLuaConsoleCommand();
            command.Sender = DebugUIRoot;
            DebugUIRoot.SelectLuaConsole.OnNext(command);
        }

        public virtual void ExecuteSelectLevelSelection()
        {
            
            var command = new SelectLevelSelectionCommand();
            command.Sender = DebugUIRoot;
            DebugUIRoot.SelectLevelSelection.OnNext(command);
        }


        /// <summary>
        /// Overwrites any Sender the caller set, so the command always reports this view's
        /// DebugUIRoot model as its sender.
        /// </summary>
        public virtual void ExecuteSelectDialogue(SelectDialogueCommand command)
        {
            command.Sender = DebugUIRoot;
            DebugUIRoot.SelectDialogue.OnNext(command);
        }

        public virtual void ExecuteSelectDashBoard(SelectDashBoardCommand command)
        {
            command.Sender = DebugUIRoot;
            DebugUIRoot.SelectDashBoard.OnNext(command);
        }

        public virtual void ExecuteSelectData(SelectDataCommand command)
        {
            command.Sender = DebugUIRoot;
            DebugUIRoot.SelectData.OnNext(command);
        }

        public virtual void ExecuteSelectLuaConsole(SelectLuaConsoleCommand command)
        {
            command.Sender = DebugUIRoot;
            DebugUIRoot.SelectLuaConsole.OnNext(command);
        }

        public virtual void ExecuteSelectLevelSelection(SelectLevelSelectionCommand command)
        {
            command.Sender = DebugUIRoot;
            DebugUIRoot.SelectLevelSelection.OnNext(command);
        }

	}
