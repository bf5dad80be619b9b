/*
 * Carries the event name, speaker, listener and bark history. EventManagerService passes them to
 * DialogueManager.Bark only while the game status is Normal, and otherwise drops the command.
 */
using uFrame.Kernel;
using UnityEngine;
using PixelCrushers.DialogueSystem;

public struct StartPlayerGossipCommand
{
    public string eventName;
    public Transform speaker;
    public Transform listener;
    public BarkHistory barkHistory;

    public StartPlayerGossipCommand(string eventName, Transform speaker, Transform listener, BarkHistory barkHistory)
    {
        this.eventName = eventName;
        this.speaker = speaker;
        this.listener = listener;
        this.barkHistory = barkHistory;
    }
}
