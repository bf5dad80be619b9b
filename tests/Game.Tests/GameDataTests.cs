/*
 * Checks the game's data layers against the shipped gde_data.json, which is read on its own with
 * System.Text.Json. The checks cover GDE typed data and its PlayerPrefs persistence, and the
 * command chains for saving, loading, reloading and resetting data. They also cover the status,
 * illustration and gallery UI data, the start-up work, switching language and the kernel's
 * exception handler. Each test builds its own GameRun, publishes the commands a real trigger
 * would, and reads back typed data, the save file in the run's work folder and the recorded
 * commands. Trace and Messages turn the recorded events into lists that can be compared in order.
 * Restart boots a new run on the same work folder, so only what was written to PlayerPrefs or the
 * save file carries across.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using GameDataEditor;
using Host;
using PixelCrushers.DialogueSystem;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    /// <summary>Game data, each part through the commands its real trigger publishes.</summary>
    public class GameDataTests
    {
        // ---- helpers ----

        static T Gde<T>(string key) where T : IGDEData { return AutoSingletonManager<GDEHelper>.Instance.GetData<T>(key); }
        /// <summary>
        /// This is the resource manager singleton, whose lookup tables the start-up test compares
        /// with GDE items.
        /// </summary>
        static ResourceManager RM { get { return AutoSingletonManager<ResourceManager>.Instance; } }
        /// <summary>
        /// This is the single SaveData record of the Game_SaveData schema. Its setters are what the
        /// tests use to change stored values.
        /// </summary>
        static GDEGame_SaveDataData SaveData { get { return Gde<GDEGame_SaveDataData>(GDEItemKeys.Game_SaveData_SaveData); } }
        static GDEUser_InfoData User { get { return Gde<GDEUser_InfoData>(GDEItemKeys.User_Info_User); } }

        /// <summary>The shipped data file, read on its own, to compare the typed data with.</summary>
        static JsonElement File_ { get { return JsonDocument.Parse(File.ReadAllText(Path.Combine(UnityEngine.Resources.Root, "Data", "gde_data.json"))).RootElement; } }
        /// <summary>
        /// Each call goes back through File_ and parses the file from disk again, so expected
        /// values never come from the game's in-memory data.
        /// </summary>
        static JsonElement FileItem(string key) { return File_.GetProperty(key); }
        /// <summary>
        /// This keeps the keys of top-level items whose _gdeSchema matches. EnumerateObject yields
        /// properties in document order, so the list gives the file order that
        /// GetAllDataKeysBySchema is checked against.
        /// </summary>
        static List<string> FileKeys(string schema)
        {
            return File_.EnumerateObject().Where(p => p.Value.GetProperty("_gdeSchema").GetString() == schema).Select(p => p.Name).ToList();
        }
        /// <summary>
        /// GetString throws if the field is not a JSON string, so this reads only text fields, such
        /// as language columns and names.
        /// </summary>
        static string FileText(string key, string field) { return FileItem(key).GetProperty(field).GetString(); }

        /// <summary>
        /// The path is resolved the way the game resolves it. The assertion fails the test before
        /// anything is read or written if the save file would land outside this run's work folder.
        /// </summary>
        static string SaveFile(GameRun run)
        {
            var path = MMTools.GetPathForDocumentsFile(ResourceManager.SAVE_FILE_PATH + ResourceManager.SAVE_FILE_NAME);
            Assert.StartsWith(Path.GetFullPath(run.WorkFolder), Path.GetFullPath(path));
            return path;
        }
        /// <summary>
        /// This returns null when the file does not exist, unlike the empty string that a reset
        /// leaves in it.
        /// </summary>
        static string SaveText(GameRun run) { var p = SaveFile(run); return File.Exists(p) ? File.ReadAllText(p) : null; }

        /// <summary>The data commands and events published since the last clear, with their State.</summary>
        static List<string> Trace(GameRun run)
        {
            // Only data commands, data events and system messages are kept, selected by the end of
            // their type name and in the order they were published.
            return run.Events.Where(e =>
            {
                var n = e.GetType().Name;
                return n.EndsWith("DataCommand") || n.EndsWith("DataEvent") || n == "ShowSystemMessageCommand";
            }).Select(e =>
            {
                // Types with a State property get it appended after a colon, for example
                // "SaveAllDataEvent:Ready". Other types appear by name alone.
                var state = e.GetType().GetProperty("State");
                return e.GetType().Name + (state != null ? ":" + state.GetValue(e) : "");
            }).ToList();
        }

        /// <summary>
        /// These are the texts of every ShowSystemMessageCommand since the last clear, in order.
        /// </summary>
        static List<string> Messages(GameRun run) { return run.Published<ShowSystemMessageCommand>().Select(m => m.Message).ToList(); }

        /// <summary>A player standing at an iso position, as a level would spawn it.</summary>
        static void SpawnPlayer(Vector3 iso)
        {
            // The object is tagged "Player" and carries an IsoObject and an OZPlayerView. Its
            // position is set only after both components are added, through OZTools.Player.
            var go = new GameObject("Player") { tag = "Player" };
            go.AddComponent<IsoObject>();
            go.AddComponent<OZPlayerView>();
            OZTools.Player.IsoObject.Position = iso;
        }

        /// <summary>As a new process would: another folder drops what PlayerPrefs holds in memory, then boot the old one.</summary>
        static GameRun Restart(GameRun run) { new GameRun(1); return new GameRun(3, run.WorkFolder); }

        /// <summary>
        /// The current Localization.Language is used as the field name. For example, with "en" this
        /// reads the item's "en" column from the file.
        /// </summary>
        static string Localized(string key) { return FileText(key, Localization.Language); }

        // ---- GDE rules ----

        [Fact]
        public void GdeGivesNullForAnUnknownKeyAKeyOfAnotherSchemaAndAnEmptyKey()
        {
            // The unknown key, the valid key of another schema and the empty key must all give
            // null. The real SaveData key must still resolve.
            new GameRun(1);

            Assert.Null(Gde<GDEGame_LocalizedTextData>("NoSuchItem"));
            Assert.Null(Gde<GDEGame_LocalizedTextData>(GDEItemKeys.Game_SaveData_SaveData));
            Assert.Null(Gde<GDEGame_SaveDataData>(""));
            Assert.NotNull(SaveData);
        }

        [Fact]
        public void GetAllDataKeysBySchemaKeepsTheFileOrder()
        {
            new GameRun(1);

            foreach (var schema in new[] { "Game_LocalizedText", "Game_LocalizedTextStyle", "User_GalleryUI" })
            {
                List<string> keys;
                // Each listed schema must succeed and give exactly the file's keys in file order.
                Assert.True(GDEDataManager.GetAllDataKeysBySchema(schema, out keys));
                Assert.Equal(FileKeys(schema), keys);
            }
            List<string> none;
            // An unknown schema returns false and still gives an empty list rather than null.
            Assert.False(GDEDataManager.GetAllDataKeysBySchema("No_Such_Schema", out none));
            Assert.Empty(none);
        }

        // ---- typed data ----

        [Fact]
        public void TypedDataHoldsTheShippedFileValues()
        {
            new GameRun(1);

            foreach (var key in FileKeys("Game_LocalizedText"))
            {
                var text = Gde<GDEGame_LocalizedTextData>(key);
                // For each text item the five language columns are compared in the fixed order kr,
                // jp, en, ge, fr.
                Assert.Equal(new[] { "kr", "jp", "en", "ge", "fr" }.Select(l => FileText(key, l)), new[] { text.kr, text.jp, text.en, text.ge, text.fr });
            }

            var style = Gde<GDEGame_LocalizedTextStyleData>(GDEItemKeys.Game_LocalizedTextStyle_LocalStyle_UI_Pause_Title);
            var fileStyle = FileItem(GDEItemKeys.Game_LocalizedTextStyle_LocalStyle_UI_Pause_Title);
            // Fields of a bool, string, int and float type are each checked on one style item
            // against the file's values.
            Assert.Equal(fileStyle.GetProperty("bestfit").GetBoolean(), style.bestfit);
            Assert.Equal(fileStyle.GetProperty("krFont").GetString(), style.krFont);
            Assert.Equal(fileStyle.GetProperty("enMaxSize").GetInt32(), style.enMaxSize);
            Assert.Equal(fileStyle.GetProperty("jpLineSpacing").GetSingle(), style.jpLineSpacing);

            var save = FileItem(GDEItemKeys.Game_SaveData_SaveData);
            // SaveData's int, string and Vector3 fields start at the file's values. For the vector
            // only x is compared.
            Assert.Equal(save.GetProperty("endingCount").GetInt32(), SaveData.endingCount);
            Assert.Equal(save.GetProperty("currentLevelName").GetString(), SaveData.currentLevelName);
            Assert.Equal(save.GetProperty("playerPosition").GetProperty("x").GetSingle(), SaveData.playerPosition.x);
        }

        [Fact]
        public void ASetValueIsStoredAtOnceAndReadInTheNextRun()
        {
            var first = new GameRun(1);
            // Setting a property writes it to PlayerPrefs at once, under "SaveData_" plus the
            // field name, without any save command.
            SaveData.endingCount = 3;
            SaveData.currentLevelName = "Level_East_YellowBrickRoad";
            SaveData.playerPosition = new Vector3(1.5f, 2f, 0f);
            Assert.Equal(3, PlayerPrefs.GetInt("SaveData_endingCount"));

            // After the restart all three values, including the Vector3, are read back from what
            // the first run stored.
            Restart(first);

            Assert.Equal(3, SaveData.endingCount);
            Assert.Equal("Level_East_YellowBrickRoad", SaveData.currentLevelName);
            Assert.Equal(new Vector3(1.5f, 2f, 0f), SaveData.playerPosition);
        }

        [Fact]
        public void ResetOfOneFieldAndResetAllRestoreTheFileDefaults()
        {
            new GameRun(1);
            var save = FileItem(GDEItemKeys.Game_SaveData_SaveData);
            SaveData.endingCount = 4;
            SaveData.currentLevelName = "Level_East_YellowBrickRoad";

            // Resetting one field restores its file default and deletes its PlayerPrefs key.
            // Fields that were not reset keep their set values.
            SaveData.Reset_endingCount();

            Assert.Equal(save.GetProperty("endingCount").GetInt32(), SaveData.endingCount);
            Assert.False(PlayerPrefs.HasKey("SaveData_endingCount"));
            Assert.Equal("Level_East_YellowBrickRoad", SaveData.currentLevelName);

            // ResetAll does the same for the remaining fields, including currentLevelName.
            SaveData.ResetAll();

            Assert.Equal(save.GetProperty("currentLevelName").GetString(), SaveData.currentLevelName);
            Assert.False(PlayerPrefs.HasKey("SaveData_currentLevelName"));
        }

        // ---- GameDataService ----

        [Fact]
        public void SaveAllBracketsGdeSaveGameSaveAndMessageBetweenReadyAndCompleted()
        {
            var run = new GameRun();
            // A player must exist before the save, because SaveAll saves the player position. The
            // event list is cleared after the spawn so the trace starts with the command itself.
            SpawnPlayer(new Vector3(2f, 5f, 0f));
            run.Events.Clear();

            run.Publish(new SaveAllDataCommand());

            // The GDE save and the game save sit between the Ready and Completed events, and the
            // save message comes before Completed.
            Assert.Equal(new[] { "SaveAllDataCommand", "SaveAllDataEvent:Ready", "SaveGDEDataCommand", "SaveGameDataCommand", "ShowSystemMessageCommand", "SaveAllDataEvent:Completed" },
                Trace(run));
            // Exactly one game save is published, with ShouldSavePlayerPosition set. The spawned
            // player's position therefore ends up in SaveData, the message is the localized
            // SaveData text, and the file holds the Dialogue System's current save data.
            Assert.True(Assert.Single(run.Published<SaveGameDataCommand>()).ShouldSavePlayerPosition);
            Assert.Equal(new[] { Localized(GDEItemKeys.Game_LocalizedText_Local_GameMessage_SaveData) }, Messages(run));
            Assert.Equal(new Vector3(2f, 5f, 0f), SaveData.playerPosition);
            Assert.Equal(PersistentDataManager.GetSaveData(), SaveText(run));
        }

        [Fact]
        public void SaveGameStoresPlayerPositionAndCurrentLevelInSaveData()
        {
            var run = new GameRun();
            SpawnPlayer(new Vector3(3f, 4f, 0f));
            DialogueLua.SetVariable("CurLevelName", "Level_East_TheEastCity");

            // With ShouldSavePlayerPosition both the position and the Lua variable CurLevelName
            // are copied into SaveData. UseSystemMessage adds the localized save message.
            run.Publish(new SaveGameDataCommand { ShouldSavePlayerPosition = true, UseSystemMessage = true });

            Assert.Equal(new Vector3(3f, 4f, 0f), SaveData.playerPosition);
            Assert.Equal("Level_East_TheEastCity", SaveData.currentLevelName);
            Assert.Equal(new[] { Localized(GDEItemKeys.Game_LocalizedText_Local_GameMessage_SaveData) }, Messages(run));

            // Without ShouldSavePlayerPosition the record is left alone.
            DialogueLua.SetVariable("CurLevelName", "Level_East_YellowBrickRoad");
            run.Publish(new SaveGameDataCommand());
            Assert.Equal("Level_East_TheEastCity", SaveData.currentLevelName);
        }

        [Fact]
        public void SaveGameWritesTheDialogueSaveTextOnlyWhenItChanged()
        {
            var run = new GameRun();
            // The first save writes the Dialogue System's save text, which includes Location
            // entries.
            run.Publish(new SaveGameDataCommand());
            Assert.Equal(PersistentDataManager.GetSaveData(), SaveText(run));
            Assert.Contains("Location[", SaveText(run));

            // Overwriting the file by hand shows whether the next save writes. With unchanged Lua
            // state it does not, and the file keeps "untouched".
            File.WriteAllText(SaveFile(run), "untouched");
            run.Publish(new SaveGameDataCommand());
            Assert.Equal("untouched", SaveText(run));

            // Changing a Lua variable changes the save text, so the next save writes the file
            // again.
            DialogueLua.SetVariable("CurEvent", "GossipTouch/MunchkinGirl");
            run.Publish(new SaveGameDataCommand());
            Assert.Equal(PersistentDataManager.GetSaveData(), SaveText(run));
            Assert.Contains("GossipTouch/MunchkinGirl", SaveText(run));
        }

        [Fact]
        public void SaveTextHoldsTheLocationValuesOnceAfterARestart()
        {
            var first = new GameRun(1);
            var run = Restart(first);

            // A save made after a restart must not list any Location entry twice. The check splits
            // the text on "; " and compares the count of distinct Location entries with the total.
            run.Publish(new SaveGameDataCommand());

            var locations = SaveText(run).Split("; ").Where(a => a.StartsWith("Location[")).ToList();
            Assert.NotEmpty(locations);
            Assert.Equal(locations.Distinct().Count(), locations.Count);
        }

        [Fact]
        public void LoadGameAppliesTheSaveTextThenRefreshesEventDataFromLua()
        {
            var run = new GameRun();
            // CurEvent is saved and then cleared in Lua, so only loading the file can bring it
            // back.
            DialogueLua.SetVariable("CurEvent", "GossipTouch/MunchkinGirl");
            run.Publish(new SaveGameDataCommand());
            DialogueLua.SetVariable("CurEvent", "");
            run.Events.Clear();

            // Loading restores the variable and publishes one RefreshAllEventDataCommand whose
            // event title comes from that variable. With no quest or direction info in Lua both
            // are null, and the game manager's current event follows the refresh.
            run.Publish(new LoadGameDataCommand());

            Assert.Equal("GossipTouch/MunchkinGirl", DialogueLua.GetVariable("CurEvent").AsString);
            var refresh = Assert.Single(run.Published<RefreshAllEventDataCommand>());
            Assert.Equal("GossipTouch/MunchkinGirl", refresh.EventInfo.Title);
            Assert.Null(refresh.QuestInfo);
            Assert.Null(refresh.DirectionInfo);
            Assert.Equal("GossipTouch/MunchkinGirl", run.Resolve<GameManagerViewModel>("GameManager").EventManager.CurEventInfo.Title);
        }

        [Fact]
        public void LoadAllAndReloadAllRunTheGdeStepBeforeTheGameDataStep()
        {
            var run = new GameRun();
            run.Events.Clear();
            run.Publish(new LoadAllDataCommand());
            // A full load runs the GDE load before the game-data load and the event refresh, and
            // all three sit between Ready and Completed.
            Assert.Equal(new[] { "LoadAllDataCommand", "LoadAllDataEvent:Ready", "LoadGDEDataCommand", "LoadGameDataCommand", "RefreshAllEventDataCommand", "LoadAllDataEvent:Completed" }, Trace(run));

            run.Events.Clear();
            run.Publish(new ReloadAllDataCommand());
            // A reload runs the same steps in the same order but publishes no Ready or Completed
            // event.
            Assert.Equal(new[] { "ReloadAllDataCommand", "ReloadGDEDataCommand", "LoadGameDataCommand", "RefreshAllEventDataCommand" }, Trace(run));
        }

        [Fact]
        public void ResetAllRestoresGdeDefaultsEmptiesTheSaveFileAndReloads()
        {
            var run = new GameRun();
            SaveData.endingCount = 2;
            DialogueLua.SetVariable("CurEvent", "GossipTouch/MunchkinGirl");
            // A save is made first so that the reset has a non-empty file to empty.
            run.Publish(new SaveGameDataCommand());
            Assert.NotEmpty(SaveText(run));
            run.Events.Clear();

            run.Publish(new ResetAllDataCommand { DebugMode = true });

            var trace = Trace(run);
            // Only relative order is checked, since other commands may come in between. The checks
            // are Ready first, GDE reset, game reset, reload, and the game-data load before
            // Completed. The system message comes last.
            Assert.Equal("ResetAllDataEvent:Ready", trace.First(n => n != "ResetAllDataCommand"));
            Assert.True(trace.IndexOf("ResetGDEDataCommand") < trace.IndexOf("ResetGameDataCommand"));
            Assert.True(trace.IndexOf("ResetGameDataCommand") < trace.IndexOf("ReloadAllDataCommand"));
            Assert.True(trace.IndexOf("LoadGameDataCommand") < trace.IndexOf("ResetAllDataEvent:Completed"));
            Assert.Equal("ShowSystemMessageCommand", trace.Last());
            Assert.Equal(new[] { Localized(GDEItemKeys.Game_LocalizedText_Local_SystemMessage_AllDataResetDone) }, Messages(run));

            // After the reset the GDE field is back at its file default with no PlayerPrefs key,
            // the save file is empty rather than deleted, and CurEvent is empty or nil in Lua.
            Assert.Equal(FileItem(GDEItemKeys.Game_SaveData_SaveData).GetProperty("endingCount").GetInt32(), SaveData.endingCount);
            Assert.False(PlayerPrefs.HasKey("SaveData_endingCount"));
            Assert.Equal("", SaveText(run));
            Assert.True(MMTools.IsNullOrEmptyOrNil(DialogueLua.GetVariable("CurEvent").AsString));
        }

        [Fact]
        public void ResetGameDataEmptiesTheSaveFileKeepsGdeAndTheNextSaveWritesAgain()
        {
            var run = new GameRun();
            run.Publish(new SaveGameDataCommand());
            // This is the text from the first save. With unchanged Lua state a second save would
            // normally skip writing.
            var startText = SaveText(run);
            SaveData.endingCount = 1;
            DialogueLua.SetVariable("CurEvent", "GossipTouch/MunchkinGirl");

            // A game-data reset empties the save file and the Lua state but leaves the GDE value
            // set just before it untouched. UseSystemMessage adds the episode reset message.
            run.Publish(new ResetGameDataCommand { UseSystemMessage = true });

            Assert.Equal("", SaveText(run));
            Assert.True(MMTools.IsNullOrEmptyOrNil(DialogueLua.GetVariable("CurEvent").AsString));
            Assert.Equal(1, SaveData.endingCount);
            Assert.Equal(new[] { Localized(GDEItemKeys.Game_LocalizedText_Local_SystemMessage_EpisodeResetDone) }, Messages(run));

            // The same text as the last write is written again: the reset forgot it.
            run.Publish(new SaveGameDataCommand());
            Assert.Equal(startText, SaveText(run));
        }

        // ---- status / illustration / gallery UI data ----

        [Fact]
        public void StatusIllustAndGalleryUiLoadSaveAndReloadTheirGdeData()
        {
            var run = new GameRun();
            // The status and illustration models are read from their views in the scene. The
            // gallery model is resolved from the kernel by name.
            var status = UnityEngine.Object.FindObjectOfType<StatusUIView>().StatusUI;
            var illust = UnityEngine.Object.FindObjectOfType<IllustUIView>().IllustUI;
            var gallery = run.Resolve<GalleryUIViewModel>("GalleryUI");

            // Loading fills each list from the matching schema in file order. Gallery item names
            // are the keys without their "Gallery_" prefix.
            run.Publish(new LoadGDEDataCommand());

            var statusKeys = FileKeys("User_StatusUIStatus");
            Assert.NotEmpty(statusKeys);
            Assert.Equal(statusKeys.Select(k => FileText(k, "characterName")), status.characterList.Select(c => c.charName));
            Assert.NotEmpty(FileKeys("Game_IllustData"));
            Assert.Equal(FileKeys("Game_IllustData"), illust.illustList.Select(i => i.illustId));
            Assert.Equal(FileKeys("User_GalleryUI").Select(k => k.Substring("Gallery_".Length)), gallery.GalleryItemList.Select(g => g.name));

            // The first locked entry of each list is unlocked in memory. It is stored only by the
            // SaveGDEDataCommand that follows.
            var character = status.characterList.First(c => !c.unlocked);
            var picture = illust.illustList.First(i => !i.unlocked);
            var item = gallery.GalleryItemList.First(g => !g.unlocked);
            character.unlocked = picture.unlocked = item.unlocked = true;

            run.Publish(new SaveGDEDataCommand());

            // Index i of characterList belongs to statusKeys[i], as the name check above showed.
            // The gallery flag is read under the key "Gallery_" plus the item name plus
            // "_unlocked".
            Assert.True(Gde<GDEUser_StatusUIStatusData>(statusKeys[status.characterList.IndexOf(character)]).unlocked);
            Assert.True(Gde<GDEGame_IllustDataData>(picture.illustId).unlocked);
            Assert.True(GDEDataManager.GetBool("Gallery_" + item.name + "_unlocked", false));

            // The in-memory flags are set back to locked, so only the reload from GDE can unlock
            // them again.
            character.unlocked = picture.unlocked = item.unlocked = false;
            run.Publish(new ReloadGDEDataCommand());

            Assert.True(status.characterList.Single(c => c.charName == character.charName).unlocked);
            Assert.True(illust.illustList.Single(i => i.illustId == picture.illustId).unlocked);
            Assert.True(gallery.GalleryItemList.Single(g => g.name == item.name).unlocked);
        }

        // ---- start-up ----

        [Fact]
        public void StartUpStoresVersionAndLanguageBuildsTablesAndCreatesPools()
        {
            // The device language is changed for this test and put back in the finally block, so
            // later tests see the original value.
            var device = Application.systemLanguage;
            try
            {
                Application.systemLanguage = SystemLanguage.German;
                var first = new GameRun();

                // The first start stores the version "1.3.2" and takes the language from the
                // device, German as "ge". It applies that language to both Localization and the
                // Dialogue Manager.
                Assert.Equal("1.3.2", User.version);
                Assert.Equal("ge", User.Language);
                Assert.Equal("ge", Localization.Language);
                Assert.Equal("ge", DialogueManager.Instance.displaySettings.localizationSettings.language);

                // Each lookup table must hold what the GDE items hold: clip durations by clip
                // name, inner and outer maps by map name, texture-switch names, and gallery
                // objects by field name. Gallery rows with an empty field name are skipped.
                foreach (var key in FileKeys("Game_AnimationClipInfo"))
                    Assert.Equal(Gde<GDEGame_AnimationClipInfoData>(key).defaultDuration, RM.animClipInfoDict[Gde<GDEGame_AnimationClipInfoData>(key).clipName].defaultDuration);
                foreach (var key in FileKeys("Game_StoneNavigationInfo"))
                {
                    var nav = Gde<GDEGame_StoneNavigationInfoData>(key);
                    Assert.Contains(nav.innerMap, RM.GetInnerFieldNames(nav.mapName));
                    Assert.Equal(nav.outerMap, RM.GetOuterfieldName(nav.mapName));
                }
                foreach (var key in FileKeys("Game_TextureSwitchData"))
                    Assert.Contains(Gde<GDEGame_TextureSwitchDataData>(key).name, RM.CharacterList());
                foreach (var key in FileKeys("User_GalleryUI"))
                {
                    var g = Gde<GDEUser_GalleryUIData>(key);
                    for (int i = 0; i < g.fieldNameList.Count; i++)
                        if (!string.IsNullOrEmpty(g.fieldNameList[i])) Assert.Contains(g.objectNameList[i], RM.fieldGalleryObjectDict[g.fieldNameList[i]]);
                }
                // Object pools exist after start-up: one pooled Player and 15 pooled NPCs.
                Assert.NotNull(ObjectPoolingManager.Instance.GetObjectPool("Player"));
                Assert.Single(ObjectPoolingManager.Instance.GetObjectPool("Player").pooledObjects);
                Assert.Equal(15, ObjectPoolingManager.Instance.GetObjectPool("NPC").pooledObjects.Count);

                // Next start: the stored language wins over the device's, the version is written again.
                User.version = "1.3.1";
                // The rating flag is set together with an older version. The restart then shows
                // that a version change clears the flag.
                User.didRateApp = true;
                Application.systemLanguage = SystemLanguage.Korean;
                Restart(first);

                Assert.Equal("ge", Localization.Language);
                Assert.Equal("1.3.2", User.version);
                Assert.False(User.didRateApp);

                // A start on the same version keeps the rating flag.
                User.didRateApp = true;
                Restart(first);
                Assert.True(User.didRateApp);
            }
            finally { Application.systemLanguage = device; }
        }

        [Fact]
        public void StartUpInitializesFacebookAndCreatesTheAnalyticsComponent()
        {
            Facebook.Unity.FB.Calls.Clear();
            new GameRun();

            Assert.Equal(new[] { "Init" }, Facebook.Unity.FB.Calls.ToArray());
            Assert.NotNull(UnityEngine.Object.FindObjectOfType<GoogleAnalyticsV4>());
        }

        // ---- localised text and styles ----

        [Fact]
        public void SwitchingLanguageInTheLanguageUiRelocalizesTextsAndStylesWithTheMenusTapToStartLabel()
        {
            var run = new GameRun();
            // Nine seconds let the menu screen appear so its tap-to-start label can be found.
            GameHost.Run("seconds 9", TextWriter.Null);
            var label = GameObject.Find("MenuScreenView/uiContainer/TextTapToStart");
            var localizer = label.GetComponent<TextLocalizer>();
            Assert.Equal(GDEItemKeys.Game_LocalizedText_Local_MainMenu_TapToStart, localizer.localizedTextKey);
            run.Publish(new OpenLanguageUICommand());
            GameHost.Frames(1);

            // Each toggle must switch Localization and the stored user language, and publish
            // exactly one LanguageChangedEvent. The language UI's header must follow the new
            // language.
            foreach (var (toggle, lang) in new[] { ("ToggleEnglish", "en"), ("ToggleJapanese", "jp") })
            {
                run.Events.Clear();
                GameHost.Run("click " + toggle, TextWriter.Null);

                Assert.Equal(lang, Localization.Language);
                Assert.Equal(lang, User.Language);
                Assert.Single(run.Published<LanguageChangedEvent>());
                var header = GDEItemKeys.Game_LocalizedText_Local_MainMenu_Language_Header;
                Assert.Equal(FileText(header, lang), RM.GetLocalizedText(header));
                Assert.Contains("TextTitle [TextMeshProUGUI text=\"" + FileText(header, lang) + "\"", GameHost.Dump("LanguageUIView"));

                // The menu label's text, font and size must match the new language's columns of
                // its text and style items. The font is matched by the end of its name.
                var text = label.GetComponent<Text>();
                var style = FileItem(localizer.localizedTextStyleKey);
                Assert.Equal(FileText(localizer.localizedTextKey, lang), text.text);
                Assert.EndsWith(style.GetProperty(lang + "Font").GetString(), text.font.name);
                Assert.Equal(style.GetProperty(lang + "Size").GetInt32(), text.fontSize);
            }
        }

        // ---- last error ----

        [Fact]
        public void TheKernelsExceptionHandlerKeepsTheLastErrorAndItsStackWhileEnabled()
        {
            new GameRun(1);
            // Unity does not call a log handler again for a log made inside it; a handler that logs
            // (GSExceptionHandler prints) would otherwise recurse until the stack overflows.
            int calls = 0;
            // The guard throws after more than 20 calls within one log, so a runaway loop of logs
            // fails the test instead of overflowing the stack.
            Application.LogCallback guard = (c, s, t) => { if (++calls > 20) throw new InvalidOperationException("log handler re-entered by: " + c); };
            Application.logMessageReceived += guard;
            try
            {
                var handler = UnityEngine.Object.FindObjectOfType<GSExceptionHandler>();
                // Every log goes through this wrapper, which resets the counter first so that only
                // calls within a single log count.
                Action<Action> log = a => { calls = 0; a(); };

                // Only errors are kept. The plain log and the warning that follow do not replace
                // "first error".
                log(() => Debug.LogError("first error"));
                log(() => Debug.Log("a plain log"));
                log(() => Debug.LogWarning("a warning"));
                Assert.Equal("first error", handler.con);

                Exception thrown;
                // The exception is thrown and caught so that it has a real stack trace. Logging it
                // must store both its message and that trace.
                try { throw new InvalidOperationException("broken"); } catch (Exception e) { thrown = e; }
                log(() => Debug.LogException(thrown));
                Assert.Contains("broken", handler.con);
                Assert.Equal(thrown.StackTrace, handler.stack);

                // Once the component is disabled, new errors are ignored and the last kept error
                // stays.
                handler.enabled = false;
                log(() => Debug.LogError("while disabled"));
                Assert.Contains("broken", handler.con);
            }
            finally { Application.logMessageReceived -= guard; }
        }
    }
}
