/*
 * Static helpers for a Unity scene whose field objects live under fixed parent paths below
 * "_GameSceneRoot/Field". They find, classify and spawn characters, items and settings by name,
 * using Dialogue System actor fields and game-data records to choose what to build. Spawned
 * characters and items are added to collections on the lazily cached GameManager view model, and
 * GetObject later searches those same collections. It also holds file, string, colour and UI-hit
 * helpers. File paths are built by plain concatenation, so callers supply their own separators.
 */
using UnityEngine;
using System;
using System.IO;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Threading;
using System.Reflection;

using PixelCrushers.DialogueSystem;
using GameDataEditor;
using UniLinq;
using UnityEngine.EventSystems;

public static class MMTools {
    private static GameManagerViewModel _gameManager;

    // ========================================
    // Properties
    // ========================================
    public static GameManagerViewModel GameManager {
        // The view model is found once through the object tagged "GameManager" and then cached. If
        // no such object exists yet, the field stays null and the tag search runs again on the
        // next access.
        get {
            if (_gameManager == null) {
                GameObject goGameManager = GameObject.FindWithTag("GameManager");
                if (goGameManager != null) {
                    GameManagerView view = goGameManager.GetComponent<GameManagerView>();
                    if (view == null) {
                        view.LogError();
                    }
                    _gameManager = view.GameManager;
                }
            }
            return _gameManager;
        }
    }

    // ========================================
    // Functions
    // ========================================
    public static T ConvertStringToEnum<T>(string value)
    {
        // Enum.Parse is case-sensitive here and throws ArgumentException for a name the enum
        // lacks. It also accepts numeric text.
        return (T)Enum.Parse(typeof(T), value);
    }

    public static string ToTitleCase(string str) {
        // Uses the current thread's culture. TextInfo.ToTitleCase leaves fully uppercase words as
        // they are, so "npc guard" becomes "Npc Guard" but "NPC guard" becomes "NPC Guard".
        CultureInfo culture = Thread.CurrentThread.CurrentCulture;
        TextInfo ti = culture.TextInfo;
        return ti.ToTitleCase(str);
    }
    
    public static string ReplaceFirstOccurrence(string Source, string Find, string Replace)
    {
        // Find must occur in Source. Otherwise IndexOf returns -1 and Remove throws. For example,
        // ("a-b-c", "-", "+") gives "a+b-c".
        int Place = Source.IndexOf(Find);
        string result = Source.Remove(Place, Find.Length).Insert(Place, Replace);
        return result;
    }

    public static string ReplaceLastOccurrence(string Source, string Find, string Replace)
    {
        // Same as ReplaceFirstOccurrence but anchored at the last match, so ("a-b-c", "-", "+")
        // gives "a-b+c".
        int Place = Source.LastIndexOf(Find);
        string result = Source.Remove(Place, Find.Length).Insert(Place, Replace);
        return result;
    }

    public static T CopyComponent<T>(T original, GameObject destination) where T : Component
    {
        Type type = original.GetType();
        Component copy = destination.AddComponent(type);
        // Copied fields can be restricted with BindingFlags
        FieldInfo[] fields = type.GetFields(BindingFlags.Public | BindingFlags.Instance);
        foreach (FieldInfo field in fields)
        {
            Debug.Log("field : " + field.Name);
            field.SetValue(copy, field.GetValue(original));
        }
        return copy as T;
    }

    public static bool IsNullOrEmptyOrNil(string str) {
        // Also treats the exact text "nil" (Lua's name for no value) as empty. The comparison is
        // case-sensitive.
        return String.IsNullOrEmpty(str) || str.Equals("nil");
    }

