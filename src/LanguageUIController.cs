/*
 * Adds no behavior of its own; everything comes from LanguageUIControllerBase.
 */
using PixelCrushers.DialogueSystem;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using Invert.Attributes;

public class LanguageUIController : LanguageUIControllerBase
{
}
