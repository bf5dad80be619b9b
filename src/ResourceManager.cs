/*
 * Loads Unity assets from Resources folders and keeps them in five name-keyed caches whose tiers
 * are cleared by lifetime, and builds lookup tables from designer data at startup. InitManager
 * runs once from Awake: it sets the language, makes sure GDEHelper is ready, then fills the
 * texture swap, animation clip, body type, gallery and field navigation tables that later queries
 * read. The sprite, font and text style helpers resolve a record, pick the fields for the current
 * Localization.Language, and load assets through LoadAll or Load, which check the caches first.
 * ClearResources empties cache tiers, unloads unused assets and forces a collection, and events go
 * through the uFrame kernel's event aggregator.
 */
using System.Collections.Generic;
using GameDataEditor;
using System;
using UnityEngine;
using UnityEngine.UI;
using PixelCrushers.DialogueSystem;
using uFrame.Kernel;
using UniRx;

/// <summary>
/// Singleton manager that is also a disposable container; the container's disposer is created on
/// first access and disposed in OnDestroy.
/// </summary>
public class ResourceManager : AutoSingletonManager<ResourceManager>, IDisposableContainer
{
    /// <summary>
    /// Cache tiers ordered from shortest to longest lived. ClearCache compares members with &gt;=,
    /// so inserting or reordering members changes which tiers a clear empties. None means load
    /// without caching.
    /// </summary>
    public enum CacheLifeTime
    {
        None,
        Temp,
        Scene,
        World,
        Game,
        All
    }

    /// <summary>
    /// Resource folder paths are relative to a Resources folder, and most end with "/" because Load
    /// joins a path and a name by plain concatenation, e.g. OZ_FONT_PATH followed by a font name.
    /// </summary>
    public const string OZ_INITIAL_DIALOGUE_DB = "OZDialogueDatabase";
    public const string OZ_GDEDATA_PATH = "Data/gde_data";
    public const string OZ_DIALOGUE_DATABASE_PATH = "DialogueDataBase/";
    public const string OZ_FONT_PATH = "OZ/Fonts/_ttf/";
    public const string OZ_SPRITES_PATH = "OZ/Sprites/";
    public const string OZ_SPRITESHEET_PATH = "OZ/SpriteSheet/";
    public const string OZ_SPRITESHEET_ILLUST_PATH = "OZ/SpriteSheet/IllustImage/";
    public const string OZ_SPRITESHEET_UI_PATH = "OZ/SpriteSheet/UI/";
    public const string OZ_SPRITESHEET_UI_DI_PATH = "OZ/SpriteSheet/UI/UI_DI/";
    public const string OZ_SPRITESHEET_UI_DI_BG_PATH = "OZ/SpriteSheet/UI/UI_DI/Background/";
    public const string OZ_SPRITESHEET_UI_GALLERY_PATH = "OZ/SpriteSheet/UI/UI_GalleryImage/";

    public const string OZ_PREFAB_PATH = "OZ/Prefabs/";
    public const string OZ_PREFAB_CHARACTER_PATH = "OZ/Prefabs/Characters/";
    public const string OZ_PREFAB_CHARACTER_PARENTS_PATH = "OZ/Prefabs/Characters/Parents/";
    public const string OZ_PREFAB_CHARACTER_BODIES_PATH = "OZ/Prefabs/Characters/Bodies/";
    public const string OZ_PREFAB_ITEM_PATH = "OZ/Prefabs/Items/";
    public const string OZ_PREFAB_SETTING_PATH = "OZ/Prefabs/Settings/";
    public const string OZ_PREFAB_TILE_PATH = "OZ/Prefabs/Tiles/";
    public const string OZ_PREFAB_TUTORIAL_PATH = "OZ/Prefabs/Tutorials/";
    public const string OZ_PREFAB_UI_PATH = "OZ/Prefabs/UI/";
    public const string OZ_PREFAB_GALLERY_UI_PATH = "OZ/Prefabs/UI/GalleryUI/";
    public const string OZ_PREFAB_STATUS_UI_PATH = "OZ/Prefabs/UI/StatusUI/";
    public const string OZ_PREFAB_TOGGLE_UI_PATH = "OZ/Prefabs/UI/ToggleUI/";
    public const string OZ_PREFAB_FX_PATH = "DirectionFx/";
    public const string SAVE_FILE_PATH = "/Resources/Data/";
    public const string SAVE_FILE_NAME = "SaveData.txt";

    /// <summary>
    /// Key prefixes for sprite records in the designer data.
    /// </summary>
    public const string GDE_GAME_SPRITE_UI_GALLERY_IMAGE_PREFIX = "Sprite_UI_GalleryImage_";
    public const string GDE_GAME_SPRITE_UI_DI_BG_PREFIX = "Sprite_UI_DI_BG_";

    /// <summary>
    /// One dictionary per cache tier. Each is keyed by the asset's object name and holds the asset
    /// as object. A name is stored at most once per tier, and lookups search the tiers in order
    /// from Temp to All.
    /// </summary>
    private Dictionary<string, object> _lifetimeTempCacheDict = new Dictionary<string, object>();
    private Dictionary<string, object> _lifetimeSceneCacheDict = new Dictionary<string, object>();
    private Dictionary<string, object> _lifetimeWorldCacheDict = new Dictionary<string, object>();
    private Dictionary<string, object> _lifetimeGameCacheDict = new Dictionary<string, object>();
    private Dictionary<string, object> _lifetimeAllCacheDict = new Dictionary<string, object>();

