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

	/// <summary>
	/// Message panel view. It shows each item of GameMessagePieceCollection as a child view under a
	/// chosen parent.
	/// </summary>
	public class GameMessageUIViewBase : BaseUIView
	{
        
		
		/// <summary>
		/// Where the piece views are placed. It is passed straight to BindToViewCollection.
		/// </summary>
		[FormerlySerializedAs("_GameMessagePieceCollectionparent")]
		[UFGroup("GameMessagePieceCollection")]
		[SerializeField]
		[HideInInspector]
		protected Transform _GameMessagePieceCollectionParent;
    
		[SerializeField]
		[FormerlySerializedAs("_GameMessagePieceCollectionviewFirst")]
		[UFGroup("GameMessagePieceCollection")]
		[HideInInspector]
		protected bool _GameMessagePieceCollectionViewFirst;
		    
    
		[UFToggleGroup("GameMessagePieceCollection")]
		[HideInInspector]
        public bool _BindGameMessagePieceCollection = true;
		
		public GameMessageUIViewBase ()
		{
		}

        
		public override string DefaultIdentifier
		{
			get
			{
				// A fixed identifier rather than base.DefaultIdentifier, so every subclass shares
				// it unless it overrides.
				return "GameMessageUI";
			}
		}
	
		public override System.Type ViewModelType
		{
			get { return typeof(GameMessageUIViewModel); }
		}
		
        /// <summary>
        /// The ViewModel for this View
        /// </summary>
		public GameMessageUIViewModel GameMessageUI
		{
			get { return (GameMessageUIViewModel)ViewModelObject; }
		}


        protected override void InitializeViewModel(ViewModel model)
        {
             base.InitializeViewModel(model);
            
        }
        
		public override void Bind()
		{
		    base.Bind();

			// With this toggle false, this class creates no views for the collection.
			if(_BindGameMessagePieceCollection)
			{
				// Create a strongly typed collection binding
				this.BindToViewCollection(GameMessageUI.GameMessagePieceCollection, GameMessagePieceCollectionCreateView, GameMessagePieceCollectionAdded, GameMessagePieceCollectionRemoved, _GameMessagePieceCollectionParent, _GameMessagePieceCollectionViewFirst);
			}
		} 

		/// <summary>
		/// This will create a view for each item in the GameMessageUIViewModel.GameMessagePieceCollection
		/// </summary>
		/// <param name="viewModel">The item to use a view model</param>
		public virtual ViewBase GameMessagePieceCollectionCreateView(ViewModel  viewModel)
		{
			// Each piece gets a view built from its own view model. Override this to build
			// something else.
			return this.InstantiateView(viewModel);
		}

		/// <summary>
		/// This is called each time a new item is created for the 'GameMessageUIViewModel.GameMessagePieceCollection'
		/// </summary>
		/// <param name="view">The view link that was just added</param>
		public virtual void GameMessagePieceCollectionAdded(ViewBase view)
		{
		}
				
		/// <summary>
		/// This is called each time a new item is removed for the 'GameMessageUIViewModel.GameMessagePieceCollection'
		/// </summary>
		/// <param name="view">The view link that was just removed</param>
		public virtual void GameMessagePieceCollectionRemoved(ViewBase view)
		{
		}

	}
