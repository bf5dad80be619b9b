/*
 * Carries the inherited Body, Footer, OkCallback and CancelCallback unchanged.
 */
using UnityEngine;
using UnityEngine.Events;

public class ShowOXWindowPortalCommand : ShowOXWindowPortalCommandBase
{
}
