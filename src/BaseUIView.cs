/*
 * Unity UI view base on uFrame MVVM that plays Animator triggers for show, hide and hidden
 * commands and brings the view to the front when it becomes active. Awake caches the Animator and
 * Bind subscribes to events. AfterBind sets the binding-finished flag, and IsActiveChanged does
 * nothing until that flag is set. Initialize runs once the base Start coroutine has finished.
 */
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using uFrame;
using UniRx;
using UnityEngine;

public class    BaseUIView : BaseUIViewBase
{
    
	/// <summary>
	/// Null when the GameObject has no Animator, and then the trigger methods do nothing.
	/// </summary>
	protected Animator _animator;
    public GameObject uiContainer;
    
    protected override void OnDestroy()
    {
        base.OnDestroy();
    }
    
    protected virtual void Awake()
    {
        _animator = GetComponent<Animator>();
    }
    
    protected override IEnumerator Start()
    {
        yield return StartCoroutine(base.Start());
        Initialize();
    }
    
    public override void Bind()
    {
        base.Bind();
        SubscribeEvent();
    }
    
    public override void AfterBind()
    {
        base.AfterBind();
        // Activation changes that arrive before this flag is set are ignored, so binding does not
        // reorder siblings.
        BaseUI.IsUFrameBindingFinished = true;
    }
    
    public override void IsActiveChanged(bool active)
    {
        if (!BaseUI.IsUFrameBindingFinished) return;
        if (active && this.transform.rectTransform() != null)
        {
            // Making the view the last sibling draws it above its siblings.
            this.transform.rectTransform().SetAsLastSibling();
        }
    }
    
    public override void ShowExecuted(ShowCommand command)
    {
        if (!BaseUI.IsActive)
        {
            BaseUI.IsActive = true;
        }
        if (_animator != null)
        {
            // Clearing all three triggers first stops a pending trigger from an earlier command
            // from firing after this one.
            ResetAniamtorTrigger();
            _animator.SetTrigger("Show");
        }
    }
    
    public override void HideExecuted(HideCommand command)
    {
        if (_animator != null)
        {
            ResetAniamtorTrigger();
            _animator.SetTrigger("Hide");
        }
    }
    
    public override void HiddenExecuted(HiddenCommand command)
    {
        if (_animator != null)
        {
            ResetAniamtorTrigger();
            _animator.SetTrigger("Hidden");
        }
    }
    
    protected virtual void Initialize()
    {
    }
    
    protected virtual void SubscribeEvent()
    {
        // Only the Ready state reaches the handler, and the subscription is disposed with this
        // view.
        this.OnEvent<ResetAllDataEvent>().Where(a => a.State == ResetAllDataEventState.Ready).Subscribe(_ => OnResetAllDataReadyEventHandler()).DisposeWith(this);
    }
    
    protected virtual void ResetAniamtorTrigger()
    {
        _animator.ResetTrigger("Show");
        _animator.ResetTrigger("Hide");
        _animator.ResetTrigger("Hidden");
    }
    
    protected virtual void OnRecordPersistentData()
    {
    }
    
    protected virtual void OnApplyPersistentData()
    {
    }
    
    protected virtual void OnResetAllDataReadyEventHandler()
    {
    }
}