    /// <summary>
    /// Character name to the bone texture swaps for that name, filled from texture switch records.
    /// </summary>
    private Dictionary<string, List<CharTextureElement>> _charTextureDict;
    /// <summary>
    /// Character name to the name whose swaps are applied first, or "none" to end the chain.
    /// </summary>
    private Dictionary<string, string> _charDependencyDict;
    /// <summary>
    /// Body type to the distinct root names of the status records that have that type.
    /// </summary>
    private Dictionary<string, List<string>> _charBodyTypeDict;
    /// <summary>
    /// Map name to the inner maps listed for it in the navigation records.
    /// </summary>
    private Dictionary<string, List<string>> _fieldInnerFields;
    /// <summary>
    /// Map name to its outer map, taken from the first navigation record seen for that map.
    /// </summary>
    private Dictionary<string, string> _fieldOuterFields;

    protected CompositeDisposable _disposer;

    /// <summary>
    /// One bone texture swap: the bone, the atlas and texture to replace on it, and the atlas and
    /// texture to put in their place.
    /// </summary>
    private struct CharTextureElement
    {
        public string oldAtlasName;
        public string oldTexture;
        public string newAtlasName;
        public string newTexture;
        public string boneName;
    }

    /// <summary>
    /// Clip name to direction type, loop type and default duration, rebuilt by
    /// AnimationClipInfoInit.
    /// </summary>
    public Dictionary<string, AnimationClipInfo> animClipInfoDict;

    public struct AnimationClipInfo
    {
        public string directionType;
        public string loopType;
        public float defaultDuration;
    }

    /// <summary>
    /// Field name to the names of the gallery objects placed in it, built by
    /// GalleryNavigationInfoInit.
    /// </summary>
    public Dictionary<string, List<string>> fieldGalleryObjectDict;

    CompositeDisposable IDisposableContainer.Disposer
    {
        get
        {
            // Creates the disposer lazily, so OnDestroy only disposes one that something actually
            // requested.
            return _disposer ?? (_disposer = new CompositeDisposable());
        }
        set
        {
            _disposer = value;
        }
    }

    public override void Awake()
    {
        base.Awake();

        // Skips initialization when InitManager has already run, because InitManager sets
        // _didInitManager when it finishes.
        if (!_didInitManager)
        {
            InitManager();
        }

    }

    public override void InitManager()
    {
        base.InitManager();

        SetLanguage();

        // Initializes the designer data helper only when it is not yet initialized, so the table
        // builders below can read records.
        if (!GDEHelper.IsInit())
        {
            GDEHelper.InitInstance(true);
        }

        // Each builder makes or clears its own table, so calling these again rebuilds every lookup
        // from the current data.
        CharacterTextureSetInit();
        AnimationClipInfoInit();
        CharacterBodyTypeInfoInit();
        GalleryNavigationInfoInit();
        FieldInnerFieldsInfoInit();
        _didInitManager = true;
    }

    /// <summary>
    /// Resolves a sprite record key to a sprite. The record supplies the folder, sheet and sprite
    /// name, LoadAll loads the whole sheet, and the sprite is picked by name. Returns null for an
    /// empty key, an unknown record, or a sheet without that sprite.
    /// </summary>
    public Sprite GetSpriteByGDEKey(string gdeGameSpriteKey, CacheLifeTime cacheLifeTime = CacheLifeTime.None)
    {
        if (string.IsNullOrEmpty(gdeGameSpriteKey))
        {
            return null;
        }

        GDEGame_SpriteData spriteKeyData = GDEHelper.Instance.GetData<GDEGame_SpriteData>(gdeGameSpriteKey);

        if (spriteKeyData == null)
        {
            return null;
        }

        // Cache entries are keyed by sprite name alone, so sprites with equal names on different
        // sheets share one slot, and whichever is already cached is returned.
        Sprite f = LoadAll<Sprite>(spriteKeyData.path + spriteKeyData.sheetName, spriteKeyData.spriteName, cacheLifeTime);

        return f;
    }

    /// <summary>
    /// Same as GetSpriteByGDEKey, except that the sheet and sprite names for the current language
    /// are taken from the record.
    /// </summary>
    public Sprite GetLocalizedSpriteByGDEKey(string gdeGameSpriteKey, CacheLifeTime cacheLifeTime = CacheLifeTime.None)
    {
        if (string.IsNullOrEmpty(gdeGameSpriteKey))
        {
            return null;
        }

        GDEGame_SpriteData spriteKeyData = GDEHelper.Instance.GetData<GDEGame_SpriteData>(gdeGameSpriteKey);

        if (spriteKeyData == null)
        {
            return null;
        }

        string localizedSheetName = null;
        string localizedSpriteName = null;

        GetLocalizedSpriteAndSheetName(spriteKeyData, out localizedSheetName, out localizedSpriteName);

        Sprite f = LoadAll<Sprite>(spriteKeyData.path + localizedSheetName, localizedSpriteName, cacheLifeTime);

        return f;
    }