    public static Color HexToColorRGBA(string hex) {
        // Expects exactly RRGGBBAA hex digits. Strings shorter than 8 characters or with non-hex
        // digits throw inside the try and yield Color.clear, and characters past the eighth are
        // ignored. For example, "FF000080" gives Color32(255, 0, 0, 128), which is roughly (1, 0,
        // 0, 0.502) as a Color.
        if (hex == null || hex == string.Empty || hex == " ") return Color.clear;

        byte r, g, b, a;
        Color color;

        try {
            r = byte.Parse(hex.Substring(0, 2), NumberStyles.HexNumber);
            g = byte.Parse(hex.Substring(2, 2), NumberStyles.HexNumber);
            b = byte.Parse(hex.Substring(4, 2), NumberStyles.HexNumber);
            a = byte.Parse(hex.Substring(6, 2), NumberStyles.HexNumber);
            color = new Color32(r, g, b, a);
        } catch (Exception) {
            color = Color.clear;
        }
        return color;
    }

    public static void SaveTextToFile(string filePath, string fileName, string data) {
        // filePath alone gives the folder to create. The file path is filePath+fileName with no
        // separator inserted, so filePath should end with one, as in "/Saves/" + "slot1.txt".
        string filenames = GetPathForDocumentsFile(filePath);
        
        DirectoryInfo dir = new DirectoryInfo(filenames);
        if (!dir.Exists) {
            dir.Create();
        }

        // FileMode.Create truncates any existing file, so each save replaces the whole previous
        // content.
        FileStream dataFile = new FileStream(GetPathForDocumentsFile(filePath+fileName), FileMode.Create);
        StreamWriter writer = new StreamWriter(dataFile); 
        writer.Write(data);
        writer.Close();
    }
    public static void LoadTextFromFile(string filePath, string fileName, out string result) {
        // A missing file is reported through result being null rather than by an exception.
        if (!File.Exists(GetPathForDocumentsFile(filePath + fileName)))
        {
            result = null;
            return;
        }
            

        result = null;
        FileStream dataFile = new FileStream(GetPathForDocumentsFile(filePath+fileName), FileMode.Open);
        StreamReader reader = new StreamReader(dataFile); 
        result = reader.ReadToEnd();
        reader.Close();
    }

    public static bool IsFileExist(string filePath, string fileName) {
        if (File.Exists(GetPathForDocumentsFile(filePath+fileName))) {
            return true;
        }
        return false;
    }

    /// <summary>
    /// A zero-length file counts the same as a missing one, so callers can treat an empty save as
    /// no save.
    /// </summary>
    public static bool IsSaveFileNonExistantOrEmpty(string filePath, string fileName) {
        FileInfo saveFile = new FileInfo(GetPathForDocumentsFile(filePath+fileName));
        if (!saveFile.Exists || saveFile.Length == 0) {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Raycasts through every raycaster registered with the current EventSystem. Any hit at all
    /// counts, and with no EventSystem the answer is false.
    /// </summary>
    public static bool IsScreenPositionOverUI(Vector2 position) {
        EventSystem eventSystem = EventSystem.current;
        if (eventSystem != null) {
            PointerEventData eventData = new PointerEventData(eventSystem);
            var raycastResults = new List<RaycastResult>();
            eventData.position = position;
            eventSystem.RaycastAll(eventData, raycastResults);
            if (raycastResults.Count > 0) {
                return true;
            } else {
                return false;
            }
        } else {
            return false;
        }
    }

    /// <summary>
    /// The name is appended directly to the base folder, so it should begin with a separator. iOS
    /// and Android use persistentDataPath, and every other platform uses dataPath.
    /// </summary>
    public static string GetPathForDocumentsFile(string filename)
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            StringBuilder pathBuilder = new StringBuilder(Application.persistentDataPath);
            return pathBuilder.Append(filename).ToString();
        }
        else if (Application.platform == RuntimePlatform.Android)
        {
            StringBuilder pathBuilder = new StringBuilder(Application.persistentDataPath);
            return pathBuilder.Append(filename).ToString();
        }
        else
        {
            StringBuilder pathBuilder = new StringBuilder(Application.dataPath);
            return pathBuilder.Append(filename).ToString();
        }
    }

    public static GameObject CreateObject(MMObjectType objType, string objName, MMObjectType posType, string posName, bool isFadeIn, ObjectDirection direction = ObjectDirection.Default)
    {
        // The spawn point is the IsoObject position of another named object. If that object cannot
        // be resolved, GetIsoPosition yields Vector3.zero and the object spawns at the origin.
        return CreateObject(objType, objName, GetIsoPosition(posType, posName), isFadeIn, direction);
    }

