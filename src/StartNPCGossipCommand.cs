/*
 * Carries the event name, speaker and bark history that EventManagerService passes to
 * DialogueManager.Bark while the game status is Normal.
 */
using uFrame.Kernel;
using UnityEngine;
using PixelCrushers.DialogueSystem;

public struct StartNPCGossipCommand
{
    public string eventName;
    public Transform speaker;
    public BarkHistory barkHistory;

    public StartNPCGossipCommand(string eventName, Transform speaker, BarkHistory barkHistory)
    {
        this.eventName = eventName;
        this.speaker = speaker;
        this.barkHistory = barkHistory;
    }
}