    /// <summary>
    /// Picks the per-language sheet and sprite name fields for the Localization.Language codes kr,
    /// jp, en, ge and fr. Any other code sets both outputs to null.
    /// </summary>
    void GetLocalizedSpriteAndSheetName(GDEGame_SpriteData data, out string sheetName, out string spriteName)
    {

        switch (Localization.Language)
        {
            case "kr":
                sheetName = data.sheetNameKr;
                spriteName = data.spriteNameKr;
                break;
            case "jp":
                sheetName = data.sheetNameJp;
                spriteName = data.spriteNameJp;
                break;
            case "en":
                sheetName = data.sheetNameEn;
                spriteName = data.spriteNameEn;
                break;
            case "ge":
                sheetName = data.sheetNameGe;
                spriteName = data.spriteNameGe;
                break;
            case "fr":
                sheetName = data.sheetNameFr;
                spriteName = data.spriteNameFr;
                break;
            default:
                sheetName = null;
                spriteName = null;
                break;

        }
    }

    /// <summary>
    /// Returns the asset named resourceName from those at resourcePath, checking the caches by name
    /// first. With None nothing is cached and the loaded array is searched directly. Otherwise
    /// every loaded asset enters the chosen tier and the result is read back from the caches.
    /// Example: a sheet holding sprites a, b and c, requested for b with Scene, adds all three to
    /// the scene tier, so a later request for a returns it without loading.
    /// </summary>
    public T LoadAll<T>(string resourcePath, string resourceName, CacheLifeTime cacheLifeTime = CacheLifeTime.None) where T : UnityEngine.Object
    {
        // The cache lookup uses only the name, not the path; an entry of another type under this
        // name gives null here, so the path is loaded again.
        T data = GetFromCache<T>(resourceName);

        if (data == null)
        {
            // Resources.LoadAll returns every asset of type T at that folder or file path, such as
            // all sprites cut from one sheet.
            T[] loadedObjects = Resources.LoadAll<T>(resourcePath);

            // An empty array means the path holds no assets of type T.
            if (loadedObjects.Length == 0)
            {
                return null;
            }

            if (cacheLifeTime == CacheLifeTime.None)
            {
                data = Array.Find(loadedObjects, d => String.Equals(d.name, resourceName));

                if (data == null)
                {
                    return null;
                }
            }
            else
            {
                for (int i = 0; i < loadedObjects.Length; ++i)
                {
                    AddResourceToCache(loadedObjects[i], cacheLifeTime);
                }

                // Reads back through all tiers in order, so if a shorter-lived tier already held
                // this name, that entry is returned instead of the one just added.
                data = GetFromCache<T>(resourceName);
            }
        }

        return data;
    }

    /// <summary>
    /// Loads a single asset from resourcePath + resourceName, so the path must end with a
    /// separator. The asset is cached only when a tier other than None is given, and an existing
    /// cache entry with the same name is returned without loading.
    /// </summary>
    public T Load<T>(string resourcePath, string resourceName, CacheLifeTime cacheLifeTime = CacheLifeTime.None) where T : UnityEngine.Object
    {
        T data = GetFromCache<T>(resourceName);

        if (data == null)
        {
            data = Resources.Load<T>(resourcePath + resourceName);

            if (data == null)
            {
                return null;
            }

            if (cacheLifeTime != CacheLifeTime.None)
            {
                AddResourceToCache(data, cacheLifeTime);
            }
        }

        return data;
    }

    public void ClearResources(SceneTransitionType sceneTransitionType)
    {
        // Only a world-to-world transition asks the object pool to clear, through a published
        // command.
        if (sceneTransitionType == SceneTransitionType.WorldToWorld)
        {
            Publish(new ClearObjectPoolCommand());
        }

        // The caches are emptied before UnloadUnusedAssets, so their references no longer keep
        // those assets loaded.
        ClearCache(sceneTransitionType);

        Resources.UnloadUnusedAssets();

        // Forces a managed collection after the unload to reclaim memory from the references
        // dropped at the transition.
        System.GC.Collect();

        // Announces the finished cleanup, with the transition type, to listeners.
        Publish(new ClearResourceEvent()
        {
            sceneTransitionType = sceneTransitionType
        });
    }

    /// <summary>
    /// Clears cache tiers up to cacheLifeTime, then unloads unused assets and collects. With the
    /// default None, only the Temp tier is emptied.
    /// </summary>
    public void ClearResources(CacheLifeTime cacheLifeTime = CacheLifeTime.None)
    {
        ClearCache(cacheLifeTime);
        Resources.UnloadUnusedAssets();
        System.GC.Collect();
    }

    /// <summary>
    /// Searches the tiers from shortest to longest lived and returns from the first one that holds
    /// the key. The as T cast yields null when that entry is of another type, and no further tiers
    /// are searched. A null key makes Dictionary.ContainsKey throw.
    /// </summary>
    private T GetFromCache<T>(string cacheKey) where T : UnityEngine.Object
    {
        if (_lifetimeTempCacheDict.ContainsKey(cacheKey))
        {
            return _lifetimeTempCacheDict[cacheKey] as T;
        }
        else if (_lifetimeSceneCacheDict.ContainsKey(cacheKey))
        {
            return _lifetimeSceneCacheDict[cacheKey] as T;
        }
        else if (_lifetimeWorldCacheDict.ContainsKey(cacheKey))
        {
            return _lifetimeWorldCacheDict[cacheKey] as T;
        }
        else if (_lifetimeGameCacheDict.ContainsKey(cacheKey))
        {
            return _lifetimeGameCacheDict[cacheKey] as T;
        }
        else if (_lifetimeAllCacheDict.ContainsKey(cacheKey))
        {
            return _lifetimeAllCacheDict[cacheKey] as T;
        }

        return null;
    }

