/*
 * Empty base class; derived commands inherit no fields or properties.
 */
using UnityEngine;

public class OpenPauseUICommandBase
{
}
