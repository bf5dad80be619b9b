/*
 * Fills the status screen view model from the game data records and the dialogue system's actor
 * fields, and handles the screen's commands. LoadStatusUI clears characterList, builds one
 * character per named status record with its equipment sorted by slot number, then restores the
 * selection; InitializeStatusUI and ReloadStatusUI both run it. SaveStatusUI and UnlockCharacter
 * copy unlocked flags back into the matching status record, while ChangeEquipState sets an item's
 * unlock flag and the Item_ actor fields. SelectCharacter, SelectLeft and SelectRight move
 * currentCharacter.
 */
using System.Collections.Generic;
using System.Linq;
using GameDataEditor;
using PixelCrushers.DialogueSystem;
using uFrame.IOC;

/// <summary>
/// Builds the status screen's characters from the User_StatusUIStatus records (characterName,
/// unlocked) and their equipment from the User_StatusUIEquip records "Equip_&lt;character&gt;_&lt;n&gt;"
/// (fields itemNameKey, itemThumbnailKey, itemImageKey, itemDescriptionKey; the name and
/// description keys default to Local_StatusUI_Equip_Name_&lt;n+1&gt; and LocalList_StatusUI_Equip_Desc_&lt;n+1&gt;).
/// Equipment slot n is unlocked by the character's actor field "Item_&lt;n&gt;", new by "Item_&lt;n&gt;_New".
/// </summary>
public class StatusUIController : StatusUIControllerBase
{
    /// <summary>
    /// When these injected controllers are null, Load builds the child view models with new instead
    /// of through them.
    /// </summary>
    [Inject]
    public StatusUICharacterController StatusUICharacterController { get; set; }

    [Inject]
    public StatusUICharacterEquipController StatusUICharacterEquipController { get; set; }

    public override void InitializeStatusUI(StatusUIViewModel viewModel)
    {
        base.InitializeStatusUI(viewModel);
        // The data file is static, so the list is there from the start; later loads rebuild it.
        LoadStatusUI(viewModel);
    }

    public override void LoadStatusUI(StatusUIViewModel viewModel)
    {
        base.LoadStatusUI(viewModel);
        if (viewModel == null) return;

        var helper = AutoSingletonManager<GDEHelper>.Instance;
        // Read before Clear, because clearing the list would lose the current selection.
        string previous = viewModel.currentCharacter != null ? viewModel.currentCharacter.charName : null;
        // The list is rebuilt from scratch, so repeated loads do not add duplicates.
        viewModel.characterList.Clear();

        List<string> statusKeys;
        GDEDataManager.GetAllDataKeysBySchema("User_StatusUIStatus", out statusKeys);
        List<string> equipKeys;
        GDEDataManager.GetAllDataKeysBySchema("User_StatusUIEquip", out equipKeys);

        foreach (var key in statusKeys ?? new List<string>())
        {
            var data = helper.GetData<GDEUser_StatusUIStatusData>(key);
            // Records without a character name are skipped and give no character.
            if (data == null || string.IsNullOrEmpty(data.characterName)) continue;

            var character = StatusUICharacterController != null ? StatusUICharacterController.CreateStatusUICharacter() : new StatusUICharacterViewModel(EventAggregator);
            character.charName = data.characterName;
            character.unlocked = data.unlocked;

            string prefix = "Equip_" + data.characterName + "_";
            // Example for character A with keys Equip_A_10, Equip_A_2 and Equip_A_x: x is not a
            // number and is dropped, and the rest sort numerically to 2 then 10, where string
            // order would put 10 first.
            var mine = (equipKeys ?? new List<string>())
                .Where(k => k.StartsWith(prefix) && IsNumber(k.Substring(prefix.Length)))
                .OrderBy(k => int.Parse(k.Substring(prefix.Length)));
            foreach (var equipKey in mine)
            {
                int number = int.Parse(equipKey.Substring(prefix.Length));
                Dictionary<string, object> dict;
                GDEDataManager.Get(equipKey, out dict);

                var equip = StatusUICharacterEquipController != null ? StatusUICharacterEquipController.CreateStatusUICharacterEquip() : new StatusUICharacterEquipViewModel(EventAggregator);
                // The default key is one above the key's number: Equip_A_0 falls back to
                // Local_StatusUI_Equip_Name_1.
                equip.itemNameKey = ReadString(equipKey, dict, "itemNameKey", "Local_StatusUI_Equip_Name_" + (number + 1));
                equip.itemDescriptionKey = ReadString(equipKey, dict, "itemDescriptionKey", "LocalList_StatusUI_Equip_Desc_" + (number + 1));
                equip.itemThumbnailKey = ReadString(equipKey, dict, "itemThumbnailKey", null);
                equip.itemImageKey = ReadString(equipKey, dict, "itemImageKey", null);
                // The slot index is the item's position, taken before Add, so with keys 2 and 10
                // the fields read are Item_0 and Item_1.
                equip.unlock = ActorBool(data.characterName, "Item_" + character.equipItemList.Count);
                character.equipItemList.Add(equip);
            }

            viewModel.characterList.Add(character);
        }

        // Keeps the shown character across reloads; otherwise the player's character, else the first.
        string wanted = previous;
        // The Player actor's CharacterType is used only when nothing was selected before and a
        // dialogue manager exists.
        if (string.IsNullOrEmpty(wanted) && DialogueManager.HasInstance)
            wanted = DialogueLua.GetActorField("Player", "CharacterType").AsString;
        // Falls back to the first character when no name matches; an empty list leaves
        // currentCharacter null.
        viewModel.currentCharacter = viewModel.characterList.FirstOrDefault(c => c.charName == wanted) ?? viewModel.characterList.FirstOrDefault();
    }