    /// <summary>
    /// Stores the asset under its object name in the chosen tier. An existing entry with that name
    /// is kept and the new asset is ignored. None stores nothing.
    /// </summary>
    private void AddResourceToCache<T>(T data, CacheLifeTime cacheLifeTime) where T : UnityEngine.Object
    {

        if (cacheLifeTime == CacheLifeTime.Temp)
        {
            if (!_lifetimeTempCacheDict.ContainsKey(data.name))
            {
                _lifetimeTempCacheDict.Add(data.name, data);
            }
        }
        else if (cacheLifeTime == CacheLifeTime.Scene)
        {
            if (!_lifetimeSceneCacheDict.ContainsKey(data.name))
            {
                _lifetimeSceneCacheDict.Add(data.name, data);
            }
        }
        else if (cacheLifeTime == CacheLifeTime.World)
        {
            if (!_lifetimeWorldCacheDict.ContainsKey(data.name))
            {
                _lifetimeWorldCacheDict.Add(data.name, data);
            }
        }
        else if (cacheLifeTime == CacheLifeTime.Game)
        {
            if (!_lifetimeGameCacheDict.ContainsKey(data.name))
            {
                _lifetimeGameCacheDict.Add(data.name, data);
            }
        }
        else if (cacheLifeTime == CacheLifeTime.All)
        {
            if (!_lifetimeAllCacheDict.ContainsKey(data.name))
            {
                _lifetimeAllCacheDict.Add(data.name, data);
            }
        }
    }

    /// <summary>
    /// Maps a scene transition to cache tiers. Temp and Scene always clear, World clears from
    /// WorldToWorld upward, and Game clears from InitToGame upward in SceneTransitionType's
    /// declared order. The All tier is never cleared here.
    /// </summary>
    private void ClearCache(SceneTransitionType sceneTransitionType)
    {
        _lifetimeTempCacheDict.Clear();
        _lifetimeSceneCacheDict.Clear();

        if (sceneTransitionType >= SceneTransitionType.WorldToWorld)
        {
            _lifetimeWorldCacheDict.Clear();
        }

        if (sceneTransitionType >= SceneTransitionType.InitToGame)
        {
            _lifetimeGameCacheDict.Clear();
        }
    }

    /// <summary>
    /// Always clears Temp, plus every tier up to and including cacheLifeTime. Example: World
    /// empties Temp, Scene and World and keeps Game and All, while All empties every tier.
    /// </summary>
    private void ClearCache(CacheLifeTime cacheLifeTime = CacheLifeTime.None)
    {
        _lifetimeTempCacheDict.Clear();

        if (cacheLifeTime >= CacheLifeTime.Scene)
        {
            _lifetimeSceneCacheDict.Clear();
        }

        if (cacheLifeTime >= CacheLifeTime.World)
        {
            _lifetimeWorldCacheDict.Clear();
        }

        if (cacheLifeTime >= CacheLifeTime.Game)
        {
            _lifetimeGameCacheDict.Clear();
        }

        if (cacheLifeTime >= CacheLifeTime.All)
        {
            _lifetimeAllCacheDict.Clear();
        }
    }

    /// <summary>
    /// Builds the texture swap table from designer data. Every Game_TextureSwitchData record adds
    /// one swap to the list for its name, so several records with the same name accumulate.
    /// </summary>
    public void CharacterTextureSetInit()
    {
        _charTextureDict = new Dictionary<string, List<CharTextureElement>>();
        _charTextureDict.Clear();
        List<string> keyList;

        // keyList is filled with the key of every record in the schema.
        GDEDataManager.GetAllDataKeysBySchema("Game_TextureSwitchData", out keyList);

        for (int i = 0; i < keyList.Count; ++i)
        {
            GDEGame_TextureSwitchDataData data = GDEHelper.Instance.GetData<GDEGame_TextureSwitchDataData>(keyList[i]);

            if (data == null)
            {
                continue;
            }

            if (!_charTextureDict.ContainsKey(data.name))
            {
                _charTextureDict.Add(data.name, new List<CharTextureElement>());
            }

            CharTextureElement elem;
            elem.oldAtlasName = data.oldAtlasName;
            elem.oldTexture = data.oldTexture;
            elem.newAtlasName = data.newAtlasName;
            elem.newTexture = data.newTexture;
            elem.boneName = data.parts;

            _charTextureDict[data.name].Add(elem);
        }

        _charDependencyDict = new Dictionary<string, string>();
        _charDependencyDict.Clear();
        // Each dependency record maps characterToChange to dependentCharacter; Dictionary.Add
        // throws if two records share the same characterToChange.
        GDEDataManager.GetAllDataKeysBySchema("Game_TextureSwitchDependency", out keyList);

        for (int i = 0; i < keyList.Count; ++i)
        {
            GDEGame_TextureSwitchDependencyData data = GDEHelper.Instance.GetData<GDEGame_TextureSwitchDependencyData>(keyList[i]);

            if (data == null)
            {
                continue;
            }

            _charDependencyDict.Add(data.characterToChange, data.dependentCharacter);
        }
    }

