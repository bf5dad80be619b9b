/*
 * Binds a message piece's text and canvas group into its view model in Initialize, applying the
 * localized message text style. Activating the piece raises it to the last sibling.
 */
using GameDataEditor;
using TMPro;
using UnityEngine;

public class GameMessagePieceView : GameMessagePieceViewBase {
    public void Initialize(){

        GameMessagePiece.TextMessage = transform.Find("TextMessage").GetComponent<TextMeshProUGUI>();
        AutoSingletonManager<ResourceManager>.Instance.SetTextStyleFromLocalization(
            GameMessagePiece.TextMessage, GDEItemKeys.Game_LocalizedTextStyle_LocalStyle_Game_Message);
        GameMessagePiece.MessageCanvasGroup = GetComponent<CanvasGroup>();
    }

    public override void IsActiveChanged(bool active) {
        // Moving an activated piece to the last sibling places it after the other pieces under the
        // same parent.
        if(active) transform.rectTransform().SetAsLastSibling();
        gameObject.SetActive(active);
    }
}