    public static GameObject CreateObject(MMObjectType objType, string objName, Vector3 objPos, bool isFadeIn, ObjectDirection direction = ObjectDirection.Default)
    {
        GameObject objGO = null;

        // Only Character, Item and Setting are built. Every other type returns null.
        switch(objType) {
            case MMObjectType.Character:
                objGO = CreateCharacter(objName, objPos, GetObjectParent(objType), isFadeIn, direction);
                break;
            case MMObjectType.Item:
                objGO = CreateItem(objType, objName, objPos, GetObjectParent(objType), isFadeIn);
                break;
            case MMObjectType.Setting:
                objGO = CreateSetting(objType, objName, objPos, GetObjectParent(objType), isFadeIn);
                break;
        }
        return objGO;

    }

    public static GameObject GetObject(MMObjectType objType, string objName)
    {
        GameObject objGO = null;

        // None means the caller does not know the type, so it is inferred from the dialogue
        // database or the scene hierarchy first.
        if (objType == MMObjectType.None) {
            objType = GetObjectType(objName);
        }

        switch (objType) {
            case MMObjectType.Character:
                // Both the literal "Player" and the player's current CharacterType name resolve to
                // the object tagged "Player", not to the character collection.
                if (string.Equals(objName, "Player") || string.Equals(objName, DialogueLua.GetActorField("Player", "CharacterType").AsString)) {
                    objGO = GameObject.FindWithTag("Player");
                } else {
                    objGO = GameManager.CharacterCollection.FirstOrDefault(a => string.Equals(objName, a.name));
                }
                break;
            case MMObjectType.Item:
                objGO = GameManager.ItemCollection.FirstOrDefault(a => string.Equals(objName, a.name));
                break;
            case MMObjectType.Portal:
                objGO = GameManager.PortalCollection.FirstOrDefault(a => string.Equals(objName, a.name));
                break;
            case MMObjectType.Dummy:
            case MMObjectType.Position:
            case MMObjectType.Position_Entrance:
            case MMObjectType.Position_QuestCancel:
            case MMObjectType.Trigger:
            case MMObjectType.Tutorial:
                // These types are looked up as children of their fixed parent, so a name matches
                // only a direct child, or a relative path, under that parent. Tile has no case
                // here and returns null.
                GameObject parentPosition = GameObject.Find(GetObjectParentPath(objType));
                Transform tfPosition = (parentPosition != null) ? parentPosition.transform.Find(objName) : null;
                objGO = (tfPosition != null) ? tfPosition.gameObject : null;
                break;
            case MMObjectType.Setting:
                // Settings are not tracked in a collection, so they are found by a scene-wide name
                // search and the first match wins.
                objGO = GameObject.Find(objName);
                break;
        }

        return objGO;

    }