    /// <summary>
    /// Returns a new list of the character names that have texture swaps; editing the list leaves
    /// the table unchanged.
    /// </summary>
    public List<string> CharacterList()
    {
        return new List<string>(_charTextureDict.Keys);
    }

    /// <summary>
    /// Restores the animation's original textures, then applies the swap chain for atlasName.
    /// Restoring comes first, so earlier swaps are undone even when atlasName is unknown and false
    /// is returned.
    /// </summary>
    public bool CharacterTextureSetLoad(string atlasName, SmoothMoves.BoneAnimation anim)
    {
        anim.RestoreTextures();

        if (!_charTextureDict.ContainsKey(atlasName))
        {
            return false;
        }

        TextureSetLoadRecursively(atlasName, anim);

        return true;
    }

    /// <summary>
    /// Applies the dependency's swaps before this name's own, recursing until the dependency is
    /// "none" or has no swap list. Example: if A depends on B and B on "none", B's swaps run first,
    /// then A's.
    /// </summary>
    private void TextureSetLoadRecursively(string atlas, SmoothMoves.BoneAnimation anim)
    {
        if (!_charTextureDict.ContainsKey(atlas))
        {
            return;
        }

        string dependency;
        _charDependencyDict.TryGetString(atlas, out dependency);

        if (dependency != "none")
        {
            TextureSetLoadRecursively(dependency, anim);
        }

        for (int i = 0; i < _charTextureDict[atlas].Count; ++i)
        {
            CharTextureElement elem = _charTextureDict[atlas][i];

            anim.SwapBoneTexture(elem.boneName, elem.oldAtlasName, elem.oldTexture, elem.newAtlasName, elem.newTexture);
        }
    }

    /// <summary>
    /// Writes each character's swap count and the total number of characters to the Unity log.
    /// </summary>
    private void LogTextureInfo()
    {
        List<string> keyList = new List<string>(_charTextureDict.Keys);
        for (int i = 0; i < keyList.Count; ++i)
        {
            Debug.Log(keyList[i] + ". count: " + _charTextureDict[keyList[i]].Count);
        }

        Debug.Log("total : " + keyList.Count + " dict element");
    }

    /// <summary>
    /// Rebuilds the clip table from Game_AnimationClipInfo records keyed by clip name. The
    /// dictionary is reused and cleared first, and Dictionary.Add throws if two records share a
    /// clip name.
    /// </summary>
    public void AnimationClipInfoInit()
    {
        if (animClipInfoDict == null)
        {
            animClipInfoDict = new Dictionary<string, AnimationClipInfo>();
        }

        animClipInfoDict.Clear();

        List<string> keyList;
        GDEDataManager.GetAllDataKeysBySchema("Game_AnimationClipInfo", out keyList);

        for (int i = 0; i < keyList.Count; ++i)
        {
            GDEGame_AnimationClipInfoData data = GDEHelper.Instance.GetData<GDEGame_AnimationClipInfoData>(keyList[i]);

            if (data == null)
            {
                continue;
            }

            AnimationClipInfo info = new AnimationClipInfo();
            info.directionType = data.directionType;
            info.loopType = data.loopType;
            info.defaultDuration = data.defaultDuration;

            animClipInfoDict.Add(data.clipName, info);
        }
    }

    /// <summary>
    /// Groups status record roots by body type. The root is the record key up to its first
    /// underscore, e.g. the key Foo_02 gives Foo. Records without a body type are skipped, and each
    /// root appears at most once per type.
    /// </summary>
    void CharacterBodyTypeInfoInit()
    {
        _charBodyTypeDict = new Dictionary<string, List<string>>();

        List<string> keyList;

        GDEDataManager.GetAllDataKeysBySchema("Game_ObjectStatusData", out keyList);

        for (int i = 0; i < keyList.Count; ++i)
        {
            GDEGame_ObjectStatusDataData data = GDEHelper.Instance.GetData<GDEGame_ObjectStatusDataData>(keyList[i]);

            if (data == null)
            {
                continue;
            }

            string rootName = keyList[i].Split('_')[0];

            if (data.bodyType == null || data.bodyType == string.Empty)
            {
                continue;
            }

            if (_charBodyTypeDict.ContainsKey(data.bodyType))
            {
                if (!_charBodyTypeDict[data.bodyType].Contains(rootName))
                {
                    _charBodyTypeDict[data.bodyType].Add(rootName);
                }
            }
            else
            {
                _charBodyTypeDict.Add(data.bodyType, new List<string>());
                _charBodyTypeDict[data.bodyType].Add(rootName);
            }
        }
    }

    /// <summary>
    /// Player always counts as human. Other names are checked against the Human list, so the status
    /// data must contain a Human body type, or the indexer throws KeyNotFoundException.
    /// </summary>
    public bool IsBodyTypeHuman(string characterName)
    {
        if (characterName == "Player")
        {
            return true;
        }

        return _charBodyTypeDict["Human"].Contains(characterName);
    }

