/*
 * Returns a message piece to its idle state, with empty text, a fully opaque canvas group and
 * IsActive false, so it can be shown again.
 */
using TMPro;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using PixelCrushers.DialogueSystem;
using Invert.Attributes;

public class GameMessagePieceController : GameMessagePieceControllerBase
{
    public override void ResetGameMessagePiece(GameMessagePieceViewModel gameMessagePiece)
    {
        base.ResetGameMessagePiece(gameMessagePiece);

        gameMessagePiece.TextMessage.text = string.Empty;
        gameMessagePiece.MessageCanvasGroup.alpha = 1;
        gameMessagePiece.IsActive = false;
    }
}