    public static MMObjectType GetObjectType(string objName) {
        // A dialogue actor's "ObjectType" field takes priority over the scene. That field must
        // hold an exact MMObjectType name, or the parse throws.
        Actor actor = DialogueManager.MasterDatabase.GetActor(objName);
        if (actor != null) {
            MMObjectType type = ConvertStringToEnum<MMObjectType>(actor.AssignedField("ObjectType").value);
            return type;
        } else {
            Transform objTF = null;
            GameObject objGO = null;

            // Parents are checked in this order and the first direct child with the name wins. So
            // a name present under both Characters and Items reports Character.
            objGO = GameObject.Find("_GameSceneRoot/Field/Characters/");
            objTF = (objGO != null) ? objGO.transform.Find(objName) : null;
            if (objTF != null) return MMObjectType.Character;

            objGO = GameObject.Find("_GameSceneRoot/Field/Items/");
            objTF = (objGO != null) ? objGO.transform.Find(objName) : null;
            if (objTF != null) return MMObjectType.Item;

            objGO = GameObject.Find("_GameSceneRoot/Field/Positions/");
            objTF = (objGO != null) ? objGO.transform.Find(objName) : null;
            if (objTF != null) return MMObjectType.Position;

            objGO = GameObject.Find("_GameSceneRoot/Field/Positions/Entrances/");
            objTF = (objGO != null) ? objGO.transform.Find(objName) : null;
            if (objTF != null) return MMObjectType.Position_Entrance;

            objGO = GameObject.Find("_GameSceneRoot/Field/Positions/QuestCancels/");
            objTF = (objGO != null) ? objGO.transform.Find(objName) : null;
            if (objTF != null) return MMObjectType.Position_QuestCancel;

            objGO = GameObject.Find("_GameSceneRoot/Field/Triggers/");
            objTF = (objGO != null) ? objGO.transform.Find(objName) : null;
            if (objTF != null) return MMObjectType.Trigger;

            objGO = GameObject.Find("_GameSceneRoot/Field/Settings/");
            objTF = (objGO != null) ? objGO.transform.Find(objName) : null;
            if (objTF != null) return MMObjectType.Setting;

            objGO = GameObject.Find("_GameSceneRoot/Field/Tiles/");
            objTF = (objGO != null) ? objGO.transform.Find(objName) : null;
            if (objTF != null) return MMObjectType.Tile;

            return MMObjectType.None;
        }
    }

    public static MMObjectType GetObjectType(GameObject goObj) {
        // Classifies by the immediate parent's name only, so the object must have a parent.
        // Children of "Entrances" or "QuestCancels" return None, since only the listed parent
        // names map to a type.
        string typeName = goObj.transform.parent.name;

        switch (typeName) {
            case "Characters":
                return MMObjectType.Character;
            case "Items":
                return MMObjectType.Item;
            case "Settings":
                return MMObjectType.Setting;
            case "Positions":
                return MMObjectType.Position;
            case "Tiles":
                return MMObjectType.Tile;
            case "Triggers":
                return MMObjectType.Trigger;
        }

        return MMObjectType.None;
    }

    public static Vector3 GetIsoPosition(MMObjectType posType, string posName) {
        Vector3 isoPosition = Vector3.zero;
        try {
            // Any failure, such as an unknown name or a missing IsoObject, is swallowed and leaves
            // Vector3.zero. A real origin position cannot be told apart from a failed lookup.
            isoPosition = GetObject(posType, posName).GetComponent<IsoObject>().Position;
        }
        catch (Exception) {
        }

        return isoPosition;
    }

    public static void SwapCharacter(GameObject goChar1, GameObject goChar2) {
        BaseCharacterView char1View = goChar1.GetComponent<BaseCharacterView>();
        BaseCharacterView char2View = goChar2.GetComponent<BaseCharacterView>();

        // Both snapshots are taken before either view changes. Without this, the second swap would
        // read character 1's already-swapped state.
        SwapCharacterInfo char1Info = new SwapCharacterInfo(char1View);
        SwapCharacterInfo char2Info = new SwapCharacterInfo(char2View);

        char1View.SwapCharacter(char2Info);
        char2View.SwapCharacter(char1Info);
    }

    public static bool IsPlayer(string charName) {
        // Only the player's CharacterType name matches here. The literal "Player" does not, unlike
        // in GetObject.
        string playerCharType = DialogueLua.GetActorField("Player", "CharacterType").AsString;
        return string.Equals(charName, playerCharType);
    }

    public static bool DidSeeFirstEnding() {
        // Both ending checks read the same saved counter: at least one ending means the first was
        // seen, and at least two means the second was.
        int endingCount = AutoSingletonManager<GDEHelper>.Instance.GetData<GDEGame_SaveDataData>(GDEItemKeys.Game_SaveData_SaveData).endingCount;
        return endingCount > 0;
    }

    public static bool DidSeeSecondEnding() {
        int endingCount = AutoSingletonManager<GDEHelper>.Instance.GetData<GDEGame_SaveDataData>(GDEItemKeys.Game_SaveData_SaveData).endingCount;
        return endingCount > 1;
    }