    public override void SaveStatusUI(StatusUIViewModel viewModel)
    {
        base.SaveStatusUI(viewModel);
        if (viewModel == null) return;

        // Only the unlocked flag is written back; characters without a matching record are
        // skipped, and each lookup rescans all status keys.
        foreach (var character in viewModel.characterList)
        {
            var data = StatusData(character.charName);
            if (data != null) data.unlocked = character.unlocked;
        }
    }

    public override void ReloadStatusUI(StatusUIViewModel viewModel)
    {
        base.ReloadStatusUI(viewModel);
        // Base ReloadStatusUI is empty, so the reload is this full rebuild.
        LoadStatusUI(viewModel);
    }

    public override void UnlockCharacter(StatusUIViewModel viewModel, string arg)
    {
        base.UnlockCharacter(viewModel, arg);
        if (viewModel == null) return;

        var character = viewModel.characterList.FirstOrDefault(c => c.charName == arg);
        // Unknown or already unlocked characters return early, so the notice fires only on a real
        // change.
        if (character == null || character.unlocked) return;

        character.unlocked = true;
        var data = StatusData(arg);
        if (data != null) data.unlocked = true;
        Publish(new StatusUIUpdateNotificationCommand());
    }

    /// <summary>
    /// arg is "&lt;character&gt;_&lt;slot&gt;" (unlocks the slot) or "&lt;character&gt;_&lt;slot&gt;_&lt;true|false&gt;".
    /// An unlocked slot is marked new, and the status notice is raised.
    /// </summary>
    public override void ChangeEquipState(StatusUIViewModel viewModel, string arg)
    {
        base.ChangeEquipState(viewModel, arg);
        if (viewModel == null || string.IsNullOrEmpty(arg)) return;

        // Example: A_B_3_false splits into four parts, the last parses as false, slot is 3 and the
        // name rejoins to A_B; A_3 unlocks slot 3 of A; A_true and a lone 3 return here.
        var parts = arg.Split('_');
        bool state = true;
        int last = parts.Length - 1;
        bool parsed;
        if (parts.Length >= 3 && bool.TryParse(parts[last], out parsed)) { state = parsed; last--; }
        int slot;
        if (last < 1 || !int.TryParse(parts[last], out slot)) return;
        string charName = string.Join("_", parts, 0, last);

        var character = viewModel.characterList.FirstOrDefault(c => c.charName == charName);
        // Out-of-range slots or unknown names are ignored here, but the actor fields below are
        // still written.
        if (character != null && slot >= 0 && slot < character.equipItemList.Count)
            character.equipItemList[slot].unlock = state;

        if (DialogueManager.HasInstance)
        {
            DialogueLua.SetActorField(charName, "Item_" + slot, state);
            // The New flag follows state, so locking a slot also clears its new mark.
            DialogueLua.SetActorField(charName, "Item_" + slot + "_New", state);
        }
        // Only unlocking raises the notice; locking is silent.
        if (state) Publish(new StatusUIUpdateNotificationCommand());
    }

