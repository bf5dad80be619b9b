using System.Collections;
using PixelCrushers.DialogueSystem;
using UnityEngine;

/// <summary>Coroutine helpers of the field: moving the player as the story asks.</summary>
public static class MMHelper
{
    /// <summary>
    /// Walks the current player character to the target through its view, as a dialogue move does,
    /// and ends when it arrives or the target can't be reached. Without a player it ends at once.
    /// </summary>
    public static IEnumerator ReturnPlayerToPos(Transform target)
    {
        string playerName = DialogueLua.GetActorField("Player", "CharacterType").AsString;
        GameObject player = MMTools.GetObject(MMObjectType.Character, playerName);
        if (player == null)
            yield break;

        PolyNavAgent agent = player.GetComponent<PolyNavAgent>();
        BaseCharacterView view = player.GetComponent<BaseCharacterView>();
        if (agent == null || view == null)
        {
            player.transform.position = target.position;
            yield break;
        }

        bool ended = false;
        System.Action end = () => ended = true;
        agent.OnDestinationReached += end;
        agent.OnDestinationInvalid += end;
        yield return view.StartCoroutine(view.Move(target.position));
        while (!ended)
            yield return null;
        agent.OnDestinationReached -= end;
        agent.OnDestinationInvalid -= end;
    }
}