    private static Transform GetObjectParent(MMObjectType objType)
    {
        // Parent objects are located by full scene path, as given by GetObjectParentPath.
        Transform parentTF = GameObject.Find(GetObjectParentPath(objType)).transform;
        if (parentTF == null) {
            Debug.LogError("Could not find parent : " + GetObjectParentPath(objType));
        }
        return parentTF;
    }

    private static string GetObjectParentPath(MMObjectType type)
    {
        switch (type)
        {
            // Dummy objects share the Characters parent.
            case MMObjectType.Dummy:
            case MMObjectType.Character:
                return "_GameSceneRoot/Field/Characters";
            case MMObjectType.Item:
                return "_GameSceneRoot/Field/Items";
            case MMObjectType.Position:
                return "_GameSceneRoot/Field/Positions";
            case MMObjectType.Position_Entrance:
                return "_GameSceneRoot/Field/Positions/Entrances";
            case MMObjectType.Position_QuestCancel:
                return "_GameSceneRoot/Field/Positions/QuestCancels";
            case MMObjectType.Setting:
                return "_GameSceneRoot/Field/Settings";
            case MMObjectType.Trigger:
                return "_GameSceneRoot/Field/Triggers";
            case MMObjectType.Tile:
                return "_GameSceneRoot/Field/Tiles";
            case MMObjectType.Tutorial:
                return "_GameSceneRoot/Field/Tutorials";
        }

        return null;
    }

    /// <summary>
    /// These are folders passed to ResourceManager.Load together with the object name. CreateItem
    /// and CreateSetting rely on the Item and Setting entries.
    /// </summary>
    private static string GetObjectPrefabPath(MMObjectType type)
    {
        switch (type)
        {
            case MMObjectType.Character:
                return "OZ/Prefabs/Characters/Bodies/";
            case MMObjectType.Item:
                return "OZ/Prefabs/Items/";
            case MMObjectType.Setting:
                return "OZ/Prefabs/Settings/";
            case MMObjectType.Tile:
                return "OZ/Prefabs/Tiles/";
            case MMObjectType.Tutorial:
                return "OZ/Prefabs/Tutorials/";
        }

        Debug.LogError("Should not occur!!");
        return null;
    }

    private static GameObject CreateCharacter(string objName, Vector3 objPos, Transform parent, bool isFadeIn, ObjectDirection direction = ObjectDirection.Default)
    {
        GameObject characterParent = null;

        // Spawning "Player" builds whichever character the Player actor's CharacterType names,
        // while the GameObject itself is still named "Player".
        string characterName = (string.Equals(objName, "Player")) ?
            DialogueLua.GetActorField("Player", "CharacterType").AsString : objName;
        
        ObjectStatus status = ConvertStringToEnum<ObjectStatus>(DialogueLua.GetActorField(characterName, "Status").AsString);
        // The game-data key is the character name plus the status enum's integer value minus one.
        // For a character "Guard" whose status has value 3, the key is "Guard_2".
        string statusKey = characterName + "_" + ((int)status - 1);
        GDEGame_ObjectStatusDataData statusData = AutoSingletonManager<GDEHelper>.Instance.GetData<GDEGame_ObjectStatusDataData>(statusKey);
        string bodyType = statusData.bodyType;
        bool hasCustomParent = statusData.hasCustomParent;

        // The body type and custom-parent flag from that record decide how the parent object is
        // obtained.
        characterParent = InstantiateCharacter(objName, characterName, bodyType, hasCustomParent);
        // Naming the object after objName lets GetObject and IsCharacterInField find it by name
        // later.
        characterParent.name = objName;
        // With worldPositionStays false, the object takes its place under the parent before its
        // isometric position is set.
        characterParent.transform.SetParent(parent, false);
        characterParent.GetComponent<IsoObject>().Position = objPos;
        BaseCharacterView view = characterParent.GetComponent<BaseCharacterView>();
        view.SetupCharacter(statusKey);
        view.characterAutoAction.SetCharacterDirection(direction);
        // With isFadeIn, the character is left both hidden and inactive. Otherwise it is visible
        // and active.
        view.SetVisible(!isFadeIn);
        characterParent.SetActive(!isFadeIn);
        // The Contains check keeps a reused pooled object from being listed twice.
        if (!GameManager.CharacterCollection.Contains(characterParent)) {
            GameManager.CharacterCollection.Add(characterParent);
        }

        return characterParent;
    }

