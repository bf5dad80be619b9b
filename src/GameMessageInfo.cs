/*
 * Adds no members; message type, text and direct flag are inherited.
 */
using PixelCrushers.DialogueSystem;

public class GameMessageInfo : GameMessageInfoBase
{
}
