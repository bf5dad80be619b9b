using PixelCrushers.DialogueSystem;

/// <summary>
/// Dialogue System helpers for saving: the Location table's values in the save text, and the
/// save file applied back to the dialogue state.
/// </summary>
public static class DSTools
{
    /// <summary>Lua assignments of every plain field of every location, for PersistentDataManager.GetCustomSaveData.</summary>
    public static string GetLocationSaveData()
    {
        return Lua.Run(
            "local out = {} " +
            "for name, loc in pairs(Location) do " +
            "  if type(loc) == 'table' then for field, value in pairs(loc) do " +
            "    local t = type(value) " +
            "    if t == 'string' or t == 'number' or t == 'boolean' then " +
            "      out[#out + 1] = string.format('Location[%q][%q]=%s; ', name, field, t == 'string' and string.format('%q', value) or tostring(value)) " +
            "    end " +
            "  end end " +
            "end " +
            "return table.concat(out)").AsString;
    }

    /// <summary>Applies the save file's dialogue save text, when there is one.</summary>
    public static void ApplySaveData()
    {
        string saveData;
        MMTools.LoadTextFromFile("/Resources/Data/", "SaveData.txt", out saveData);
        if (!string.IsNullOrEmpty(saveData))
            PersistentDataManager.ApplySaveData(saveData);
    }
}