    /// <summary>
    /// Builds the field to gallery object lists from User_GalleryUI records, pairing fieldNameList
    /// and objectNameList by index. A record whose two lists differ in length is skipped whole.
    /// Entries with an empty field name are skipped, and repeated object names are kept.
    /// </summary>
    public void GalleryNavigationInfoInit()
    {
        fieldGalleryObjectDict = new Dictionary<string, List<string>>();
        List<string> keyList;

        GDEDataManager.GetAllDataKeysBySchema("User_GalleryUI", out keyList);
        int galleryObjectCount = 0;
        for (int i = 0; i < keyList.Count; ++i)
        {
            GDEUser_GalleryUIData data = GDEHelper.Instance.GetData<GDEUser_GalleryUIData>(keyList[i]);

            if (data == null || data.fieldNameList.Count != data.objectNameList.Count)
            {
                continue;
            }

            for (int j = 0; j < data.fieldNameList.Count; ++j)
            {
                if (data.fieldNameList[j] == null || data.fieldNameList[j] == string.Empty)
                {
                    continue;
                }

                if (fieldGalleryObjectDict.ContainsKey(data.fieldNameList[j]))
                {
                    fieldGalleryObjectDict[data.fieldNameList[j]].Add(data.objectNameList[j]);

                    galleryObjectCount++;
                }
                else
                {
                    List<string> temp = new List<string>();

                    temp.Add(data.objectNameList[j]);
                    fieldGalleryObjectDict.Add(data.fieldNameList[j], temp);

                    galleryObjectCount++;
                }
            }
        }
    }

    /// <summary>
    /// Builds the map navigation tables from Game_StoneNavigationInfo records. Each record appends
    /// its inner map to its map name's list. For the outer map, the first record seen for a map
    /// name wins.
    /// </summary>
    public void FieldInnerFieldsInfoInit()
    {

        _fieldInnerFields = new Dictionary<string, List<string>>();
        _fieldOuterFields = new Dictionary<string, string>();
        List<string> keyList;

        GDEDataManager.GetAllDataKeysBySchema("Game_StoneNavigationInfo", out keyList);

        for (int i = 0; i < keyList.Count; ++i)
        {
            GDEGame_StoneNavigationInfoData data = GDEHelper.Instance.GetData<GDEGame_StoneNavigationInfoData>(keyList[i]);

            if (data == null)
            {
                continue;
            }

            if (_fieldInnerFields.ContainsKey(data.mapName))
            {
                _fieldInnerFields[data.mapName].Add(data.innerMap);
            }
            else
            {
                List<string> temp = new List<string>();
                temp.Add(data.innerMap);

                _fieldInnerFields.Add(data.mapName, temp);
            }

            if (!_fieldOuterFields.ContainsKey(data.mapName))
            {
                _fieldOuterFields.Add(data.mapName, data.outerMap);
            }

        }
    }

    /// <summary>
    /// Depth-first search through the inner maps below currentField. On success, fieldNameResult is
    /// the direct inner map of currentField on the path to the target, i.e. the first step to take,
    /// not the target itself. Example: if A contains B and B contains C, searching from A for C
    /// recurses into B, finds C, and returns true with B.
    /// </summary>
    public bool InnerFieldExist(string currentField, string fieldNameToFind, out string fieldNameResult)
    {
        if (_fieldInnerFields.ContainsKey(currentField))
        {
            for (int i = 0; i < _fieldInnerFields[currentField].Count; ++i)
            {
                if (fieldNameToFind == _fieldInnerFields[currentField][i])
                {
                    fieldNameResult = _fieldInnerFields[currentField][i];
                    return true;
                }

                bool exist = InnerFieldExist(_fieldInnerFields[currentField][i], fieldNameToFind, out fieldNameResult);

                if (exist)
                {
                    // Overwrites the deeper result with this level's child, so the answer stays
                    // the first step from currentField.
                    fieldNameResult = _fieldInnerFields[currentField][i];
                    return true;
                }
            }
        }
        fieldNameResult = null;
        return false;
    }

    /// <summary>
    /// Returns the inner map names as a new array, or null for a map with no inner maps recorded.
    /// </summary>
    public string[] GetInnerFieldNames(string currentFieldName)
    {
        if (_fieldInnerFields.ContainsKey(currentFieldName))
        {
            return _fieldInnerFields[currentFieldName].ToArray();
        }
        return null;
    }

    /// <summary>
    /// Returns the recorded outer map, or null when the map name has none.
    /// </summary>
    public string GetOuterfieldName(string currentfieldName)
    {
        if (_fieldOuterFields.ContainsKey(currentfieldName))
        {
            return _fieldOuterFields[currentfieldName];
        }

        return null;
    }

    /// <summary>
    /// Uses the language saved on the user record. When that is empty, it derives a code from the
    /// device language instead. Both the dialogue system and Localization are set to the same code.
    /// </summary>
    private void SetLanguage()
    {
        string language = GDEHelper.Instance.GetData<GDEUser_InfoData>(GDEItemKeys.User_Info_User).Language;

        if (string.IsNullOrEmpty(language))
        {
            DialogueManager.Instance.displaySettings.localizationSettings.language = GetLanguage(Application.systemLanguage);
            Localization.Language = DialogueManager.Instance.displaySettings.localizationSettings.language;

            // Storing the derived code means the device language is consulted only while no choice
            // is saved.
            GDEHelper.Instance.GetData<GDEUser_InfoData>(GDEItemKeys.User_Info_User).Language = Localization.Language;
        }
        else
        {
            DialogueManager.Instance.displaySettings.localizationSettings.language = language;
            Localization.Language = DialogueManager.Instance.displaySettings.localizationSettings.language;
        }

    }