    public override void SelectCharacter(StatusUIViewModel viewModel, int arg)
    {
        base.SelectCharacter(viewModel, arg);
        // Indices outside the list leave the selection unchanged.
        if (viewModel == null || arg < 0 || arg >= viewModel.characterList.Count) return;
        viewModel.currentCharacter = viewModel.characterList[arg];
    }

    public override void SelectLeft(StatusUIViewModel viewModel)
    {
        base.SelectLeft(viewModel);
        Step(viewModel, -1);
    }

    public override void SelectRight(StatusUIViewModel viewModel)
    {
        base.SelectRight(viewModel);
        Step(viewModel, 1);
    }

    /// <summary>
    /// Moves to the next playable character (actor field IsPlayer) in the given direction,
    /// wrapping around; with no dialogue system the unlocked flag decides.
    /// </summary>
    private void Step(StatusUIViewModel viewModel, int direction)
    {
        if (viewModel == null || viewModel.characterList.Count == 0) return;

        int count = viewModel.characterList.Count;
        int index = viewModel.characterList.IndexOf(viewModel.currentCharacter);
        // IndexOf gives -1 when the selection is null or missing, and the search then starts from
        // the first character.
        if (index < 0) index = 0;
        // Running i up to count checks the current character last, so with no other playable
        // character the selection stays put.
        for (int i = 1; i <= count; i++)
        {
            // The double modulo keeps negative steps in range: index 0, direction -1, count 3
            // gives ((-1 % 3) + 3) % 3 = 2.
            var candidate = viewModel.characterList[((index + direction * i) % count + count) % count];
            bool playable = DialogueManager.HasInstance ? DialogueLua.GetActorField(candidate.charName, "IsPlayer").AsBool : candidate.unlocked;
            if (playable)
            {
                viewModel.currentCharacter = candidate;
                return;
            }
        }
    }

    private static GDEUser_StatusUIStatusData StatusData(string charName)
    {
        List<string> keys;
        GDEDataManager.GetAllDataKeysBySchema("User_StatusUIStatus", out keys);
        foreach (var key in keys ?? new List<string>())
        {
            var data = AutoSingletonManager<GDEHelper>.Instance.GetData<GDEUser_StatusUIStatusData>(key);
            if (data != null && data.characterName == charName) return data;
        }
        return null;
    }

    private static bool ActorBool(string actor, string field)
    {
        // Without a dialogue manager this is false, so every equipment slot loads locked.
        return DialogueManager.HasInstance && DialogueLua.GetActorField(actor, field).AsBool;
    }

    private static bool IsNumber(string text)
    {
        int n;
        return int.TryParse(text, out n);
    }

    /// <summary>A field of the record, its saved value first, then the file's, then the fallback.</summary>
    private static string ReadString(string key, Dictionary<string, object> dict, string field, string fallback)
    {
        string value;
        if (dict == null || !dict.TryGetString(field, out value) || string.IsNullOrEmpty(value)) value = fallback;
        // The stored value is looked up under the record key plus field, for example
        // Equip_A_0_itemNameKey.
        return GDEDataManager.GetString(key + "_" + field, value);
    }
}
