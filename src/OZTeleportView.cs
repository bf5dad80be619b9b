/*
 * Plays or stops a teleport's particle effect to match its IsLocked state, and keeps that state in
 * sync with the Dialogue System. After the base Start finishes, a Lua observer on the actor's
 * IsLocked field, checked at the end of each conversation, copies changes into the model.
 * OnDestroy removes the observer using the same expression and handler.
 */
using System.Collections;
using PixelCrushers.DialogueSystem;
using UnityEngine;

public class OZTeleportView : OZTeleportViewBase
{
    public Transform Target;
    private ParticleSystem _particleSystem;

    #region Unity LifeCycle
    protected override void OnDestroy()
    {
        base.OnDestroy();

        if (OZTeleport != null && DialogueManager.Instance != null)
        {
            // This removes only this teleport's Dialogue System observer.
            DialogueManager.RemoveLuaObserver("Actor[\"" + OZTeleport.Name + "\"].IsLocked", LuaWatchFrequency.EndOfConversation, OnIsLockedChangedForLuaObserver);
        }
    }

    public override void Awake()
    {
        base.Awake();

        _particleSystem = GetComponentInChildren<ParticleSystem>();
    }

    protected override IEnumerator Start()
    {
        // The observer is added only after the base Start coroutine has finished.
        yield return StartCoroutine(base.Start());

        DialogueManager.AddLuaObserver("Actor[\"" + OZTeleport.Name + "\"].IsLocked", LuaWatchFrequency.EndOfConversation,OnIsLockedChangedForLuaObserver);
    }
    #endregion

    #region AccessOverride
    public override void IsLockedChanged(bool locked)
    {
        base.IsLockedChanged(locked);

        if (!OZTeleport.IsUFrameBindingFinished)
            return;

        // Locked stops the particles and unlocked plays them; if there is no particle system,
        // nothing happens.
        if (locked)
        {
            if (_particleSystem != null)
                _particleSystem.Stop();
        }
        else
        {
            if (_particleSystem != null)
                _particleSystem.Play();
        }
    }
    #endregion

    /// <summary>
    /// Actor["teleport"].IsLocked 값 변화 체크.
    /// </summary>
    private void OnIsLockedChangedForLuaObserver(LuaWatchItem luaWatchItem, PixelCrushers.DialogueSystem.Lua.Result newValue)
    {
        Debug.Log("OnIsLockedChanged : " + newValue.AsBool);
        OZTeleport.IsLocked = newValue.AsBool;
    }
}
