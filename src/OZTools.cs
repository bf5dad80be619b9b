/*
 * Lazily finds and caches the player view and the dialogue UI, and tells whether a name belongs to
 * the fellow list.
 */
using UnityEngine;
using PixelCrushers.DialogueSystem;

public static class OZTools {

    private static OZPlayerView _player;
    private static OZDialogueUI _ozDialogueUI;

    // ========================================
    // Properties
    // ========================================
    public static OZPlayerView Player {
        get {
            // Looked up through the "Player" tag once, then cached. If nothing is tagged yet, the
            // search is repeated on the next access.
            if (_player == null) {
                GameObject goPlayer = GameObject.FindWithTag("Player");
                if (goPlayer != null) {
                    _player = goPlayer.GetComponent<OZPlayerView>();
                    if (_player == null) {
                        _player.LogError();
                    }
                }
            }
            return _player;
        }
    }

    public static OZDialogueUI OZDialogueUI {
        get {
            if (_ozDialogueUI == null) {
                // FindObjectOfType searches the loaded scenes for the first active instance, and
                // the result is cached after that.
                _ozDialogueUI = GameObject.FindObjectOfType<OZDialogueUI>();
                if (_ozDialogueUI == null) {
                    _ozDialogueUI.LogError();
                }
            }
            return _ozDialogueUI;
        }
    }



    // ========================================
    // Functions
    // ========================================
    public static bool IsFriend(string characterName) {
        // True only when the name exactly matches an OZFellowName member. The match is
        // case-sensitive.
        if (System.Enum.IsDefined(typeof(OZFellowName), characterName)) {
            return true;
        } else {
            return false;
        }
    }


}