    /// <summary>
    /// Maps device languages to the codes used by the localized data; English and every unlisted
    /// language fall back to "en".
    /// </summary>
    private string GetLanguage(SystemLanguage systemLanguage)
    {
        switch (systemLanguage)
        {
            case SystemLanguage.Korean:
                return "kr";
            case SystemLanguage.Japanese:
                return "jp";
            case SystemLanguage.German:
                return "ge";
            case SystemLanguage.French:
                return "fr";
            default:
                return "en";
        }
    }

    // Designer Data 에서 값을 가져온다.
    public string GetLocalizedText(string gdeKey)
    {
        // The key must name an existing record, because its fields are read directly. A language
        // code other than the five listed returns null.
        GDEGame_LocalizedTextData data = GDEHelper.Instance.GetData<GDEGame_LocalizedTextData>(gdeKey);

        switch (Localization.Language)
        {
            case "kr":
                return data.kr;
            case "jp":
                return data.jp;
            case "en":
                return data.en;
            case "ge":
                return data.ge;
            case "fr":
                return data.fr;
            default:
                return null;

        }
    }

    /// <summary>
    /// List form of GetLocalizedText, with the same key and language rules.
    /// </summary>
    public List<string> GetLocalizedTextList(string gdeKey)
    {
        GDEGame_LocalizedTextListData data = GDEHelper.Instance.GetData<GDEGame_LocalizedTextListData>(gdeKey);

        switch (Localization.Language)
        {
            case "kr":
                return data.kr;
            case "jp":
                return data.jp;
            case "en":
                return data.en;
            case "ge":
                return data.ge;
            case "fr":
                return data.fr;
            default:
                return null;
        }
    }

    /// <summary>
    /// Applies the style record for the current language to a uGUI Text: the font, the fixed size
    /// or best-fit range, and the line spacing. A missing record or an unsupported language code
    /// leaves the text unchanged.
    /// </summary>
    public void SetTextStyleFromLocalization(Text textUI, string styleSettingKey)
    {
        GDEGame_LocalizedTextStyleData data = GDEHelper.Instance.GetData<GDEGame_LocalizedTextStyleData>(styleSettingKey);

        if (data == null)
        {
            return;
        }

        string fontName;
        int fontSize;
        int fontMinSize;
        int fontMaxSize;

        float lineSpacing;

        switch (Localization.Language)
        {
            case "kr":
                fontName = data.krFont;
                fontSize = data.krSize;
                lineSpacing = data.krLineSpacing;
                fontMinSize = data.krMinSize;
                fontMaxSize = data.krMaxSize;
                break;
            case "jp":
                fontName = data.jpFont;
                fontSize = data.jpSize;
                lineSpacing = data.jpLineSpacing;
                fontMinSize = data.jpMinSize;
                fontMaxSize = data.jpMaxSize;
                break;
            case "en":
                fontName = data.enFont;
                fontSize = data.enSize;
                lineSpacing = data.enLineSpacing;
                fontMinSize = data.enMinSize;
                fontMaxSize = data.enMaxSize;
                break;
            case "ge":
                fontName = data.geFont;
                fontSize = data.geSize;
                lineSpacing = data.geLineSpacing;
                fontMinSize = data.geMinSize;
                fontMaxSize = data.geMaxSize;
                break;
            case "fr":
                fontName = data.frFont;
                fontSize = data.frSize;
                lineSpacing = data.frLineSpacing;
                fontMinSize = data.frMinSize;
                fontMaxSize = data.frMaxSize;
                break;
            default:
                return;
        }

        // Fonts are cached in the All tier, which only ClearCache with All empties. If the font is
        // not found, the current font stays.
        Font font = Load<Font>(OZ_FONT_PATH, fontName, CacheLifeTime.All);

        if (font != null)
        {
            textUI.font = font;
        }

        // With best fit, the size starts at the maximum and Unity shrinks the text toward the
        // minimum as needed.
        if (data.bestfit)
        {
            textUI.resizeTextForBestFit = data.bestfit;
            textUI.resizeTextMinSize = fontMinSize;
            textUI.resizeTextMaxSize = fontMaxSize;
            textUI.fontSize = fontMaxSize;
        }
        else
        {
            textUI.resizeTextForBestFit = data.bestfit;
            textUI.fontSize = fontSize;
        }

        // A line spacing of 0 in the data is treated as unset and becomes 1.
        textUI.lineSpacing = lineSpacing != 0f ? lineSpacing : 1f;
    }
    /// <summary>
    /// TextMeshPro form of the same styling. It sets the sizes, auto-sizing and line spacing, but
    /// leaves the font asset unchanged.
    /// </summary>
    public void SetTextStyleFromLocalization(TMPro.TextMeshProUGUI textUI, string styleSettingKey)
    {
        GDEGame_LocalizedTextStyleData data = GDEHelper.Instance.GetData<GDEGame_LocalizedTextStyleData>(styleSettingKey);

        if (data == null)
        {
            return;
        }

        string fontName;
        int fontSize;
        int fontMinSize;
        int fontMaxSize;

        float lineSpacing;

        switch (Localization.Language)
        {
            case "kr":
                fontName = data.krFont;
                fontSize = data.krSize;
                lineSpacing = data.krLineSpacing;
                fontMinSize = data.krMinSize;
                fontMaxSize = data.krMaxSize;
                break;
            case "jp":
                fontName = data.jpFont;
                fontSize = data.jpSize;
                lineSpacing = data.jpLineSpacing;
                fontMinSize = data.jpMinSize;
                fontMaxSize = data.jpMaxSize;
                break;
            case "en":
                fontName = data.enFont;
                fontSize = data.enSize;
                lineSpacing = data.enLineSpacing;
                fontMinSize = data.enMinSize;
                fontMaxSize = data.enMaxSize;
                break;
            case "ge":
                fontName = data.geFont;
                fontSize = data.geSize;
                lineSpacing = data.geLineSpacing;
                fontMinSize = data.geMinSize;
                fontMaxSize = data.geMaxSize;
                break;
            case "fr":
                fontName = data.frFont;
                fontSize = data.frSize;
                lineSpacing = data.frLineSpacing;
                fontMinSize = data.frMinSize;
                fontMaxSize = data.frMaxSize;
                break;
            default:
                return;
        }

        // Auto-sizing follows the record's best-fit flag in both branches.
        textUI.enableAutoSizing = data.bestfit;

        if (data.bestfit)
        {
            textUI.fontSizeMin = fontMinSize;
            textUI.fontSizeMax = fontMaxSize;
            textUI.fontSize = fontMaxSize;
        }
        else
        {
            textUI.fontSize = fontSize;
        }

        textUI.lineSpacing = lineSpacing != 0f ? lineSpacing : 1f;
    }