    private static GameObject CreateItem(MMObjectType objType, string objName, Vector3 objPos, Transform parent, bool isFadeIn)
    {
        GameObject objRes = AutoSingletonManager<ResourceManager>.Instance.Load<GameObject>(GetObjectPrefabPath(objType), objName);
        // The instance is renamed to the prefab name, dropping Unity's "(Clone)" suffix, so name
        // lookups match objName.
        GameObject objInst = GameObject.Instantiate(objRes);
        objInst.name = objRes.name;
        objInst.transform.SetParent(parent, false);
        objInst.GetComponent<IsoObject>().Position = objPos;
        // Unlike characters, items stay active even when fading in. Only their visibility is
        // turned off.
        objInst.GetComponent<BaseObjectView>().SetVisible(!isFadeIn);
        objInst.SetActive(true);
        if (!GameManager.ItemCollection.Contains(objInst)) {
            GameManager.ItemCollection.Add(objInst);
        }

        return objInst;
    }

    private static GameObject CreateSetting(MMObjectType objType, string objName, Vector3 objPos, Transform parent, bool isFadeIn)
    {
        GameObject objRes = AutoSingletonManager<ResourceManager>.Instance.Load<GameObject>(GetObjectPrefabPath(objType), objName);
        GameObject objInst = GameObject.Instantiate(objRes);
        objInst.name = objRes.name;
        objInst.transform.SetParent(parent, false);
        // Settings are positioned and activated but not added to any collection on the game
        // manager.
        objInst.GetComponent<IsoObject>().Position = objPos;
        objInst.SetActive(true);

        return objInst;
    }

    private static GameObject InstantiateCharacter(string objName, string characterName, string bodyType, bool hasCustomParent) {
        GameObject characterParent = null;
        GameObject characterRes = null;
        // The player comes from the pool when it has one, and otherwise from the Parents/Player
        // prefab.
        if (string.Equals(objName, "Player")) {
            characterParent = ObjectPoolingManager.Instance.GetObject("Player", "Player");
            if (characterParent == null) {
                characterRes = AutoSingletonManager<ResourceManager>.Instance.Load<GameObject>("OZ/Prefabs/Characters/Parents/", "Player");
                characterParent = GameObject.Instantiate(characterRes);
            }
        } else {
            if (hasCustomParent) {
                // A custom parent prefab is named "Custom_" plus the character name. If it is
                // absent, null is returned.
                characterRes = AutoSingletonManager<ResourceManager>.Instance.Load<GameObject>("OZ/Prefabs/Characters/Parents/", "Custom_" + characterName);
                if (characterRes == null) {
                    return null;
                }
                characterParent = GameObject.Instantiate(characterRes);
            } else {
                // The pooling manager is asked with the body type, then with "NPC". Only when both
                // return null is the NPC parent prefab loaded, with a cache lifetime of Game, and
                // instantiated.
                characterParent = ObjectPoolingManager.Instance.GetObject(bodyType, characterName);
                if (characterParent == null) {
                    characterParent = ObjectPoolingManager.Instance.GetObject("NPC", characterName);
                    if (characterParent == null) {
                        characterRes = AutoSingletonManager<ResourceManager>.Instance.Load<GameObject>("OZ/Prefabs/Characters/Parents/", "NPC", ResourceManager.CacheLifeTime.Game);
                        characterParent = GameObject.Instantiate(characterRes);
                    }
                }
            }
        }

        return characterParent;
    }

    public static bool IsCharacterInField(string characterName) {
        bool isInField = false;
        if (GameManager.CharacterCollection.Count > 0) {
            // A character counts as in the field when any collected object has exactly that name.
            // An empty collection gives false.
            isInField = GameManager.CharacterCollection.FirstOrDefault(a => string.Equals(characterName, a.name)) != null;
        }
        return isInField;
    }

}