    /// <summary>
    /// Same styling as the Text overload above, but chosen by the device language instead of
    /// Localization.Language. Device languages other than the five listed return with no changes
    /// and no fallback to English.
    /// </summary>
    public void SetTextStyleFromSystemLanguage(Text textUI, string styleSettingKey)
    {
        GDEGame_LocalizedTextStyleData data = GDEHelper.Instance.GetData<GDEGame_LocalizedTextStyleData>(styleSettingKey);

        if (data == null)
        {
            return;
        }

        string fontName;
        int fontSize;
        int fontMinSize;
        int fontMaxSize;

        float lineSpacing;

        switch (Application.systemLanguage)
        {
            case SystemLanguage.Korean:
                fontName = data.krFont;
                fontSize = data.krSize;
                lineSpacing = data.krLineSpacing;
                fontMinSize = data.krMinSize;
                fontMaxSize = data.krMaxSize;
                break;
            case SystemLanguage.Japanese:
                fontName = data.jpFont;
                fontSize = data.jpSize;
                lineSpacing = data.jpLineSpacing;
                fontMinSize = data.jpMinSize;
                fontMaxSize = data.jpMaxSize;
                break;
            case SystemLanguage.English:
                fontName = data.enFont;
                fontSize = data.enSize;
                lineSpacing = data.enLineSpacing;
                fontMinSize = data.enMinSize;
                fontMaxSize = data.enMaxSize;
                break;
            case SystemLanguage.German:
                fontName = data.geFont;
                fontSize = data.geSize;
                lineSpacing = data.geLineSpacing;
                fontMinSize = data.geMinSize;
                fontMaxSize = data.geMaxSize;
                break;
            case SystemLanguage.French:
                fontName = data.frFont;
                fontSize = data.frSize;
                lineSpacing = data.frLineSpacing;
                fontMinSize = data.frMinSize;
                fontMaxSize = data.frMaxSize;
                break;
            default:
                return;
        }

        Font font = Load<Font>(OZ_FONT_PATH, fontName, CacheLifeTime.All);

        if (font != null)
        {
            textUI.font = font;

        }

        if (data.bestfit)
        {
            textUI.resizeTextForBestFit = data.bestfit;
            textUI.resizeTextMinSize = fontMinSize;
            textUI.resizeTextMaxSize = fontMaxSize;
            textUI.fontSize = fontMaxSize;

        }
        else
        {
            textUI.fontSize = fontSize;
        }

        textUI.lineSpacing = lineSpacing != 0f ? lineSpacing : 1f;
    }

    /// <summary>
    /// Disposes the subscriptions gathered in the container's disposer, if one was ever created.
    /// </summary>
    protected virtual void OnDestroy()
    {
        if (_disposer != null)
        {
            _disposer.Dispose();
        }
    }

    /// <summary>
    /// Every event here goes through the kernel's shared event aggregator.
    /// </summary>
    protected IEventAggregator EventAggregator
    {
        get
        {
            return uFrameKernel.EventAggregator;
        }
    }

    /// <summary>
    /// Returns the observable stream of TEvent messages from the aggregator.
    /// </summary>
    public UniRx.IObservable<TEvent> OnEvent<TEvent>()
    {
        return EventAggregator.GetEvent<TEvent>();
    }

    /// <summary>
    /// Sends a message through the kernel's aggregator; this class uses it for the pool clear
    /// command and the resource cleared event.
    /// </summary>
    public void Publish(object eventMessage)
    {
        EventAggregator.Publish(eventMessage);
    }
};
