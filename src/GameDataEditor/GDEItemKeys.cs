/*
 * Declares a flat table of named string values, one public static string field per entry, grouped
 * under a User_ or Game_ prefix and then a category segment such as QuestData, BGM or Sprite. In
 * every entry shown, the stored value is the field name with those first two segments removed, so
 * User_QuestData_Quest_3 holds "Quest_3" and Game_SoundEffect_SE_bell holds "SE_bell". There are
 * no methods and no logic beyond the field initializers. The runtime runs the initializers once,
 * no later than the first read of any field, and from then on every reader in the process shares
 * the same strings. No call has to come first.
 */
namespace GameDataEditor
{
    /// <summary>
    /// Every member is static, so the class carries no per-instance data: the implicit public
    /// constructor can build an instance, but that instance adds nothing. The entries are static
    /// fields rather than const, so their text is read from this class at run time instead of being
    /// copied into other assemblies when they compile. For the same reason they cannot appear where
    /// C# requires a compile-time constant, such as a switch case label or an attribute argument.
    /// Code that branches on these keys must compare them with if/else or a when guard.
    /// </summary>
    public class GDEItemKeys
    {
        //Items
        //User
        public static string User_Info_User = "User";
        /// <summary>
        /// The GalleryUI category holds twelve Gallery_ strings, running from here to Gallery_Axe1.
        /// The category segment is dropped from the value, so User_GalleryUI_Gallery_MunchkinGirl
        /// yields "Gallery_MunchkinGirl", not "GalleryUI_Gallery_MunchkinGirl". Declaration order
        /// has no effect on any value, so an entry can be added anywhere in this run without
        /// changing the others.
        /// </summary>
        public static string User_GalleryUI_Gallery_MunchkinGirl = "Gallery_MunchkinGirl";
        public static string User_GalleryUI_Gallery_TheEast = "Gallery_TheEast";
        public static string User_GalleryUI_Gallery_MunchkinLeader = "Gallery_MunchkinLeader";
        /// <summary>
        /// Each Gallery_ value here has a matching gallery-image sprite: replacing "Gallery_" with
        /// "Sprite_UI_GalleryImage_" turns "Gallery_Flowers" into "Sprite_UI_GalleryImage_Flowers",
        /// which is declared in the Sprite category. That works for all twelve entries in this
        /// group. The reverse does not hold, because the sprite group also has Axe_0, Tin_Arm,
        /// Tin_Body and Tin_Head, and no Gallery_ value has those suffixes.
        /// </summary>
        public static string User_GalleryUI_Gallery_Flowers = "Gallery_Flowers";
        public static string User_GalleryUI_Gallery_OldWoman = "Gallery_OldWoman";
        public static string User_GalleryUI_Gallery_EastWitch = "Gallery_EastWitch";
        /// <summary>
        /// "Gallery_TinHouse00" and "Gallery_TinHouse" a few lines below are separate entries, and
        /// the shorter string is a prefix of the longer. A StartsWith test for "Gallery_TinHouse"
        /// matches both, so only a full equality comparison tells them apart. The gallery-image
        /// sprites repeat the same pair as TinHouse and TinHouse00.
        /// </summary>
        public static string User_GalleryUI_Gallery_TinHouse00 = "Gallery_TinHouse00";
        public static string User_GalleryUI_Gallery_YellowBrickRoad = "Gallery_YellowBrickRoad";
        public static string User_GalleryUI_Gallery_WinkieTinsmith = "Gallery_WinkieTinsmith";
        public static string User_GalleryUI_Gallery_TinHouse = "Gallery_TinHouse";
        public static string User_GalleryUI_Gallery_Munchkin = "Gallery_Munchkin";
        /// <summary>
        /// "Gallery_Axe1" has no underscore before the digit, while the dialogue-item keys use
        /// "DialogueItem_Axe_0" and "DialogueItem_Axe_1". Joining "Gallery_Axe", "_" and 1 gives
        /// "Gallery_Axe_1", which no field here holds. The gallery-image sprites carry both
        /// spellings, as Axe_0 and Axe1.
        /// </summary>
        public static string User_GalleryUI_Gallery_Axe1 = "Gallery_Axe1";
        /// <summary>
        /// StatusUIInfo holds six Tinwoodman entries numbered 0 through 5 and two MunchkinGirl
        /// entries numbered 0 and 1. A key built as "StatusUI_" + name + "_" + index matches a
        /// value here only inside those ranges: index 6 for Tinwoodman or 2 for MunchkinGirl gives
        /// a string that no field holds. The ObjectStatusData category numbers Tinwoodman from 1,
        /// so the same index does not carry over between the two groups.
        /// </summary>
        public static string User_StatusUIInfo_StatusUI_Tinwoodman_0 = "StatusUI_Tinwoodman_0";
        public static string User_StatusUIInfo_StatusUI_Tinwoodman_1 = "StatusUI_Tinwoodman_1";
        public static string User_StatusUIInfo_StatusUI_Tinwoodman_2 = "StatusUI_Tinwoodman_2";
        public static string User_StatusUIInfo_StatusUI_Tinwoodman_3 = "StatusUI_Tinwoodman_3";
        public static string User_StatusUIInfo_StatusUI_Tinwoodman_4 = "StatusUI_Tinwoodman_4";
        public static string User_StatusUIInfo_StatusUI_Tinwoodman_5 = "StatusUI_Tinwoodman_5";
        public static string User_StatusUIInfo_StatusUI_MunchkinGirl_0 = "StatusUI_MunchkinGirl_0";
        public static string User_StatusUIInfo_StatusUI_MunchkinGirl_1 = "StatusUI_MunchkinGirl_1";
        /// <summary>
        /// Unlike the StatusUI_Tinwoodman_n values above, this one joins "StatusUI" and
        /// "Tinwoodman" with no underscore and has no index. Splitting "StatusUITinwoodman" on '_'
        /// gives a single token, so code that parses these values by underscore gets a different
        /// shape here.
        /// </summary>
        public static string User_StatusUIStatus_StatusUITinwoodman = "StatusUITinwoodman";
        /// <summary>
        /// StatusUIEquip holds three entries, Equip_Tinwoodman_0 to Equip_Tinwoodman_2, numbered
        /// from zero. The localized equipment names Local_StatusUI_Equip_Name_1 to _3 and the
        /// LocalList_StatusUI_Equip_Desc_1 to _3 lists start at one. Moving between these families
        /// therefore needs an offset of one, for example Equip_Tinwoodman_0 beside Equip_Name_1,
        /// not a copied index.
        /// </summary>
        public static string User_StatusUIEquip_Equip_Tinwoodman_0 = "Equip_Tinwoodman_0";
        public static string User_StatusUIEquip_Equip_Tinwoodman_1 = "Equip_Tinwoodman_1";
        public static string User_StatusUIEquip_Equip_Tinwoodman_2 = "Equip_Tinwoodman_2";
        /// <summary>
        /// StatusUIBasket holds four entries, Basket_Menu_0 to Basket_Menu_3. The LocalizedText
        /// group has six Basket_Name_ keys that carry words rather than numbers, so no index or
        /// string operation turns one of these menu keys into a name key.
        /// </summary>
        public static string User_StatusUIBasket_Basket_Menu_0 = "Basket_Menu_0";
        public static string User_StatusUIBasket_Basket_Menu_1 = "Basket_Menu_1";
        public static string User_StatusUIBasket_Basket_Menu_2 = "Basket_Menu_2";
        public static string User_StatusUIBasket_Basket_Menu_3 = "Basket_Menu_3";
        /// <summary>
        /// QuestData holds Quest_0 to Quest_7, eight contiguous entries. The category segment
        /// differs from the value stem ("QuestData" against "Quest_"), so searching the values for
        /// the category name finds none of them. A loop from 0 to 7 formatting "Quest_" + i
        /// reproduces every value in the group.
        /// </summary>
        public static string User_QuestData_Quest_0 = "Quest_0";
        public static string User_QuestData_Quest_1 = "Quest_1";
        public static string User_QuestData_Quest_2 = "Quest_2";
        public static string User_QuestData_Quest_3 = "Quest_3";
        public static string User_QuestData_Quest_4 = "Quest_4";
        public static string User_QuestData_Quest_5 = "Quest_5";
        public static string User_QuestData_Quest_6 = "Quest_6";
        public static string User_QuestData_Quest_7 = "Quest_7";
        
        //Game
        public static string Game_AnimationClipInfo_AnimationClipInfo_0 = "AnimationClipInfo_0";
        /// <summary>
        /// AnimationClipInfo runs without gaps from index 0, declared just above, to 23, which
        /// makes twenty-four entries. Here the category and the value begin with the same word, so
        /// the field name repeats it: Game_AnimationClipInfo_AnimationClipInfo_1 stores
        /// "AnimationClipInfo_1". The Sprite, SaveData and TextureSwitchData groups follow the same
        /// doubling.
        /// </summary>
        public static string Game_AnimationClipInfo_AnimationClipInfo_1 = "AnimationClipInfo_1";
        public static string Game_AnimationClipInfo_AnimationClipInfo_2 = "AnimationClipInfo_2";
        public static string Game_AnimationClipInfo_AnimationClipInfo_3 = "AnimationClipInfo_3";
        public static string Game_AnimationClipInfo_AnimationClipInfo_4 = "AnimationClipInfo_4";
        public static string Game_AnimationClipInfo_AnimationClipInfo_5 = "AnimationClipInfo_5";
        public static string Game_AnimationClipInfo_AnimationClipInfo_6 = "AnimationClipInfo_6";
        public static string Game_AnimationClipInfo_AnimationClipInfo_7 = "AnimationClipInfo_7";
        public static string Game_AnimationClipInfo_AnimationClipInfo_8 = "AnimationClipInfo_8";
        public static string Game_AnimationClipInfo_AnimationClipInfo_9 = "AnimationClipInfo_9";
        public static string Game_AnimationClipInfo_AnimationClipInfo_10 = "AnimationClipInfo_10";
        public static string Game_AnimationClipInfo_AnimationClipInfo_11 = "AnimationClipInfo_11";
        public static string Game_AnimationClipInfo_AnimationClipInfo_12 = "AnimationClipInfo_12";
        /// <summary>
        /// Because the index is a plain decimal suffix, ordinal string order differs from numeric
        /// order. "AnimationClipInfo_13" sorts before "AnimationClipInfo_2", because '1' is less
        /// than '2' at the first differing character. Sorting these values as strings therefore
        /// does not list the clips 0, 1, 2 and so on.
        /// </summary>
        public static string Game_AnimationClipInfo_AnimationClipInfo_13 = "AnimationClipInfo_13";
        public static string Game_AnimationClipInfo_AnimationClipInfo_14 = "AnimationClipInfo_14";
        public static string Game_AnimationClipInfo_AnimationClipInfo_15 = "AnimationClipInfo_15";
        public static string Game_AnimationClipInfo_AnimationClipInfo_16 = "AnimationClipInfo_16";
        public static string Game_AnimationClipInfo_AnimationClipInfo_17 = "AnimationClipInfo_17";
        public static string Game_AnimationClipInfo_AnimationClipInfo_18 = "AnimationClipInfo_18";
        public static string Game_AnimationClipInfo_AnimationClipInfo_19 = "AnimationClipInfo_19";
        public static string Game_AnimationClipInfo_AnimationClipInfo_20 = "AnimationClipInfo_20";
        public static string Game_AnimationClipInfo_AnimationClipInfo_21 = "AnimationClipInfo_21";
        public static string Game_AnimationClipInfo_AnimationClipInfo_22 = "AnimationClipInfo_22";
        /// <summary>
        /// This is the last AnimationClipInfo entry. Formatting "AnimationClipInfo_" + i for i from
        /// 0 to 23 reproduces every value in the group, while i = 24 gives a string that no field
        /// holds.
        /// </summary>
        public static string Game_AnimationClipInfo_AnimationClipInfo_23 = "AnimationClipInfo_23";
        /// <summary>
        /// DialogueIllustration values begin with "DI_" and leave out the category name. Tinwoodman
        /// is numbered 1 to 5 and MunchkinGirl 1 and 2; the other names have no number except
        /// Dorothy_4. The Sprite group repeats these names after "Sprite_UI_", as in
        /// "DI_Tinwoodman_1" against "Sprite_UI_DI_Tinwoodman_1". The two strings differ, so one
        /// cannot stand in for the other in a comparison.
        /// </summary>
        public static string Game_DialogueIllustration_DI_Tinwoodman_1 = "DI_Tinwoodman_1";
        public static string Game_DialogueIllustration_DI_Tinwoodman_2 = "DI_Tinwoodman_2";
        public static string Game_DialogueIllustration_DI_Tinwoodman_3 = "DI_Tinwoodman_3";
        public static string Game_DialogueIllustration_DI_Tinwoodman_4 = "DI_Tinwoodman_4";
        public static string Game_DialogueIllustration_DI_Tinwoodman_5 = "DI_Tinwoodman_5";
        public static string Game_DialogueIllustration_DI_MunchkinGirl_1 = "DI_MunchkinGirl_1";
        public static string Game_DialogueIllustration_DI_MunchkinGirl_2 = "DI_MunchkinGirl_2";
        public static string Game_DialogueIllustration_DI_WinkieTinsmith = "DI_WinkieTinsmith";
        public static string Game_DialogueIllustration_DI_OldWoman = "DI_OldWoman";
        /// <summary>
        /// This group and the status and sprite groups spell the name as "WitchEast":
        /// "DI_WitchEast", "WitchEast_1", "Sprite_UI_DI_WitchEast". The gallery, dialogue-item and
        /// gallery-image entries use "EastWitch". Code that moves from one family to another by
        /// reusing the name part must handle both word orders, or the built string matches nothing.
        /// </summary>
        public static string Game_DialogueIllustration_DI_WitchEast = "DI_WitchEast";
        public static string Game_DialogueIllustration_DI_MunchkinLeader = "DI_MunchkinLeader";
        public static string Game_DialogueIllustration_DI_MunchkinBakery = "DI_MunchkinBakery";
        /// <summary>
        /// "DI_Dorothy_4" is the only Dorothy entry in this category, and ObjectStatusData has a
        /// matching "Dorothy_4". The Dorothy dialogue sprites are unnumbered
        /// ("Sprite_UI_DI_Dorothy" and its _Face_ variants), so adding "_4" to the sprite name
        /// gives a string that no field holds.
        /// </summary>
        public static string Game_DialogueIllustration_DI_Dorothy_4 = "DI_Dorothy_4";
        /// <summary>
        /// DialogueItem holds sixteen entries, each "DialogueItem_" plus a name. The names mostly
        /// match the gallery-image sprite suffixes, with these differences: Axe_1 here against Axe1
        /// there, BreadBasket only here, and TinHouse00 only there. Replacing the prefix works for
        /// Flowers, Munchkin or TheEast, for example, but not for every entry.
        /// </summary>
        public static string Game_DialogueItem_DialogueItem_Axe_0 = "DialogueItem_Axe_0";
        public static string Game_DialogueItem_DialogueItem_Axe_1 = "DialogueItem_Axe_1";
        public static string Game_DialogueItem_DialogueItem_EastWitch = "DialogueItem_EastWitch";
        public static string Game_DialogueItem_DialogueItem_Flowers = "DialogueItem_Flowers";
        public static string Game_DialogueItem_DialogueItem_Munchkin = "DialogueItem_Munchkin";
        public static string Game_DialogueItem_DialogueItem_MunchkinGirl = "DialogueItem_MunchkinGirl";
        public static string Game_DialogueItem_DialogueItem_MunchkinLeader = "DialogueItem_MunchkinLeader";
        public static string Game_DialogueItem_DialogueItem_OldWoman = "DialogueItem_OldWoman";
        public static string Game_DialogueItem_DialogueItem_TheEast = "DialogueItem_TheEast";
        /// <summary>
        /// The three Tin_ entries (Arm, Body, Head) have matching names in the gallery-image
        /// sprites and in the StatusUI_Equip_ThumbnailImage sprites. No Gallery_Tin_ value is
        /// declared in the User GalleryUI group, so a search for these names there finds nothing.
        /// </summary>
        public static string Game_DialogueItem_DialogueItem_Tin_Arm = "DialogueItem_Tin_Arm";
        public static string Game_DialogueItem_DialogueItem_Tin_Body = "DialogueItem_Tin_Body";
        public static string Game_DialogueItem_DialogueItem_Tin_Head = "DialogueItem_Tin_Head";
        public static string Game_DialogueItem_DialogueItem_TinHouse = "DialogueItem_TinHouse";
        /// <summary>
        /// "WinkieTinSmith" has a capital S here, while "Gallery_WinkieTinsmith",
        /// "DI_WinkieTinsmith" and the sprites use a lower-case s. .NET string equality and ==
        /// compare ordinally and case-sensitively, so a name copied from one family does not equal
        /// the other unless the comparison ignores case. "YellowbrickRoad" two lines below differs
        /// from "YellowBrickRoad" in the same way.
        /// </summary>
        public static string Game_DialogueItem_DialogueItem_WinkieTinSmith = "DialogueItem_WinkieTinSmith";
        public static string Game_DialogueItem_DialogueItem_YellowbrickRoad = "DialogueItem_YellowbrickRoad";
        /// <summary>
        /// "DialogueItem_BreadBasket" has a sprite counterpart,
        /// "Sprite_UI_DialogueItem_BreadBasket". That is the only DialogueItem-named value in the
        /// Sprite category; the other dialogue items match sprites only through the GalleryImage
        /// names.
        /// </summary>
        public static string Game_DialogueItem_DialogueItem_BreadBasket = "DialogueItem_BreadBasket";
        /// <summary>
        /// The BGM category mixes four value stems: Field_, Event_Mood_, BGM_ and the single
        /// "Ending_BGM". The category word shows up at the start of a value only for the BGM_
        /// entries: Game_BGM_BGM_MainMenuNewGame holds "BGM_MainMenuNewGame", but
        /// Game_BGM_Ending_BGM holds "Ending_BGM". A StartsWith("BGM_") filter therefore finds
        /// three of this group's twenty-eight values.
        /// </summary>
        public static string Game_BGM_Field_TheEastCity_1 = "Field_TheEastCity_1";
        public static string Game_BGM_Field_TheEastCity_2 = "Field_TheEastCity_2";
        /// <summary>
        /// "Field_YellowBrickRoad_1" and the three "Field_YellowBrickRoadRainy_" values share the
        /// prefix "Field_YellowBrickRoad". A prefix filter on that text returns four values, the
        /// plain one and all three Rainy ones. Only a check that includes the underscore and digit,
        /// such as "Field_YellowBrickRoad_", separates them.
        /// </summary>
        public static string Game_BGM_Field_YellowBrickRoad_1 = "Field_YellowBrickRoad_1";
        public static string Game_BGM_Field_TheWitchRoom_1 = "Field_TheWitchRoom_1";
        public static string Game_BGM_Field_TheBattleField_1 = "Field_TheBattleField_1";
        public static string Game_BGM_Field_YellowBrickRoadRainy_1 = "Field_YellowBrickRoadRainy_1";
        public static string Game_BGM_Field_YellowBrickRoadRainy_2 = "Field_YellowBrickRoadRainy_2";
        public static string Game_BGM_Field_YellowBrickRoadRainy_3 = "Field_YellowBrickRoadRainy_3";
        public static string Game_BGM_Field_TinsmithHouse_1 = "Field_TinsmithHouse_1";
        /// <summary>
        /// Event_Mood_1 to Event_Mood_15 are fifteen contiguous entries. The string "Event_Mood_1"
        /// is also a prefix of Event_Mood_10 through Event_Mood_15, so a StartsWith("Event_Mood_1")
        /// test matches seven values, not one. EnvBGM repeats the same 1 to 15 range as
        /// "Event_Mood_Env_" + n, which differs only by the inserted "_Env".
        /// </summary>
        public static string Game_BGM_Event_Mood_1 = "Event_Mood_1";
        public static string Game_BGM_Event_Mood_2 = "Event_Mood_2";
        public static string Game_BGM_Event_Mood_3 = "Event_Mood_3";
        public static string Game_BGM_Event_Mood_4 = "Event_Mood_4";
        public static string Game_BGM_Event_Mood_5 = "Event_Mood_5";
        public static string Game_BGM_Event_Mood_6 = "Event_Mood_6";
        public static string Game_BGM_Event_Mood_7 = "Event_Mood_7";
        public static string Game_BGM_Event_Mood_8 = "Event_Mood_8";
        public static string Game_BGM_Event_Mood_9 = "Event_Mood_9";
        public static string Game_BGM_Event_Mood_10 = "Event_Mood_10";
        public static string Game_BGM_Event_Mood_11 = "Event_Mood_11";
        public static string Game_BGM_Event_Mood_12 = "Event_Mood_12";
        public static string Game_BGM_Event_Mood_13 = "Event_Mood_13";
        public static string Game_BGM_Event_Mood_14 = "Event_Mood_14";
        public static string Game_BGM_Event_Mood_15 = "Event_Mood_15";
        /// <summary>
        /// These three BGM_ entries are the only values in the category that begin with the
        /// category word itself. The two test entries differ only in their last segment, Long
        /// against Short.
        /// </summary>
        public static string Game_BGM_BGM_MainMenuNewGame = "BGM_MainMenuNewGame";
        public static string Game_BGM_BGM_Test_Long = "BGM_Test_Long";
        public static string Game_BGM_BGM_Test_Short = "BGM_Test_Short";
        /// <summary>
        /// "Ending_BGM" puts the word BGM last, the reverse of the three entries above. It is the
        /// one value in the category that matches neither the Field_, Event_Mood_ nor BGM_ stem.
        /// </summary>
        public static string Game_BGM_Ending_BGM = "Ending_BGM";
        /// <summary>
        /// EnvBGM entries insert "Env" before the number. TheEastCityEnv has only _1 and _3,
        /// YellowBrickRoadEnv has _1 to _3, and YellowBrickRoadRainyEnv has _1 and _2. Building
        /// "Field_TheEastCityEnv_2" gives a string that no field here holds. The plain BGM group,
        /// by contrast, has TheEastCity _1 and _2.
        /// </summary>
        public static string Game_EnvBGM_Field_TheEastCityEnv_1 = "Field_TheEastCityEnv_1";
        public static string Game_EnvBGM_Field_TheEastCityEnv_3 = "Field_TheEastCityEnv_3";
        public static string Game_EnvBGM_Field_YellowBrickRoadEnv_1 = "Field_YellowBrickRoadEnv_1";
        public static string Game_EnvBGM_Field_YellowBrickRoadEnv_2 = "Field_YellowBrickRoadEnv_2";
        public static string Game_EnvBGM_Field_YellowBrickRoadEnv_3 = "Field_YellowBrickRoadEnv_3";
        public static string Game_EnvBGM_Field_YellowBrickRoadRainyEnv_1 = "Field_YellowBrickRoadRainyEnv_1";
        public static string Game_EnvBGM_Field_YellowBrickRoadRainyEnv_2 = "Field_YellowBrickRoadRainyEnv_2";
        /// <summary>
        /// Event_Mood_Env_1 to Event_Mood_Env_15 are fifteen contiguous entries, the same index
        /// range as Event_Mood_ in the BGM category. For any n from 1 to 15, "Event_Mood_" + n and
        /// "Event_Mood_Env_" + n both exist, in different categories and as different strings.
        /// </summary>
        public static string Game_EnvBGM_Event_Mood_Env_1 = "Event_Mood_Env_1";
        public static string Game_EnvBGM_Event_Mood_Env_2 = "Event_Mood_Env_2";
        public static string Game_EnvBGM_Event_Mood_Env_3 = "Event_Mood_Env_3";
        public static string Game_EnvBGM_Event_Mood_Env_4 = "Event_Mood_Env_4";
        public static string Game_EnvBGM_Event_Mood_Env_5 = "Event_Mood_Env_5";
        public static string Game_EnvBGM_Event_Mood_Env_6 = "Event_Mood_Env_6";
        public static string Game_EnvBGM_Event_Mood_Env_7 = "Event_Mood_Env_7";
        public static string Game_EnvBGM_Event_Mood_Env_8 = "Event_Mood_Env_8";
        public static string Game_EnvBGM_Event_Mood_Env_9 = "Event_Mood_Env_9";
        public static string Game_EnvBGM_Event_Mood_Env_10 = "Event_Mood_Env_10";
        public static string Game_EnvBGM_Event_Mood_Env_11 = "Event_Mood_Env_11";
        public static string Game_EnvBGM_Event_Mood_Env_12 = "Event_Mood_Env_12";
        public static string Game_EnvBGM_Event_Mood_Env_13 = "Event_Mood_Env_13";
        public static string Game_EnvBGM_Event_Mood_Env_14 = "Event_Mood_Env_14";
        public static string Game_EnvBGM_Event_Mood_Env_15 = "Event_Mood_Env_15";
        /// <summary>
        /// FieldInfo is numbered 1 to 8 and then 28, 29 and 30, eleven entries in all. A loop from
        /// 1 to 30 formatting "FieldInfo_" + i hits those eleven values and produces nineteen
        /// strings, for 9 through 27, that no field holds.
        /// </summary>
        public static string Game_FieldInfo_FieldInfo_1 = "FieldInfo_1";
        public static string Game_FieldInfo_FieldInfo_2 = "FieldInfo_2";
        public static string Game_FieldInfo_FieldInfo_3 = "FieldInfo_3";
        public static string Game_FieldInfo_FieldInfo_4 = "FieldInfo_4";
        public static string Game_FieldInfo_FieldInfo_5 = "FieldInfo_5";
        public static string Game_FieldInfo_FieldInfo_6 = "FieldInfo_6";
        public static string Game_FieldInfo_FieldInfo_7 = "FieldInfo_7";
        public static string Game_FieldInfo_FieldInfo_8 = "FieldInfo_8";
        public static string Game_FieldInfo_FieldInfo_28 = "FieldInfo_28";
        public static string Game_FieldInfo_FieldInfo_29 = "FieldInfo_29";
        public static string Game_FieldInfo_FieldInfo_30 = "FieldInfo_30";
        /// <summary>
        /// IllustData holds Illust_1 to Illust_6. The same 1 to 6 range appears in three other
        /// families: Local_IllustData_Caption_n, Sprite_Illust_n and Sprite_Illust_Thumbnail_n. All
        /// four start at one, so for a given n each family has exactly one value, and none of the
        /// four strings equals another.
        /// </summary>
        public static string Game_IllustData_Illust_1 = "Illust_1";
        public static string Game_IllustData_Illust_2 = "Illust_2";
        public static string Game_IllustData_Illust_3 = "Illust_3";
        public static string Game_IllustData_Illust_4 = "Illust_4";
        public static string Game_IllustData_Illust_5 = "Illust_5";
        public static string Game_IllustData_Illust_6 = "Illust_6";
        /// <summary>
        /// LevelObjectSetting values carry no category prefix: they are a name plus a number, with
        /// TheEastCity numbered 1 to 5, TheBattleField 1 to 3 and YellowBrickRoad 1 to 7, fifteen
        /// entries in all. Other categories add a prefix to similar text, such as
        /// "Field_TheEastCity_1" in BGM or "SequenceTrigger_TheEastCity_1". Each of those is a
        /// different string from "TheEastCity_1".
        /// </summary>
        public static string Game_LevelObjectSetting_TheEastCity_1 = "TheEastCity_1";
        public static string Game_LevelObjectSetting_TheEastCity_2 = "TheEastCity_2";
        public static string Game_LevelObjectSetting_TheEastCity_3 = "TheEastCity_3";
        public static string Game_LevelObjectSetting_TheEastCity_4 = "TheEastCity_4";
        public static string Game_LevelObjectSetting_TheEastCity_5 = "TheEastCity_5";
        public static string Game_LevelObjectSetting_TheBattleField_1 = "TheBattleField_1";
        public static string Game_LevelObjectSetting_TheBattleField_2 = "TheBattleField_2";
        public static string Game_LevelObjectSetting_TheBattleField_3 = "TheBattleField_3";
        public static string Game_LevelObjectSetting_YellowBrickRoad_1 = "YellowBrickRoad_1";
        public static string Game_LevelObjectSetting_YellowBrickRoad_2 = "YellowBrickRoad_2";
        public static string Game_LevelObjectSetting_YellowBrickRoad_3 = "YellowBrickRoad_3";
        public static string Game_LevelObjectSetting_YellowBrickRoad_4 = "YellowBrickRoad_4";
        public static string Game_LevelObjectSetting_YellowBrickRoad_5 = "YellowBrickRoad_5";
        public static string Game_LevelObjectSetting_YellowBrickRoad_6 = "YellowBrickRoad_6";
        public static string Game_LevelObjectSetting_YellowBrickRoad_7 = "YellowBrickRoad_7";
        /// <summary>
        /// LoadingMessage holds LoadingMessage_Hint_0 to _3, four entries numbered from zero.
        /// LocalizedTextList has the same four indices as "LocalList_LoadingMessage_Hint_" + n, so
        /// the two groups share a range but no string: the list values always carry the extra
        /// "LocalList_" in front.
        /// </summary>
        public static string Game_LoadingMessage_LoadingMessage_Hint_0 = "LoadingMessage_Hint_0";
        public static string Game_LoadingMessage_LoadingMessage_Hint_1 = "LoadingMessage_Hint_1";
        public static string Game_LoadingMessage_LoadingMessage_Hint_2 = "LoadingMessage_Hint_2";
        public static string Game_LoadingMessage_LoadingMessage_Hint_3 = "LoadingMessage_Hint_3";
        /// <summary>
        /// LocalizedText is the largest category. Every value in it begins with "Local_", followed
        /// by a second segment such as StatusUI, GallyerUI, IllustData, Ending, UI, IAP or
        /// PhaseDirection. These first entries are Info_desc1_1 to _5, numbered from one, while the
        /// User StatusUI_Tinwoodman_ values start at zero.
        /// </summary>
        public static string Game_LocalizedText_Local_StatusUI_Info_desc1_1 = "Local_StatusUI_Info_desc1_1";
        public static string Game_LocalizedText_Local_StatusUI_Info_desc1_2 = "Local_StatusUI_Info_desc1_2";
        public static string Game_LocalizedText_Local_StatusUI_Info_desc1_3 = "Local_StatusUI_Info_desc1_3";
        public static string Game_LocalizedText_Local_StatusUI_Info_desc1_4 = "Local_StatusUI_Info_desc1_4";
        public static string Game_LocalizedText_Local_StatusUI_Info_desc1_5 = "Local_StatusUI_Info_desc1_5";
        /// <summary>
        /// The three Equip_Name_ keys are numbered 1 to 3, matching LocalList_StatusUI_Equip_Desc_1
        /// to _3 in the list category. They are one above the zero-based Equip_Tinwoodman_0 to _2
        /// values in the User group.
        /// </summary>
        public static string Game_LocalizedText_Local_StatusUI_Equip_Name_1 = "Local_StatusUI_Equip_Name_1";
        public static string Game_LocalizedText_Local_StatusUI_Equip_Name_2 = "Local_StatusUI_Equip_Name_2";
        public static string Game_LocalizedText_Local_StatusUI_Equip_Name_3 = "Local_StatusUI_Equip_Name_3";
        /// <summary>
        /// Six Basket_Name_ keys end in a word (Fruit, Bread, Meat, Sandwich, Juice, Banquet), not
        /// a number, so no loop index produces them. They sit in a separate category from the four
        /// numbered Basket_Menu_ values, and nothing in the strings links a menu index to a name.
        /// </summary>
        public static string Game_LocalizedText_Local_StatusUI_Basket_Name_Fruit = "Local_StatusUI_Basket_Name_Fruit";
        public static string Game_LocalizedText_Local_StatusUI_Basket_Name_Bread = "Local_StatusUI_Basket_Name_Bread";
        public static string Game_LocalizedText_Local_StatusUI_Basket_Name_Meat = "Local_StatusUI_Basket_Name_Meat";
        public static string Game_LocalizedText_Local_StatusUI_Basket_Name_Sandwich = "Local_StatusUI_Basket_Name_Sandwich";
        public static string Game_LocalizedText_Local_StatusUI_Basket_Name_Juice = "Local_StatusUI_Basket_Name_Juice";
        public static string Game_LocalizedText_Local_StatusUI_Basket_Name_Banquet = "Local_StatusUI_Basket_Name_Banquet";
        /// <summary>
        /// The nine Basket_Desc_ keys run from MoveSpeed to WorldPortal. "MoveSpeed" and
        /// "AdvMoveSpeed" both end the same way, so an EndsWith("MoveSpeed") test matches two of
        /// them. Only an exact comparison, or one that includes "Desc_MoveSpeed", selects the first
        /// alone.
        /// </summary>
        public static string Game_LocalizedText_Local_StatusUI_Basket_Desc_MoveSpeed = "Local_StatusUI_Basket_Desc_MoveSpeed";
        public static string Game_LocalizedText_Local_StatusUI_Basket_Desc_GoldIncrease = "Local_StatusUI_Basket_Desc_GoldIncrease";
        public static string Game_LocalizedText_Local_StatusUI_Basket_Desc_AdvMoveSpeed = "Local_StatusUI_Basket_Desc_AdvMoveSpeed";
        public static string Game_LocalizedText_Local_StatusUI_Basket_Desc_EpisodeCancel = "Local_StatusUI_Basket_Desc_EpisodeCancel";
        public static string Game_LocalizedText_Local_StatusUI_Basket_Desc_StoneNavigator = "Local_StatusUI_Basket_Desc_StoneNavigator";
        public static string Game_LocalizedText_Local_StatusUI_Basket_Desc_GalleryNavigator = "Local_StatusUI_Basket_Desc_GalleryNavigator";
        public static string Game_LocalizedText_Local_StatusUI_Basket_Desc_ResetCooltime = "Local_StatusUI_Basket_Desc_ResetCooltime";
        public static string Game_LocalizedText_Local_StatusUI_Basket_Desc_TriggerNavigator = "Local_StatusUI_Basket_Desc_TriggerNavigator";
        public static string Game_LocalizedText_Local_StatusUI_Basket_Desc_WorldPortal = "Local_StatusUI_Basket_Desc_WorldPortal";
        /// <summary>
        /// The Basket_Text_ keys (AdForUse, Use, RemoveAd) differ from "Local_UI_Basket_Button_Use"
        /// further down, even though both end in "Use". They live under different second segments,
        /// StatusUI_Basket_Text against UI_Basket_Button, so neither string can stand in for the
        /// other.
        /// </summary>
        public static string Game_LocalizedText_Local_StatusUI_Basket_Text_AdForUse = "Local_StatusUI_Basket_Text_AdForUse";
        public static string Game_LocalizedText_Local_StatusUI_Basket_Text_Use = "Local_StatusUI_Basket_Text_Use";
        public static string Game_LocalizedText_Local_StatusUI_Basket_Text_RemoveAd = "Local_StatusUI_Basket_Text_RemoveAd";
        /// <summary>
        /// Twelve gallery-name keys numbered 1 to 12 use the second segment "GallyerUI", while the
        /// matching description lists use "LocalList_GalleryUI_Desc_1" to _12. A text search for
        /// "GalleryUI" finds the twelve list entries but none of these twelve, so both spellings
        /// have to be searched when locating gallery text.
        /// </summary>
        public static string Game_LocalizedText_Local_GallyerUI_GalleryName_1 = "Local_GallyerUI_GalleryName_1";
        public static string Game_LocalizedText_Local_GallyerUI_GalleryName_2 = "Local_GallyerUI_GalleryName_2";
        public static string Game_LocalizedText_Local_GallyerUI_GalleryName_3 = "Local_GallyerUI_GalleryName_3";
        public static string Game_LocalizedText_Local_GallyerUI_GalleryName_4 = "Local_GallyerUI_GalleryName_4";
        public static string Game_LocalizedText_Local_GallyerUI_GalleryName_5 = "Local_GallyerUI_GalleryName_5";
        public static string Game_LocalizedText_Local_GallyerUI_GalleryName_6 = "Local_GallyerUI_GalleryName_6";
        public static string Game_LocalizedText_Local_GallyerUI_GalleryName_7 = "Local_GallyerUI_GalleryName_7";
        public static string Game_LocalizedText_Local_GallyerUI_GalleryName_8 = "Local_GallyerUI_GalleryName_8";
        public static string Game_LocalizedText_Local_GallyerUI_GalleryName_9 = "Local_GallyerUI_GalleryName_9";
        public static string Game_LocalizedText_Local_GallyerUI_GalleryName_10 = "Local_GallyerUI_GalleryName_10";
        public static string Game_LocalizedText_Local_GallyerUI_GalleryName_11 = "Local_GallyerUI_GalleryName_11";
        public static string Game_LocalizedText_Local_GallyerUI_GalleryName_12 = "Local_GallyerUI_GalleryName_12";
        /// <summary>
        /// Local_IllustData_Caption_1 to _6 follow the IllustData numbering from one. For each n in
        /// 1 to 6, "Illust_" + n and "Local_IllustData_Caption_" + n are both declared.
        /// </summary>
        public static string Game_LocalizedText_Local_IllustData_Caption_1 = "Local_IllustData_Caption_1";
        public static string Game_LocalizedText_Local_IllustData_Caption_2 = "Local_IllustData_Caption_2";
        public static string Game_LocalizedText_Local_IllustData_Caption_3 = "Local_IllustData_Caption_3";
        public static string Game_LocalizedText_Local_IllustData_Caption_4 = "Local_IllustData_Caption_4";
        public static string Game_LocalizedText_Local_IllustData_Caption_5 = "Local_IllustData_Caption_5";
        public static string Game_LocalizedText_Local_IllustData_Caption_6 = "Local_IllustData_Caption_6";
        /// <summary>
        /// There are six Ending_Credit_Member_ keys, while the Credit_Header_ keys further down
        /// number seven and use the stem "Local_Credit_Header_" with no "Ending". Swapping "Header"
        /// for "Member" does not give a declared value: the stems differ, one header reads
        /// "Directer" where the member key reads "Director", and "SpeacialThanksTo" has no member
        /// counterpart.
        /// </summary>
        public static string Game_LocalizedText_Local_Ending_Credit_Member_Director = "Local_Ending_Credit_Member_Director";
        public static string Game_LocalizedText_Local_Ending_Credit_Member_Developer = "Local_Ending_Credit_Member_Developer";
        public static string Game_LocalizedText_Local_Ending_Credit_Member_GameDesigner = "Local_Ending_Credit_Member_GameDesigner";
        public static string Game_LocalizedText_Local_Ending_Credit_Member_Artist = "Local_Ending_Credit_Member_Artist";
        public static string Game_LocalizedText_Local_Ending_Credit_Member_QA = "Local_Ending_Credit_Member_QA";
        public static string Game_LocalizedText_Local_Ending_Credit_Member_MusicNSound = "Local_Ending_Credit_Member_MusicNSound";
        /// <summary>
        /// Local_OpeningSubtitles_Text_1 to _5 are numbered from one. The OpeningSubtitles category
        /// holds Subtitles_Opening_0 to _4, numbered from zero. Both groups have five entries, but
        /// the same number picks different positions: Text_1 lines up with Opening_0, not
        /// Opening_1.
        /// </summary>
        public static string Game_LocalizedText_Local_OpeningSubtitles_Text_1 = "Local_OpeningSubtitles_Text_1";
        public static string Game_LocalizedText_Local_OpeningSubtitles_Text_2 = "Local_OpeningSubtitles_Text_2";
        public static string Game_LocalizedText_Local_OpeningSubtitles_Text_3 = "Local_OpeningSubtitles_Text_3";
        public static string Game_LocalizedText_Local_OpeningSubtitles_Text_4 = "Local_OpeningSubtitles_Text_4";
        public static string Game_LocalizedText_Local_OpeningSubtitles_Text_5 = "Local_OpeningSubtitles_Text_5";
        /// <summary>
        /// Six GameMessage keys and four SystemMessage keys follow. Both stems are followed
        /// directly by a word, so none of these keys carries a number.
        /// </summary>
        public static string Game_LocalizedText_Local_GameMessage_GetGallery = "Local_GameMessage_GetGallery";
        public static string Game_LocalizedText_Local_GameMessage_ChangeStatus = "Local_GameMessage_ChangeStatus";
        public static string Game_LocalizedText_Local_GameMessage_GetFriend = "Local_GameMessage_GetFriend";
        public static string Game_LocalizedText_Local_GameMessage_UnlockWorldGroup = "Local_GameMessage_UnlockWorldGroup";
        public static string Game_LocalizedText_Local_GameMessage_SaveData = "Local_GameMessage_SaveData";
        public static string Game_LocalizedText_Local_GameMessage_LoadData = "Local_GameMessage_LoadData";
        public static string Game_LocalizedText_Local_SystemMessage_EpisodeResetDone = "Local_SystemMessage_EpisodeResetDone";
        public static string Game_LocalizedText_Local_SystemMessage_AllDataResetDone = "Local_SystemMessage_AllDataResetDone";
        public static string Game_LocalizedText_Local_SystemMessage_SaveDone = "Local_SystemMessage_SaveDone";
        public static string Game_LocalizedText_Local_SystemMessage_CantSave = "Local_SystemMessage_CantSave";
        /// <summary>
        /// Portal keys split into Inner and Outer descriptions, with a separate Teleport
        /// description. The values differ only in the word before "_Desc", so a prefix test on
        /// "Local_Portal_" picks up both portal keys and leaves out the teleport one.
        /// </summary>
        public static string Game_LocalizedText_Local_Portal_Inner_Desc = "Local_Portal_Inner_Desc";
        public static string Game_LocalizedText_Local_Portal_Outer_Desc = "Local_Portal_Outer_Desc";
        public static string Game_LocalizedText_Local_Teleport_Desc = "Local_Teleport_Desc";
        /// <summary>
        /// Several UI keys are prefixes of others. "Local_UI_Basket" starts
        /// "Local_UI_Basket_IAP_Price", "Local_UI_Basket_Button_Use" and
        /// "Local_UI_Basket_Button_Using", and "Local_UI_Basket_Button_Use" is itself a prefix of
        /// "..._Using". A StartsWith("Local_UI_Basket") filter returns four values; only equality
        /// separates them.
        /// </summary>
        public static string Game_LocalizedText_Local_UI_Info = "Local_UI_Info";
        public static string Game_LocalizedText_Local_UI_Status = "Local_UI_Status";
        public static string Game_LocalizedText_Local_UI_Shop = "Local_UI_Shop";
        public static string Game_LocalizedText_Local_UI_StoryReview = "Local_UI_StoryReview";
        public static string Game_LocalizedText_Local_UI_DressShop_Equip = "Local_UI_DressShop_Equip";
        public static string Game_LocalizedText_Local_UI_DressShop_Story = "Local_UI_DressShop_Story";
        public static string Game_LocalizedText_Local_UI_Basket = "Local_UI_Basket";
        public static string Game_LocalizedText_Local_UI_Basket_IAP_Price = "Local_UI_Basket_IAP_Price";
        public static string Game_LocalizedText_Local_UI_Basket_Button_Use = "Local_UI_Basket_Button_Use";
        public static string Game_LocalizedText_Local_UI_Basket_Button_Using = "Local_UI_Basket_Button_Using";
        public static string Game_LocalizedText_Local_UI_Setting = "Local_UI_Setting";
        public static string Game_LocalizedText_Local_UI_CharacterShop = "Local_UI_CharacterShop";
        public static string Game_LocalizedText_Local_UI_Event = "Local_UI_Event";
        public static string Game_LocalizedText_Local_UI_Achievement = "Local_UI_Achievement";
        public static string Game_LocalizedText_Local_UI_Loading = "Local_UI_Loading";
        /// <summary>
        /// The four pause-menu button keys share the stem "Local_Pause_Menu_Button_" and differ
        /// only in their last word: SaveGame, Achievement, ToMenu, QuitGame.
        /// </summary>
        public static string Game_LocalizedText_Local_Pause_Menu_Button_SaveGame = "Local_Pause_Menu_Button_SaveGame";
        public static string Game_LocalizedText_Local_Pause_Menu_Button_Achievement = "Local_Pause_Menu_Button_Achievement";
        public static string Game_LocalizedText_Local_Pause_Menu_Button_ToMenu = "Local_Pause_Menu_Button_ToMenu";
        public static string Game_LocalizedText_Local_Pause_Menu_Button_QuitGame = "Local_Pause_Menu_Button_QuitGame";
        /// <summary>
        /// Popup keys mostly come in Header and Description pairs. Quit is the exception: one
        /// "Local_UI_Popup_Quit_Header" and two descriptions, QuitInGame and QuitInMainMenu.
        /// Appending "_Description" to the Quit stem, "Local_UI_Popup_Quit_Description", gives a
        /// string that no field holds.
        /// </summary>
        public static string Game_LocalizedText_Local_UI_Popup_ToMainMenu_Header = "Local_UI_Popup_ToMainMenu_Header";
        public static string Game_LocalizedText_Local_UI_Popup_ToMainMenu_Description = "Local_UI_Popup_ToMainMenu_Description";
        public static string Game_LocalizedText_Local_UI_Popup_Quit_Header = "Local_UI_Popup_Quit_Header";
        public static string Game_LocalizedText_Local_UI_Popup_QuitInGame_Description = "Local_UI_Popup_QuitInGame_Description";
        public static string Game_LocalizedText_Local_UI_Popup_QuitInMainMenu_Description = "Local_UI_Popup_QuitInMainMenu_Description";
        /// <summary>
        /// The four generic popup buttons Yes, No, Open and Close share "Local_UI_Popup_Button_".
        /// "Local_UI_Popup_Button_RateApp" and "_NextTime" a few lines below share the same stem,
        /// so a prefix filter on it returns six values.
        /// </summary>
        public static string Game_LocalizedText_Local_UI_Popup_Button_Yes = "Local_UI_Popup_Button_Yes";
        public static string Game_LocalizedText_Local_UI_Popup_Button_No = "Local_UI_Popup_Button_No";
        public static string Game_LocalizedText_Local_UI_Popup_Button_Open = "Local_UI_Popup_Button_Open";
        public static string Game_LocalizedText_Local_UI_Popup_Button_Close = "Local_UI_Popup_Button_Close";
        public static string Game_LocalizedText_Local_UI_Popup_RateApp_Header = "Local_UI_Popup_RateApp_Header";
        public static string Game_LocalizedText_Local_UI_Popup_RateApp_Description = "Local_UI_Popup_RateApp_Description";
        public static string Game_LocalizedText_Local_UI_Popup_Button_RateApp = "Local_UI_Popup_Button_RateApp";
        public static string Game_LocalizedText_Local_UI_Popup_Button_NextTime = "Local_UI_Popup_Button_NextTime";
        /// <summary>
        /// The reset keys form a small tree: a general Reset_Header and Reset_Description, two
        /// Reset_Button_ choices (StoryData, AllData), a Header and Description pair for each
        /// choice, and a Reset_Button_Delete. The unrelated Basket_CantFindGallery key sits among
        /// them; its position does not affect any value.
        /// </summary>
        public static string Game_LocalizedText_Local_UI_Popup_Reset_Header = "Local_UI_Popup_Reset_Header";
        public static string Game_LocalizedText_Local_UI_Popup_Reset_Description = "Local_UI_Popup_Reset_Description";
        public static string Game_LocalizedText_Local_UI_Popup_Basket_CantFindGallery_Description = "Local_UI_Popup_Basket_CantFindGallery_Description";
        public static string Game_LocalizedText_Local_UI_Popup_Reset_Button_StoryData = "Local_UI_Popup_Reset_Button_StoryData";
        public static string Game_LocalizedText_Local_UI_Popup_Reset_Button_AllData = "Local_UI_Popup_Reset_Button_AllData";
        public static string Game_LocalizedText_Local_UI_Popup_Reset_StoryData_Header = "Local_UI_Popup_Reset_StoryData_Header";
        public static string Game_LocalizedText_Local_UI_Popup_Reset_StoryData_Description = "Local_UI_Popup_Reset_StoryData_Description";
        public static string Game_LocalizedText_Local_UI_Popup_Reset_AllData_Header = "Local_UI_Popup_Reset_AllData_Header";
        public static string Game_LocalizedText_Local_UI_Popup_Reset_AllData_Description = "Local_UI_Popup_Reset_AllData_Description";
        public static string Game_LocalizedText_Local_UI_Popup_Reset_Button_Delete = "Local_UI_Popup_Reset_Button_Delete";
        /// <summary>
        /// BuyingStory has a Header, a Description and a Button_Buy key. Its button key carries the
        /// popup name before "Button", unlike the generic "Local_UI_Popup_Button_" keys above.
        /// </summary>
        public static string Game_LocalizedText_Local_UI_Popup_BuyingStory_Header = "Local_UI_Popup_BuyingStory_Header";
        public static string Game_LocalizedText_Local_UI_Popup_BuyingStory_Description = "Local_UI_Popup_BuyingStory_Description";
        public static string Game_LocalizedText_Local_UI_Popup_BuyingStory_Button_Buy = "Local_UI_Popup_BuyingStory_Button_Buy";
        /// <summary>
        /// PhaseDirection keys have two shapes. The text keys are Phase0 to Phase5 plus Phase4_1
        /// and Phase4_2, eight in all. The _Name keys split phases 2, 3 and 4 into _1 and _2, so
        /// "Local_PhaseDirection_Phase2_Name" is not declared while "..._Phase2_1_Name" and
        /// "..._Phase2_2_Name" are. "Local_PhaseDirection_Phase4" is also a prefix of five other
        /// values: Phase4_1, Phase4_2, and the Phase4_1 and Phase4_2 _Name keys.
        /// </summary>
        public static string Game_LocalizedText_Local_PhaseDirection_Phase0 = "Local_PhaseDirection_Phase0";
        public static string Game_LocalizedText_Local_PhaseDirection_Phase1 = "Local_PhaseDirection_Phase1";
        public static string Game_LocalizedText_Local_PhaseDirection_Phase2 = "Local_PhaseDirection_Phase2";
        public static string Game_LocalizedText_Local_PhaseDirection_Phase3 = "Local_PhaseDirection_Phase3";
        public static string Game_LocalizedText_Local_PhaseDirection_Phase4 = "Local_PhaseDirection_Phase4";
        public static string Game_LocalizedText_Local_PhaseDirection_Phase4_1 = "Local_PhaseDirection_Phase4_1";
        public static string Game_LocalizedText_Local_PhaseDirection_Phase4_2 = "Local_PhaseDirection_Phase4_2";
        public static string Game_LocalizedText_Local_PhaseDirection_Phase5 = "Local_PhaseDirection_Phase5";
        /// <summary>
        /// Only phases 0, 1 and 5 have a single unnumbered _Name key. For phase 3 the declared
        /// values are "Local_PhaseDirection_Phase3" for the text and
        /// "Local_PhaseDirection_Phase3_1_Name" and "..._Phase3_2_Name" for the names. For phase 4
        /// there are three text keys but only the two numbered name keys.
        /// </summary>
        public static string Game_LocalizedText_Local_PhaseDirection_Phase0_Name = "Local_PhaseDirection_Phase0_Name";
        public static string Game_LocalizedText_Local_PhaseDirection_Phase1_Name = "Local_PhaseDirection_Phase1_Name";
        public static string Game_LocalizedText_Local_PhaseDirection_Phase2_1_Name = "Local_PhaseDirection_Phase2_1_Name";
        public static string Game_LocalizedText_Local_PhaseDirection_Phase2_2_Name = "Local_PhaseDirection_Phase2_2_Name";
        public static string Game_LocalizedText_Local_PhaseDirection_Phase3_1_Name = "Local_PhaseDirection_Phase3_1_Name";
        public static string Game_LocalizedText_Local_PhaseDirection_Phase3_2_Name = "Local_PhaseDirection_Phase3_2_Name";
        public static string Game_LocalizedText_Local_PhaseDirection_Phase4_1_Name = "Local_PhaseDirection_Phase4_1_Name";
        public static string Game_LocalizedText_Local_PhaseDirection_Phase4_2_Name = "Local_PhaseDirection_Phase4_2_Name";
        public static string Game_LocalizedText_Local_PhaseDirection_Phase5_Name = "Local_PhaseDirection_Phase5_Name";
        /// <summary>
        /// The main-menu keys share "Local_MainMenu_". The BookIntroduction_ trio's third value is
        /// spelled "BookIntrudection_GotoBookstore", so a prefix filter on
        /// "Local_MainMenu_BookIntroduction_" returns two of the three.
        /// </summary>
        public static string Game_LocalizedText_Local_Intro_Headphone = "Local_Intro_Headphone";
        public static string Game_LocalizedText_Local_MainMenu_TapToStart = "Local_MainMenu_TapToStart";
        public static string Game_LocalizedText_Local_MainMenu_Button_TermsOfService = "Local_MainMenu_Button_TermsOfService";
        public static string Game_LocalizedText_Local_MainMenu_Button_PrivacyPolicy = "Local_MainMenu_Button_PrivacyPolicy";
        public static string Game_LocalizedText_Local_MainMenu_BookIntroduction_Title = "Local_MainMenu_BookIntroduction_Title";
        public static string Game_LocalizedText_Local_MainMenu_BookIntroduction_Contents = "Local_MainMenu_BookIntroduction_Contents";
        public static string Game_LocalizedText_Local_MainMenu_BookIntrudection_GotoBookstore = "Local_MainMenu_BookIntrudection_GotoBookstore";
        /// <summary>
        /// Seven Credit_Header_ keys follow, in the order Directer, Artist, Developer,
        /// GameDesigner, QA, MusicNSound, SpeacialThanksTo. Declaration order is not carried into
        /// any value, so the strings alone give no sequence for display.
        /// </summary>
        public static string Game_LocalizedText_Local_Credit_Header_Directer = "Local_Credit_Header_Directer";
        public static string Game_LocalizedText_Local_Credit_Header_Artist = "Local_Credit_Header_Artist";
        public static string Game_LocalizedText_Local_Credit_Header_Developer = "Local_Credit_Header_Developer";
        public static string Game_LocalizedText_Local_Credit_Header_GameDesigner = "Local_Credit_Header_GameDesigner";
        public static string Game_LocalizedText_Local_Credit_Header_QA = "Local_Credit_Header_QA";
        public static string Game_LocalizedText_Local_Credit_Header_MusicNSound = "Local_Credit_Header_MusicNSound";
        public static string Game_LocalizedText_Local_Credit_Header_SpeacialThanksTo = "Local_Credit_Header_SpeacialThanksTo";
        public static string Game_LocalizedText_Local_MainMenu_Language_Header = "Local_MainMenu_Language_Header";
        public static string Game_LocalizedText_Local_MainMenu_AppLink_Title = "Local_MainMenu_AppLink_Title";
        /// <summary>
        /// In the first IAP keys, "Local_IAP_Buy" is a prefix of "Local_IAP_Buy_Emerald" and
        /// "Local_IAP_Buy_Gold", but the ticket key is "Local_IAP_Bui_Ticket". Building
        /// "Local_IAP_Buy_" + "Ticket" therefore gives a string no field holds, and a
        /// StartsWith("Local_IAP_Buy") filter returns three values, not four.
        /// </summary>
        public static string Game_LocalizedText_Local_IAP_Buy = "Local_IAP_Buy";
        public static string Game_LocalizedText_Local_IAP_Upgrade = "Local_IAP_Upgrade";
        public static string Game_LocalizedText_Local_IAP_Use = "Local_IAP_Use";
        public static string Game_LocalizedText_Local_IAP_LevelMax = "Local_IAP_LevelMax";
        public static string Game_LocalizedText_Local_IAP_EventClear = "Local_IAP_EventClear";
        public static string Game_LocalizedText_Local_IAP_Buff_Level = "Local_IAP_Buff_Level";
        public static string Game_LocalizedText_Local_IAP_Buff_Duration = "Local_IAP_Buff_Duration";
        public static string Game_LocalizedText_Local_IAP_Buff_Cooltime = "Local_IAP_Buff_Cooltime";
        public static string Game_LocalizedText_Local_IAP_Buy_Emerald = "Local_IAP_Buy_Emerald";
        public static string Game_LocalizedText_Local_IAP_Buy_Gold = "Local_IAP_Buy_Gold";
        public static string Game_LocalizedText_Local_IAP_Bui_Ticket = "Local_IAP_Bui_Ticket";
        /// <summary>
        /// Emerald, Gold and Ticket each have six keys numbered 0 to 5. For i in that range,
        /// "Local_IAP_" + kind + "_" + i yields a declared value for all three kinds; i = 6 yields
        /// none.
        /// </summary>
        public static string Game_LocalizedText_Local_IAP_Emerald_0 = "Local_IAP_Emerald_0";
        public static string Game_LocalizedText_Local_IAP_Emerald_1 = "Local_IAP_Emerald_1";
        public static string Game_LocalizedText_Local_IAP_Emerald_2 = "Local_IAP_Emerald_2";
        public static string Game_LocalizedText_Local_IAP_Emerald_3 = "Local_IAP_Emerald_3";
        public static string Game_LocalizedText_Local_IAP_Emerald_4 = "Local_IAP_Emerald_4";
        public static string Game_LocalizedText_Local_IAP_Emerald_5 = "Local_IAP_Emerald_5";
        public static string Game_LocalizedText_Local_IAP_Gold_0 = "Local_IAP_Gold_0";
        public static string Game_LocalizedText_Local_IAP_Gold_1 = "Local_IAP_Gold_1";
        public static string Game_LocalizedText_Local_IAP_Gold_2 = "Local_IAP_Gold_2";
        public static string Game_LocalizedText_Local_IAP_Gold_3 = "Local_IAP_Gold_3";
        public static string Game_LocalizedText_Local_IAP_Gold_4 = "Local_IAP_Gold_4";
        public static string Game_LocalizedText_Local_IAP_Gold_5 = "Local_IAP_Gold_5";
        public static string Game_LocalizedText_Local_IAP_Ticket_0 = "Local_IAP_Ticket_0";
        public static string Game_LocalizedText_Local_IAP_Ticket_1 = "Local_IAP_Ticket_1";
        public static string Game_LocalizedText_Local_IAP_Ticket_2 = "Local_IAP_Ticket_2";
        public static string Game_LocalizedText_Local_IAP_Ticket_3 = "Local_IAP_Ticket_3";
        public static string Game_LocalizedText_Local_IAP_Ticket_4 = "Local_IAP_Ticket_4";
        public static string Game_LocalizedText_Local_IAP_Ticket_5 = "Local_IAP_Ticket_5";
        /// <summary>
        /// The package keys mix two numbered entries, Package_0 and Package_1, with a named
        /// Package_Starter. A loop over numbers reaches only the first two.
        /// </summary>
        public static string Game_LocalizedText_Local_IAP_Package_0 = "Local_IAP_Package_0";
        public static string Game_LocalizedText_Local_IAP_Package_1 = "Local_IAP_Package_1";
        public static string Game_LocalizedText_Local_IAP_Package_Starter = "Local_IAP_Package_Starter";
        public static string Game_LocalizedText_Local_IAP_Cooltime_Pass = "Local_IAP_Cooltime_Pass";
        /// <summary>
        /// "Local_IAP_Emerald_Low" and "Local_IAP_Gold_Low" begin with the same stems as the
        /// numbered keys above. StartsWith("Local_IAP_Emerald_") therefore matches seven values,
        /// indices 0 to 5 plus Low, and the same holds for Gold. The NotEnough keys further down
        /// use a different stem and are not caught.
        /// </summary>
        public static string Game_LocalizedText_Local_IAP_Emerald_Low = "Local_IAP_Emerald_Low";
        public static string Game_LocalizedText_Local_IAP_Gold_Low = "Local_IAP_Gold_Low";
        public static string Game_LocalizedText_Local_IAP_Need_Chapter_Clear = "Local_IAP_Need_Chapter_Clear";
        /// <summary>
        /// The Character_ keys include Status_Change, which is a prefix of both Status_Change_Yes
        /// and Status_Change_Later. Only exact comparison picks out the base key.
        /// </summary>
        public static string Game_LocalizedText_Local_IAP_Character_Unlock_By_Emerald = "Local_IAP_Character_Unlock_By_Emerald";
        public static string Game_LocalizedText_Local_IAP_Character_Deco_Purchase_By_Emerald = "Local_IAP_Character_Deco_Purchase_By_Emerald";
        public static string Game_LocalizedText_Local_IAP_Character_Deco_Purchase_By_Gold = "Local_IAP_Character_Deco_Purchase_By_Gold";
        public static string Game_LocalizedText_Local_IAP_Character_Status_Change = "Local_IAP_Character_Status_Change";
        public static string Game_LocalizedText_Local_IAP_Character_Status_Change_Yes = "Local_IAP_Character_Status_Change_Yes";
        public static string Game_LocalizedText_Local_IAP_Character_Status_Change_Later = "Local_IAP_Character_Status_Change_Later";
        public static string Game_LocalizedText_Local_IAP_NotEnoughEmerald = "Local_IAP_NotEnoughEmerald";
        public static string Game_LocalizedText_Local_IAP_NotEnoughGold = "Local_IAP_NotEnoughGold";
        public static string Game_LocalizedText_Local_IAP_24Sale = "Local_IAP_24Sale";
        public static string Game_LocalizedText_Local_IAP_RestorePurchase = "Local_IAP_RestorePurchase";
        /// <summary>
        /// There are two GalleryHintPopup place keys, East and YellowBrickRoad, and a separate
        /// Description_Format key under the same stem. A prefix filter on "Local_GalleryHintPopup_"
        /// returns all three.
        /// </summary>
        public static string Game_LocalizedText_Local_GalleryHintPopup_East = "Local_GalleryHintPopup_East";
        public static string Game_LocalizedText_Local_GalleryHintPopup_YellowBrickRoad = "Local_GalleryHintPopup_YellowBrickRoad";
        public static string Game_LocalizedText_Local_GalleryHintPopup_Description_Format = "Local_GalleryHintPopup_Description_Format";
        /// <summary>
        /// The ending number sits inside the key, not at its end: "Local_EndingGallery_Ending" + n
        /// + "_Title" for n from 1 to 4 yields the four values.
        /// </summary>
        public static string Game_LocalizedText_Local_EndingGallery_Ending1_Title = "Local_EndingGallery_Ending1_Title";
        public static string Game_LocalizedText_Local_EndingGallery_Ending2_Title = "Local_EndingGallery_Ending2_Title";
        public static string Game_LocalizedText_Local_EndingGallery_Ending3_Title = "Local_EndingGallery_Ending3_Title";
        public static string Game_LocalizedText_Local_EndingGallery_Ending4_Title = "Local_EndingGallery_Ending4_Title";
        /// <summary>
        /// The names Dorvivex, Obbetro and Dallalia each appear in three families: Local_AppName_,
        /// Sprite_UI_Main_Menu_Title_ and Sprite_YBBanner_Logo_. Only the prefix changes between
        /// families, so one suffix list can produce all nine values.
        /// </summary>
        public static string Game_LocalizedText_Local_AppName_Dorvivex = "Local_AppName_Dorvivex";
        public static string Game_LocalizedText_Local_AppName_Obbetro = "Local_AppName_Obbetro";
        public static string Game_LocalizedText_Local_AppName_Dallalia = "Local_AppName_Dallalia";
        /// <summary>
        /// LocalizedTextList values all begin with "LocalList_". There are nineteen:
        /// GalleryUI_Desc_1 to _12, StatusUI_Equip_Desc_1 to _3, and LoadingMessage_Hint_0 to _3.
        /// The first two sets count from one and the last from zero, so one loop bound does not fit
        /// all three.
        /// </summary>
        public static string Game_LocalizedTextList_LocalList_GalleryUI_Desc_1 = "LocalList_GalleryUI_Desc_1";
        public static string Game_LocalizedTextList_LocalList_GalleryUI_Desc_2 = "LocalList_GalleryUI_Desc_2";
        public static string Game_LocalizedTextList_LocalList_GalleryUI_Desc_3 = "LocalList_GalleryUI_Desc_3";
        public static string Game_LocalizedTextList_LocalList_GalleryUI_Desc_4 = "LocalList_GalleryUI_Desc_4";
        public static string Game_LocalizedTextList_LocalList_GalleryUI_Desc_5 = "LocalList_GalleryUI_Desc_5";
        public static string Game_LocalizedTextList_LocalList_GalleryUI_Desc_6 = "LocalList_GalleryUI_Desc_6";
        public static string Game_LocalizedTextList_LocalList_GalleryUI_Desc_7 = "LocalList_GalleryUI_Desc_7";
        public static string Game_LocalizedTextList_LocalList_GalleryUI_Desc_8 = "LocalList_GalleryUI_Desc_8";
        public static string Game_LocalizedTextList_LocalList_GalleryUI_Desc_9 = "LocalList_GalleryUI_Desc_9";
        public static string Game_LocalizedTextList_LocalList_GalleryUI_Desc_10 = "LocalList_GalleryUI_Desc_10";
        public static string Game_LocalizedTextList_LocalList_GalleryUI_Desc_11 = "LocalList_GalleryUI_Desc_11";
        public static string Game_LocalizedTextList_LocalList_GalleryUI_Desc_12 = "LocalList_GalleryUI_Desc_12";
        /// <summary>
        /// The three equipment description lists are numbered 1 to 3, the same range as
        /// Local_StatusUI_Equip_Name_1 to _3, so "Name_" + n and "Desc_" + n pair off for n from 1
        /// to 3.
        /// </summary>
        public static string Game_LocalizedTextList_LocalList_StatusUI_Equip_Desc_1 = "LocalList_StatusUI_Equip_Desc_1";
        public static string Game_LocalizedTextList_LocalList_StatusUI_Equip_Desc_2 = "LocalList_StatusUI_Equip_Desc_2";
        public static string Game_LocalizedTextList_LocalList_StatusUI_Equip_Desc_3 = "LocalList_StatusUI_Equip_Desc_3";
        /// <summary>
        /// The list form of the loading hints is numbered 0 to 3, matching both
        /// LoadingMessage_Hint_0 to _3 and their zero base.
        /// </summary>
        public static string Game_LocalizedTextList_LocalList_LoadingMessage_Hint_0 = "LocalList_LoadingMessage_Hint_0";
        public static string Game_LocalizedTextList_LocalList_LoadingMessage_Hint_1 = "LocalList_LoadingMessage_Hint_1";
        public static string Game_LocalizedTextList_LocalList_LoadingMessage_Hint_2 = "LocalList_LoadingMessage_Hint_2";
        public static string Game_LocalizedTextList_LocalList_LoadingMessage_Hint_3 = "LocalList_LoadingMessage_Hint_3";
        /// <summary>
        /// LocalizedTextStyle values all begin with "LocalStyle_", and this run continues without
        /// other entries through LocalStyle_System_Message, sixty-eight entries in all.
        /// "LocalStyle_Dialogue_Character_Name" and "LocalStyle_Character_Name" further down share
        /// an ending, so EndsWith("Character_Name") matches both.
        /// "LocalStyle_UI_Status_Info_CharacterName" has no underscore in CharacterName and is not
        /// matched.
        /// </summary>
        public static string Game_LocalizedTextStyle_LocalStyle_Dialogue_Text = "LocalStyle_Dialogue_Text";
        public static string Game_LocalizedTextStyle_LocalStyle_Dialogue_Character_Name = "LocalStyle_Dialogue_Character_Name";
        public static string Game_LocalizedTextStyle_LocalStyle_Narration = "LocalStyle_Narration";
        public static string Game_LocalizedTextStyle_LocalStyle_Minigame_Narration = "LocalStyle_Minigame_Narration";
        /// <summary>
        /// The four Loading_ styles are Loading, Hint_Message, Citation_Message and
        /// CitationName_Message. Three of them end in "_Message", and "LocalStyle_Loading_Citation"
        /// is a prefix of only one, because the fourth continues with "Name" rather than an
        /// underscore.
        /// </summary>
        public static string Game_LocalizedTextStyle_LocalStyle_Loading_Loading = "LocalStyle_Loading_Loading";
        public static string Game_LocalizedTextStyle_LocalStyle_Loading_Hint_Message = "LocalStyle_Loading_Hint_Message";
        public static string Game_LocalizedTextStyle_LocalStyle_Loading_Citation_Message = "LocalStyle_Loading_Citation_Message";
        public static string Game_LocalizedTextStyle_LocalStyle_Loading_CitationName_Message = "LocalStyle_Loading_CitationName_Message";
        public static string Game_LocalizedTextStyle_LocalStyle_Gossip = "LocalStyle_Gossip";
        public static string Game_LocalizedTextStyle_LocalStyle_Character_Name = "LocalStyle_Character_Name";
        public static string Game_LocalizedTextStyle_LocalStyle_Game_Message = "LocalStyle_Game_Message";
        public static string Game_LocalizedTextStyle_LocalStyle_Level_Message = "LocalStyle_Level_Message";
        /// <summary>
        /// The Trigger_Description styles come as three parts, Header, Body and Footer, all under
        /// "LocalStyle_Trigger_Description_".
        /// </summary>
        public static string Game_LocalizedTextStyle_LocalStyle_Trigger_Description_Header = "LocalStyle_Trigger_Description_Header";
        public static string Game_LocalizedTextStyle_LocalStyle_Trigger_Description_Body = "LocalStyle_Trigger_Description_Body";
        public static string Game_LocalizedTextStyle_LocalStyle_Trigger_Description_Footer = "LocalStyle_Trigger_Description_Footer";
        public static string Game_LocalizedTextStyle_LocalStyle_Illust_Caption = "LocalStyle_Illust_Caption";
        public static string Game_LocalizedTextStyle_LocalStyle_Field_Name = "LocalStyle_Field_Name";
        public static string Game_LocalizedTextStyle_LocalStyle_Minigame_Objective = "LocalStyle_Minigame_Objective";
        public static string Game_LocalizedTextStyle_LocalStyle_Minigame_Time = "LocalStyle_Minigame_Time";
        /// <summary>
        /// The UI_ styles nest by screen name after "LocalStyle_UI_". For equipment,
        /// "LocalStyle_UI_Equip_Name" is separate from the three "LocalStyle_UI_Equip_Popup_"
        /// styles. A prefix filter on "LocalStyle_UI_Equip_" returns all four.
        /// </summary>
        public static string Game_LocalizedTextStyle_LocalStyle_UI_Status_Info_CharacterName = "LocalStyle_UI_Status_Info_CharacterName";
        public static string Game_LocalizedTextStyle_LocalStyle_UI_Status_Info_Text = "LocalStyle_UI_Status_Info_Text";
        public static string Game_LocalizedTextStyle_LocalStyle_UI_Equip_Name = "LocalStyle_UI_Equip_Name";
        public static string Game_LocalizedTextStyle_LocalStyle_UI_Equip_Popup_Name = "LocalStyle_UI_Equip_Popup_Name";
        public static string Game_LocalizedTextStyle_LocalStyle_UI_Equip_Popup_MainDescription = "LocalStyle_UI_Equip_Popup_MainDescription";
        public static string Game_LocalizedTextStyle_LocalStyle_UI_Equip_Popup_SubDescription = "LocalStyle_UI_Equip_Popup_SubDescription";
        public static string Game_LocalizedTextStyle_LocalStyle_UI_Status_Popup_Text = "LocalStyle_UI_Status_Popup_Text";
        public static string Game_LocalizedTextStyle_LocalStyle_UI_Status_Header_Text = "LocalStyle_UI_Status_Header_Text";
        public static string Game_LocalizedTextStyle_LocalStyle_UI_Gallery_Name = "LocalStyle_UI_Gallery_Name";
        public static string Game_LocalizedTextStyle_LocalStyle_UI_Gallery_Popup_Name = "LocalStyle_UI_Gallery_Popup_Name";
        public static string Game_LocalizedTextStyle_LocalStyle_UI_Gallery_Popup_Text = "LocalStyle_UI_Gallery_Popup_Text";
        public static string Game_LocalizedTextStyle_LocalStyle_UI_EndingGallery_Title = "LocalStyle_UI_EndingGallery_Title";
        /// <summary>
        /// The first two basket styles use "Basket", but the popup style is
        /// "LocalStyle_UI_Bakset_Popup_Name". A StartsWith("LocalStyle_UI_Basket") filter returns
        /// two of the three basket-related values.
        /// </summary>
        public static string Game_LocalizedTextStyle_LocalStyle_UI_Basket_Name = "LocalStyle_UI_Basket_Name";
        public static string Game_LocalizedTextStyle_LocalStyle_UI_Basket_Description = "LocalStyle_UI_Basket_Description";
        public static string Game_LocalizedTextStyle_LocalStyle_UI_Bakset_Popup_Name = "LocalStyle_UI_Bakset_Popup_Name";
        public static string Game_LocalizedTextStyle_LocalStyle_UI_Modal_Popup_Header = "LocalStyle_UI_Modal_Popup_Header";
        public static string Game_LocalizedTextStyle_LocalStyle_UI_Modal_Popup_Desc = "LocalStyle_UI_Modal_Popup_Desc";
        public static string Game_LocalizedTextStyle_LocalStyle_UI_Modal_Popup_Button_Text = "LocalStyle_UI_Modal_Popup_Button_Text";
        /// <summary>
        /// The five StoryReview styles split into Button_Chapter, Chapter, Content_QuestTitle,
        /// Popup_QuestTitle and Popup_Dialogue. "LocalStyle_UI_StoryReview_Chapter" is not a prefix
        /// of the button style, because "Button_" comes first there.
        /// </summary>
        public static string Game_LocalizedTextStyle_LocalStyle_UI_StoryReview_Button_Chapter = "LocalStyle_UI_StoryReview_Button_Chapter";
        public static string Game_LocalizedTextStyle_LocalStyle_UI_StoryReview_Chapter = "LocalStyle_UI_StoryReview_Chapter";
        public static string Game_LocalizedTextStyle_LocalStyle_UI_StoryReview_Content_QuestTitle = "LocalStyle_UI_StoryReview_Content_QuestTitle";
        public static string Game_LocalizedTextStyle_LocalStyle_UI_StoryReview_Popup_QuestTitle = "LocalStyle_UI_StoryReview_Popup_QuestTitle";
        public static string Game_LocalizedTextStyle_LocalStyle_UI_StoryReview_Popup_Dialogue = "LocalStyle_UI_StoryReview_Popup_Dialogue";
        public static string Game_LocalizedTextStyle_LocalStyle_UI_Pause_Title = "LocalStyle_UI_Pause_Title";
        public static string Game_LocalizedTextStyle_LocalStyle_UI_Pause_Menu_Button_Text = "LocalStyle_UI_Pause_Menu_Button_Text";
        /// <summary>
        /// Eight IAP styles follow under "LocalStyle_UI_IAP_". "LocalStyle_UI_IAP_Button_Price" and
        /// "LocalStyle_UI_IAP_Button_DCPrice" both end in "Price", so a suffix test matches both.
        /// </summary>
        public static string Game_LocalizedTextStyle_LocalStyle_UI_IAP_RestorePurchase = "LocalStyle_UI_IAP_RestorePurchase";
        public static string Game_LocalizedTextStyle_LocalStyle_UI_IAP_List_Title = "LocalStyle_UI_IAP_List_Title";
        public static string Game_LocalizedTextStyle_LocalStyle_UI_IAP_Button_Price = "LocalStyle_UI_IAP_Button_Price";
        public static string Game_LocalizedTextStyle_LocalStyle_UI_IAP_Button_DCPrice = "LocalStyle_UI_IAP_Button_DCPrice";
        public static string Game_LocalizedTextStyle_LocalStyle_UI_IAP_Panel_Title = "LocalStyle_UI_IAP_Panel_Title";
        public static string Game_LocalizedTextStyle_LocalStyle_UI_IAP_Panel_Description = "LocalStyle_UI_IAP_Panel_Description";
        public static string Game_LocalizedTextStyle_LocalStyle_UI_IAP_DC_Description = "LocalStyle_UI_IAP_DC_Description";
        public static string Game_LocalizedTextStyle_LocalStyle_UI_IAP_Popup_Description = "LocalStyle_UI_IAP_Popup_Description";
        /// <summary>
        /// The main-menu, book-introduction, intro and game-start styles share no single stem. Two
        /// begin "LocalStyle_UI_MainMenu_", three "LocalStyle_UI_BookIntroduction_", and the story
        /// ones "LocalStyle_Game_Start_Story", which is itself a prefix of the _Subtitles style.
        /// </summary>
        public static string Game_LocalizedTextStyle_LocalStyle_UI_MainMenu_TapToStart = "LocalStyle_UI_MainMenu_TapToStart";
        public static string Game_LocalizedTextStyle_LocalStyle_UI_MainMenu_IllustGallery_Title = "LocalStyle_UI_MainMenu_IllustGallery_Title";
        public static string Game_LocalizedTextStyle_LocalStyle_UI_BookIntroduction_Title = "LocalStyle_UI_BookIntroduction_Title";
        public static string Game_LocalizedTextStyle_LocalStyle_UI_BookIntroduction_Contents = "LocalStyle_UI_BookIntroduction_Contents";
        public static string Game_LocalizedTextStyle_LocalStyle_UI_BookIntroduction_GotoBookstore = "LocalStyle_UI_BookIntroduction_GotoBookstore";
        public static string Game_LocalizedTextStyle_LocalStyle_UI_Intro_Headphone = "LocalStyle_UI_Intro_Headphone";
        public static string Game_LocalizedTextStyle_LocalStyle_Game_Start_Story = "LocalStyle_Game_Start_Story";
        public static string Game_LocalizedTextStyle_LocalStyle_Game_Start_Story_Subtitles = "LocalStyle_Game_Start_Story_Subtitles";
        public static string Game_LocalizedTextStyle_LocalStyle_UI_MainMenu_Terms = "LocalStyle_UI_MainMenu_Terms";
        /// <summary>
        /// Phase_Num, Phase_Name and Phase_Narration share "LocalStyle_Phase_". The Ending_ styles
        /// that follow share "LocalStyle_Ending_", and Credit_Header and Credit_Member differ only
        /// in their last word.
        /// </summary>
        public static string Game_LocalizedTextStyle_LocalStyle_Phase_Num = "LocalStyle_Phase_Num";
        public static string Game_LocalizedTextStyle_LocalStyle_Phase_Name = "LocalStyle_Phase_Name";
        public static string Game_LocalizedTextStyle_LocalStyle_Phase_Narration = "LocalStyle_Phase_Narration";
        public static string Game_LocalizedTextStyle_LocalStyle_Ending_Script = "LocalStyle_Ending_Script";
        public static string Game_LocalizedTextStyle_LocalStyle_Ending_Credit_Header = "LocalStyle_Ending_Credit_Header";
        public static string Game_LocalizedTextStyle_LocalStyle_Ending_Credit_Member = "LocalStyle_Ending_Credit_Member";
        public static string Game_LocalizedTextStyle_LocalStyle_System_Message = "LocalStyle_System_Message";
        /// <summary>
        /// ObjectStatusData values carry no category prefix, only a name and a number: twenty-four
        /// entries in all. Tinwoodman runs 1 to 5, MunchkinGirl 1 and 2, BuildingTool 1 to 4,
        /// Dorothy only 4, and every other name only 1. Building name + "_1" gives a declared value
        /// for every name except Dorothy.
        /// </summary>
        public static string Game_ObjectStatusData_Tinwoodman_1 = "Tinwoodman_1";
        public static string Game_ObjectStatusData_Tinwoodman_2 = "Tinwoodman_2";
        public static string Game_ObjectStatusData_Tinwoodman_3 = "Tinwoodman_3";
        public static string Game_ObjectStatusData_Tinwoodman_4 = "Tinwoodman_4";
        public static string Game_ObjectStatusData_Tinwoodman_5 = "Tinwoodman_5";
        public static string Game_ObjectStatusData_MunchkinGirl_1 = "MunchkinGirl_1";
        public static string Game_ObjectStatusData_MunchkinGirl_2 = "MunchkinGirl_2";
        public static string Game_ObjectStatusData_WinkieTinsmith_1 = "WinkieTinsmith_1";
        public static string Game_ObjectStatusData_OldWoman_1 = "OldWoman_1";
        public static string Game_ObjectStatusData_WitchEast_1 = "WitchEast_1";
        public static string Game_ObjectStatusData_MunchkinBakery_1 = "MunchkinBakery_1";
        public static string Game_ObjectStatusData_MunchkinButcher_1 = "MunchkinButcher_1";
        public static string Game_ObjectStatusData_MunchkinEast_1 = "MunchkinEast_1";
        public static string Game_ObjectStatusData_MunchkinFestival_1 = "MunchkinFestival_1";
        public static string Game_ObjectStatusData_MunchkinInn_1 = "MunchkinInn_1";
        public static string Game_ObjectStatusData_MunchkinLeader_1 = "MunchkinLeader_1";
        public static string Game_ObjectStatusData_MunchkinSouth_1 = "MunchkinSouth_1";
        public static string Game_ObjectStatusData_MunchkinWest_1 = "MunchkinWest_1";
        /// <summary>
        /// BuildingTool_1 to _4 line up with Sprite_Obj_BuildingTool_1 to _4 in the Sprite
        /// category. For n from 1 to 4, adding "Sprite_Obj_" in front of "BuildingTool_" + n yields
        /// a declared sprite value.
        /// </summary>
        public static string Game_ObjectStatusData_CursedAxe_1 = "CursedAxe_1";
        public static string Game_ObjectStatusData_BuildingTool_1 = "BuildingTool_1";
        public static string Game_ObjectStatusData_BuildingTool_2 = "BuildingTool_2";
        public static string Game_ObjectStatusData_BuildingTool_3 = "BuildingTool_3";
        public static string Game_ObjectStatusData_BuildingTool_4 = "BuildingTool_4";
        public static string Game_ObjectStatusData_Dorothy_4 = "Dorothy_4";
        /// <summary>
        /// OpeningSubtitles holds Subtitles_Opening_0 to _4, five entries numbered from zero, while
        /// the localized subtitle text keys are numbered from one.
        /// </summary>
        public static string Game_OpeningSubtitles_Subtitles_Opening_0 = "Subtitles_Opening_0";
        public static string Game_OpeningSubtitles_Subtitles_Opening_1 = "Subtitles_Opening_1";
        public static string Game_OpeningSubtitles_Subtitles_Opening_2 = "Subtitles_Opening_2";
        public static string Game_OpeningSubtitles_Subtitles_Opening_3 = "Subtitles_Opening_3";
        public static string Game_OpeningSubtitles_Subtitles_Opening_4 = "Subtitles_Opening_4";
        /// <summary>
        /// SaveData holds a single entry whose category and value are the same word, so the field
        /// name carries "SaveData" twice and the value is just "SaveData".
        /// </summary>
        public static string Game_SaveData_SaveData = "SaveData";
        /// <summary>
        /// SequenceTrigger holds nine entries: TheEastCity, YellowBrickRoad and
        /// YellowBrickRoadRainy, each numbered 1 to 3.
        /// StartsWith("SequenceTrigger_YellowBrickRoad") matches six of them, the plain and the
        /// Rainy sets, unless the test includes the following underscore.
        /// </summary>
        public static string Game_SequenceTrigger_SequenceTrigger_TheEastCity_1 = "SequenceTrigger_TheEastCity_1";
        public static string Game_SequenceTrigger_SequenceTrigger_TheEastCity_2 = "SequenceTrigger_TheEastCity_2";
        public static string Game_SequenceTrigger_SequenceTrigger_TheEastCity_3 = "SequenceTrigger_TheEastCity_3";
        public static string Game_SequenceTrigger_SequenceTrigger_YellowBrickRoad_1 = "SequenceTrigger_YellowBrickRoad_1";
        public static string Game_SequenceTrigger_SequenceTrigger_YellowBrickRoad_2 = "SequenceTrigger_YellowBrickRoad_2";
        public static string Game_SequenceTrigger_SequenceTrigger_YellowBrickRoad_3 = "SequenceTrigger_YellowBrickRoad_3";
        public static string Game_SequenceTrigger_SequenceTrigger_YellowBrickRoadRainy_1 = "SequenceTrigger_YellowBrickRoadRainy_1";
        public static string Game_SequenceTrigger_SequenceTrigger_YellowBrickRoadRainy_2 = "SequenceTrigger_YellowBrickRoadRainy_2";
        public static string Game_SequenceTrigger_SequenceTrigger_YellowBrickRoadRainy_3 = "SequenceTrigger_YellowBrickRoadRainy_3";
        /// <summary>
        /// StoneNavigationInfo holds StoneNavData_0 to _7, eight contiguous entries. The value stem
        /// "StoneNavData" is not the category name, so a search by category text finds none of
        /// them. A loop from 0 to 7 formatting "StoneNavData_" + i reproduces each value.
        /// </summary>
        public static string Game_StoneNavigationInfo_StoneNavData_0 = "StoneNavData_0";
        public static string Game_StoneNavigationInfo_StoneNavData_1 = "StoneNavData_1";
        public static string Game_StoneNavigationInfo_StoneNavData_2 = "StoneNavData_2";
        public static string Game_StoneNavigationInfo_StoneNavData_3 = "StoneNavData_3";
        public static string Game_StoneNavigationInfo_StoneNavData_4 = "StoneNavData_4";
        public static string Game_StoneNavigationInfo_StoneNavData_5 = "StoneNavData_5";
        public static string Game_StoneNavigationInfo_StoneNavData_6 = "StoneNavData_6";
        public static string Game_StoneNavigationInfo_StoneNavData_7 = "StoneNavData_7";
        /// <summary>
        /// SoundEffect holds forty-six values, all beginning "SE_", mostly lower case after the
        /// prefix. Several are prefixes of others: "SE_crow" of "SE_crowfether", "SE_crash" of
        /// "SE_crash_big", "SE_wingedmonkey" of "SE_wingedmonkeyfly", "SE_magic" of
        /// "SE_magic_shield", "SE_rain" of "SE_rain2" and "SE_heavyrain" of "SE_heavyrain2". A
        /// StartsWith lookup on the shorter form returns both.
        /// </summary>
        public static string Game_SoundEffect_SE_bees = "SE_bees";
        public static string Game_SoundEffect_SE_bell = "SE_bell";
        public static string Game_SoundEffect_SE_bird_fly = "SE_bird_fly";
        public static string Game_SoundEffect_SE_crow = "SE_crow";
        public static string Game_SoundEffect_SE_crowfether = "SE_crowfether";
        public static string Game_SoundEffect_SE_despair1 = "SE_despair1";
        public static string Game_SoundEffect_SE_despair2 = "SE_despair2";
        public static string Game_SoundEffect_SE_firework = "SE_firework";
        public static string Game_SoundEffect_SE_hammerhead = "SE_hammerhead";
        public static string Game_SoundEffect_SE_house_shaking = "SE_house_shaking";
        public static string Game_SoundEffect_SE_kalidah = "SE_kalidah";
        public static string Game_SoundEffect_SE_metalic = "SE_metalic";
        public static string Game_SoundEffect_SE_mouse = "SE_mouse";
        public static string Game_SoundEffect_SE_people_noise = "SE_people_noise";
        public static string Game_SoundEffect_SE_shouting = "SE_shouting";
        public static string Game_SoundEffect_SE_soldier = "SE_soldier";
        public static string Game_SoundEffect_SE_totowow = "SE_totowow";
        public static string Game_SoundEffect_SE_wildcat = "SE_wildcat";
        public static string Game_SoundEffect_SE_wingedmonkey = "SE_wingedmonkey";
        public static string Game_SoundEffect_SE_wingedmonkeyfly = "SE_wingedmonkeyfly";
        public static string Game_SoundEffect_SE_crash = "SE_crash";
        public static string Game_SoundEffect_SE_crash_big = "SE_crash_big";
        public static string Game_SoundEffect_SE_tree_falling_2 = "SE_tree_falling_2";
        public static string Game_SoundEffect_SE_disappear = "SE_disappear";
        public static string Game_SoundEffect_SE_discover = "SE_discover";
        public static string Game_SoundEffect_SE_shining = "SE_shining";
        /// <summary>
        /// "SE_lionroar" and "SE_lionlong" share only the prefix "SE_lion", which is not itself
        /// declared. A lookup for "SE_lion" matches no value by equality but both by prefix.
        /// </summary>
        public static string Game_SoundEffect_SE_lionroar = "SE_lionroar";
        public static string Game_SoundEffect_SE_lionlong = "SE_lionlong";
        public static string Game_SoundEffect_SE_wolf = "SE_wolf";
        public static string Game_SoundEffect_SE_hitting = "SE_hitting";
        public static string Game_SoundEffect_SE_locked = "SE_locked";
        public static string Game_SoundEffect_SE_magic = "SE_magic";
        public static string Game_SoundEffect_SE_magic_shield = "SE_magic_shield";
        /// <summary>
        /// SE_dialogue, SE_button and SE_basket are single-word effects with no number. The axe
        /// effects just below are numbered, "SE_ax1" and "SE_ax2", with no underscore before the
        /// digit.
        /// </summary>
        public static string Game_SoundEffect_SE_dialogue = "SE_dialogue";
        public static string Game_SoundEffect_SE_button = "SE_button";
        public static string Game_SoundEffect_SE_basket = "SE_basket";
        public static string Game_SoundEffect_SE_ax1 = "SE_ax1";
        public static string Game_SoundEffect_SE_ax2 = "SE_ax2";
        public static string Game_SoundEffect_SE_heart = "SE_heart";
        /// <summary>
        /// The rain effects come in two numbered forms: "SE_rain" with "SE_rain2", and
        /// "SE_heavyrain" with "SE_heavyrain2". "SE_rain" is not a prefix of "SE_heavyrain",
        /// because "heavy" comes first.
        /// </summary>
        public static string Game_SoundEffect_SE_rain = "SE_rain";
        public static string Game_SoundEffect_SE_rain2 = "SE_rain2";
        public static string Game_SoundEffect_SE_cyclone_house = "SE_cyclone_house";
        public static string Game_SoundEffect_SE_heavyrain = "SE_heavyrain";
        public static string Game_SoundEffect_SE_heavyrain2 = "SE_heavyrain2";
        public static string Game_SoundEffect_SE_foot = "SE_foot";
        public static string Game_SoundEffect_SE_forest = "SE_forest";
        /// <summary>
        /// Sprite values all begin with "Sprite_", so the field names repeat the word. This
        /// category holds one hundred nineteen entries, with sub-stems such as Sprite_UI_,
        /// Sprite_Background_, Sprite_Illust_, Sprite_Obj_ and Sprite_YBBanner_. The three
        /// ActionIcon entries share "Sprite_UI_Game_ActionIcon_" and end in Gallery, Gossip and
        /// Stone.
        /// </summary>
        public static string Game_Sprite_Sprite_UI_Game_ActionIcon_Gallery = "Sprite_UI_Game_ActionIcon_Gallery";
        public static string Game_Sprite_Sprite_UI_Game_ActionIcon_Gossip = "Sprite_UI_Game_ActionIcon_Gossip";
        public static string Game_Sprite_Sprite_UI_Game_ActionIcon_Stone = "Sprite_UI_Game_ActionIcon_Stone";
        public static string Game_Sprite_Sprite_UI_StoryReview_QuestActivated = "Sprite_UI_StoryReview_QuestActivated";
        public static string Game_Sprite_Sprite_UI_StoryReview_QuestCompleted = "Sprite_UI_StoryReview_QuestCompleted";
        public static string Game_Sprite_Sprite_UI_Basic_Lock_Small = "Sprite_UI_Basic_Lock_Small";
        public static string Game_Sprite_Sprite_UI_Basket_Eat = "Sprite_UI_Basket_Eat";
        /// <summary>
        /// The two StatusButton sprites for Tinwoodman differ only in their last word, Human or
        /// Tin. Replacing one ending with the other moves between the two declared values.
        /// </summary>
        public static string Game_Sprite_Sprite_UI_Game_StatusButton_Tinwoodman_Human = "Sprite_UI_Game_StatusButton_Tinwoodman_Human";
        public static string Game_Sprite_Sprite_UI_Game_StatusButton_Tinwoodman_Tin = "Sprite_UI_Game_StatusButton_Tinwoodman_Tin";
        /// <summary>
        /// Seven values share "Sprite_UI_Main_Menu_Title_". Three end in the names Dorvivex,
        /// Obbetro and Dallalia, and four in menu words (NewGame, ContinueGame, IllustGallery,
        /// Credit). A prefix filter returns all seven together, so separating the two kinds needs
        /// the suffix.
        /// </summary>
        public static string Game_Sprite_Sprite_UI_Main_Menu_Title_Dorvivex = "Sprite_UI_Main_Menu_Title_Dorvivex";
        public static string Game_Sprite_Sprite_UI_Main_Menu_Title_Obbetro = "Sprite_UI_Main_Menu_Title_Obbetro";
        public static string Game_Sprite_Sprite_UI_Main_Menu_Title_Dallalia = "Sprite_UI_Main_Menu_Title_Dallalia";
        public static string Game_Sprite_Sprite_UI_Main_Menu_Title_NewGame = "Sprite_UI_Main_Menu_Title_NewGame";
        public static string Game_Sprite_Sprite_UI_Main_Menu_Title_ContinueGame = "Sprite_UI_Main_Menu_Title_ContinueGame";
        public static string Game_Sprite_Sprite_UI_Main_Menu_Title_IllustGallery = "Sprite_UI_Main_Menu_Title_IllustGallery";
        public static string Game_Sprite_Sprite_UI_Main_Menu_Title_Credit = "Sprite_UI_Main_Menu_Title_Credit";
        public static string Game_Sprite_Sprite_UI_Loading_East = "Sprite_UI_Loading_East";
        public static string Game_Sprite_Sprite_UI_Gallery_Empty = "Sprite_UI_Gallery_Empty";
        public static string Game_Sprite_Sprite_UI_Gallery_Back = "Sprite_UI_Gallery_Back";
        /// <summary>
        /// The Status Info and Gallery sprites each come as a Normal and Selected pair. Replacing
        /// "_Normal" with "_Selected" turns "Sprite_UI_Status_Info_Normal" into
        /// "Sprite_UI_Status_Info_Selected" and does the same for the Gallery pair. Both results
        /// are declared values.
        /// </summary>
        public static string Game_Sprite_Sprite_UI_Status_Info_Normal = "Sprite_UI_Status_Info_Normal";
        public static string Game_Sprite_Sprite_UI_Status_Info_Selected = "Sprite_UI_Status_Info_Selected";
        public static string Game_Sprite_Sprite_UI_Status_Gallery_Normal = "Sprite_UI_Status_Gallery_Normal";
        public static string Game_Sprite_Sprite_UI_Status_Gallery_Selected = "Sprite_UI_Status_Gallery_Selected";
        public static string Game_Sprite_Sprite_Background_Forest = "Sprite_Background_Forest";
        public static string Game_Sprite_Sprite_Background_Glassland = "Sprite_Background_Glassland";
        /// <summary>
        /// Tinwoodman has numbered base sprites, _1 to _5, and six face sprites. Building
        /// "Sprite_UI_DI_" + name + "_Face_" + mood with mood in Anger, Fear, Joy, Normal, Sadness
        /// or Surprise yields declared values for Tinwoodman, MunchkinGirl, OldWoman,
        /// WinkieTinsmith, WitchEast and Dorothy.
        /// </summary>
        public static string Game_Sprite_Sprite_UI_DI_Tinwoodman_1 = "Sprite_UI_DI_Tinwoodman_1";
        public static string Game_Sprite_Sprite_UI_DI_Tinwoodman_2 = "Sprite_UI_DI_Tinwoodman_2";
        public static string Game_Sprite_Sprite_UI_DI_Tinwoodman_3 = "Sprite_UI_DI_Tinwoodman_3";
        public static string Game_Sprite_Sprite_UI_DI_Tinwoodman_4 = "Sprite_UI_DI_Tinwoodman_4";
        public static string Game_Sprite_Sprite_UI_DI_Tinwoodman_5 = "Sprite_UI_DI_Tinwoodman_5";
        public static string Game_Sprite_Sprite_UI_DI_Tinwoodman_Face_Anger = "Sprite_UI_DI_Tinwoodman_Face_Anger";
        public static string Game_Sprite_Sprite_UI_DI_Tinwoodman_Face_Fear = "Sprite_UI_DI_Tinwoodman_Face_Fear";
        public static string Game_Sprite_Sprite_UI_DI_Tinwoodman_Face_Joy = "Sprite_UI_DI_Tinwoodman_Face_Joy";
        public static string Game_Sprite_Sprite_UI_DI_Tinwoodman_Face_Normal = "Sprite_UI_DI_Tinwoodman_Face_Normal";
        public static string Game_Sprite_Sprite_UI_DI_Tinwoodman_Face_Sadness = "Sprite_UI_DI_Tinwoodman_Face_Sadness";
        public static string Game_Sprite_Sprite_UI_DI_Tinwoodman_Face_Surprise = "Sprite_UI_DI_Tinwoodman_Face_Surprise";
        public static string Game_Sprite_Sprite_UI_DI_MunchkinGirl_1 = "Sprite_UI_DI_MunchkinGirl_1";
        public static string Game_Sprite_Sprite_UI_DI_MunchkinGirl_2 = "Sprite_UI_DI_MunchkinGirl_2";
        public static string Game_Sprite_Sprite_UI_DI_MunchkinGirl_Face_Anger = "Sprite_UI_DI_MunchkinGirl_Face_Anger";
        public static string Game_Sprite_Sprite_UI_DI_MunchkinGirl_Face_Fear = "Sprite_UI_DI_MunchkinGirl_Face_Fear";
        public static string Game_Sprite_Sprite_UI_DI_MunchkinGirl_Face_Joy = "Sprite_UI_DI_MunchkinGirl_Face_Joy";
        public static string Game_Sprite_Sprite_UI_DI_MunchkinGirl_Face_Normal = "Sprite_UI_DI_MunchkinGirl_Face_Normal";
        public static string Game_Sprite_Sprite_UI_DI_MunchkinGirl_Face_Sadness = "Sprite_UI_DI_MunchkinGirl_Face_Sadness";
        public static string Game_Sprite_Sprite_UI_DI_MunchkinGirl_Face_Surprise = "Sprite_UI_DI_MunchkinGirl_Face_Surprise";
        /// <summary>
        /// MunchkinLeader and MunchkinBakery use a different face shape, "_Face_01_" plus a mood.
        /// MunchkinLeader has Normal and Sadness and MunchkinBakery only Normal. The six-mood
        /// pattern used for the other speakers gives "Sprite_UI_DI_MunchkinLeader_Face_Anger",
        /// which no field holds.
        /// </summary>
        public static string Game_Sprite_Sprite_UI_DI_MunchkinLeader = "Sprite_UI_DI_MunchkinLeader";
        public static string Game_Sprite_Sprite_UI_DI_MunchkinLeader_Face_01_Normal = "Sprite_UI_DI_MunchkinLeader_Face_01_Normal";
        public static string Game_Sprite_Sprite_UI_DI_MunchkinLeader_Face_01_Sadness = "Sprite_UI_DI_MunchkinLeader_Face_01_Sadness";
        public static string Game_Sprite_Sprite_UI_DI_MunchkinBakery = "Sprite_UI_DI_MunchkinBakery";
        public static string Game_Sprite_Sprite_UI_DI_MunchkinBakery_Face_01_Normal = "Sprite_UI_DI_MunchkinBakery_Face_01_Normal";
        /// <summary>
        /// OldWoman, WinkieTinsmith, WitchEast and Dorothy each have one unnumbered base sprite,
        /// while Tinwoodman's run 1 to 5 and MunchkinGirl's 1 and 2. Appending a number to these
        /// four base names gives strings no field holds.
        /// </summary>
        public static string Game_Sprite_Sprite_UI_DI_OldWoman = "Sprite_UI_DI_OldWoman";
        public static string Game_Sprite_Sprite_UI_DI_OldWoman_Face_Anger = "Sprite_UI_DI_OldWoman_Face_Anger";
        public static string Game_Sprite_Sprite_UI_DI_OldWoman_Face_Fear = "Sprite_UI_DI_OldWoman_Face_Fear";
        public static string Game_Sprite_Sprite_UI_DI_OldWoman_Face_Joy = "Sprite_UI_DI_OldWoman_Face_Joy";
        public static string Game_Sprite_Sprite_UI_DI_OldWoman_Face_Normal = "Sprite_UI_DI_OldWoman_Face_Normal";
        public static string Game_Sprite_Sprite_UI_DI_OldWoman_Face_Sadness = "Sprite_UI_DI_OldWoman_Face_Sadness";
        public static string Game_Sprite_Sprite_UI_DI_OldWoman_Face_Surprise = "Sprite_UI_DI_OldWoman_Face_Surprise";
        public static string Game_Sprite_Sprite_UI_DI_WinkieTinsmith = "Sprite_UI_DI_WinkieTinsmith";
        public static string Game_Sprite_Sprite_UI_DI_WinkieTinsmith_Face_Anger = "Sprite_UI_DI_WinkieTinsmith_Face_Anger";
        public static string Game_Sprite_Sprite_UI_DI_WinkieTinsmith_Face_Fear = "Sprite_UI_DI_WinkieTinsmith_Face_Fear";
        public static string Game_Sprite_Sprite_UI_DI_WinkieTinsmith_Face_Joy = "Sprite_UI_DI_WinkieTinsmith_Face_Joy";
        public static string Game_Sprite_Sprite_UI_DI_WinkieTinsmith_Face_Normal = "Sprite_UI_DI_WinkieTinsmith_Face_Normal";
        public static string Game_Sprite_Sprite_UI_DI_WinkieTinsmith_Face_Sadness = "Sprite_UI_DI_WinkieTinsmith_Face_Sadness";
        public static string Game_Sprite_Sprite_UI_DI_WinkieTinsmith_Face_Surprise = "Sprite_UI_DI_WinkieTinsmith_Face_Surprise";
        public static string Game_Sprite_Sprite_UI_DI_WitchEast = "Sprite_UI_DI_WitchEast";
        public static string Game_Sprite_Sprite_UI_DI_WitchEast_Face_Anger = "Sprite_UI_DI_WitchEast_Face_Anger";
        public static string Game_Sprite_Sprite_UI_DI_WitchEast_Face_Fear = "Sprite_UI_DI_WitchEast_Face_Fear";
        public static string Game_Sprite_Sprite_UI_DI_WitchEast_Face_Joy = "Sprite_UI_DI_WitchEast_Face_Joy";
        public static string Game_Sprite_Sprite_UI_DI_WitchEast_Face_Normal = "Sprite_UI_DI_WitchEast_Face_Normal";
        public static string Game_Sprite_Sprite_UI_DI_WitchEast_Face_Sadness = "Sprite_UI_DI_WitchEast_Face_Sadness";
        public static string Game_Sprite_Sprite_UI_DI_WitchEast_Face_Surprise = "Sprite_UI_DI_WitchEast_Face_Surprise";
        public static string Game_Sprite_Sprite_UI_DI_Dorothy = "Sprite_UI_DI_Dorothy";
        public static string Game_Sprite_Sprite_UI_DI_Dorothy_Face_Anger = "Sprite_UI_DI_Dorothy_Face_Anger";
        public static string Game_Sprite_Sprite_UI_DI_Dorothy_Face_Fear = "Sprite_UI_DI_Dorothy_Face_Fear";
        public static string Game_Sprite_Sprite_UI_DI_Dorothy_Face_Joy = "Sprite_UI_DI_Dorothy_Face_Joy";
        public static string Game_Sprite_Sprite_UI_DI_Dorothy_Face_Normal = "Sprite_UI_DI_Dorothy_Face_Normal";
        public static string Game_Sprite_Sprite_UI_DI_Dorothy_Face_Sadness = "Sprite_UI_DI_Dorothy_Face_Sadness";
        public static string Game_Sprite_Sprite_UI_DI_Dorothy_Face_Surprise = "Sprite_UI_DI_Dorothy_Face_Surprise";
        public static string Game_Sprite_Sprite_UI_DialogueItem_BreadBasket = "Sprite_UI_DialogueItem_BreadBasket";
        /// <summary>
        /// The sixteen GalleryImage sprites include every name from the User Gallery_ group plus
        /// Axe_0, Tin_Arm, Tin_Body and Tin_Head. Both "Axe_0" and "Axe1" appear, so the axe images
        /// do not share one separator style: "Sprite_UI_GalleryImage_Axe_1" and "..._Axe0" are not
        /// declared.
        /// </summary>
        public static string Game_Sprite_Sprite_UI_GalleryImage_Axe_0 = "Sprite_UI_GalleryImage_Axe_0";
        public static string Game_Sprite_Sprite_UI_GalleryImage_Axe1 = "Sprite_UI_GalleryImage_Axe1";
        public static string Game_Sprite_Sprite_UI_GalleryImage_EastWitch = "Sprite_UI_GalleryImage_EastWitch";
        public static string Game_Sprite_Sprite_UI_GalleryImage_Flowers = "Sprite_UI_GalleryImage_Flowers";
        public static string Game_Sprite_Sprite_UI_GalleryImage_Munchkin = "Sprite_UI_GalleryImage_Munchkin";
        public static string Game_Sprite_Sprite_UI_GalleryImage_MunchkinGirl = "Sprite_UI_GalleryImage_MunchkinGirl";
        public static string Game_Sprite_Sprite_UI_GalleryImage_MunchkinLeader = "Sprite_UI_GalleryImage_MunchkinLeader";
        public static string Game_Sprite_Sprite_UI_GalleryImage_OldWoman = "Sprite_UI_GalleryImage_OldWoman";
        public static string Game_Sprite_Sprite_UI_GalleryImage_TheEast = "Sprite_UI_GalleryImage_TheEast";
        public static string Game_Sprite_Sprite_UI_GalleryImage_Tin_Arm = "Sprite_UI_GalleryImage_Tin_Arm";
        public static string Game_Sprite_Sprite_UI_GalleryImage_Tin_Body = "Sprite_UI_GalleryImage_Tin_Body";
        public static string Game_Sprite_Sprite_UI_GalleryImage_Tin_Head = "Sprite_UI_GalleryImage_Tin_Head";
        public static string Game_Sprite_Sprite_UI_GalleryImage_TinHouse = "Sprite_UI_GalleryImage_TinHouse";
        public static string Game_Sprite_Sprite_UI_GalleryImage_TinHouse00 = "Sprite_UI_GalleryImage_TinHouse00";
        public static string Game_Sprite_Sprite_UI_GalleryImage_WinkieTinsmith = "Sprite_UI_GalleryImage_WinkieTinsmith";
        public static string Game_Sprite_Sprite_UI_GalleryImage_YellowBrickRoad = "Sprite_UI_GalleryImage_YellowBrickRoad";
        /// <summary>
        /// Six full illustrations and six thumbnails, both numbered 1 to 6, differ by the
        /// "Thumbnail_" segment. "Sprite_Illust_1" is not a prefix of "Sprite_Illust_Thumbnail_1",
        /// but "Sprite_Illust_" starts all twelve. The two IllustGallery frame sprites after them
        /// differ only in Main against Sub.
        /// </summary>
        public static string Game_Sprite_Sprite_Illust_1 = "Sprite_Illust_1";
        public static string Game_Sprite_Sprite_Illust_2 = "Sprite_Illust_2";
        public static string Game_Sprite_Sprite_Illust_3 = "Sprite_Illust_3";
        public static string Game_Sprite_Sprite_Illust_4 = "Sprite_Illust_4";
        public static string Game_Sprite_Sprite_Illust_5 = "Sprite_Illust_5";
        public static string Game_Sprite_Sprite_Illust_6 = "Sprite_Illust_6";
        public static string Game_Sprite_Sprite_Illust_Thumbnail_1 = "Sprite_Illust_Thumbnail_1";
        public static string Game_Sprite_Sprite_Illust_Thumbnail_2 = "Sprite_Illust_Thumbnail_2";
        public static string Game_Sprite_Sprite_Illust_Thumbnail_3 = "Sprite_Illust_Thumbnail_3";
        public static string Game_Sprite_Sprite_Illust_Thumbnail_4 = "Sprite_Illust_Thumbnail_4";
        public static string Game_Sprite_Sprite_Illust_Thumbnail_5 = "Sprite_Illust_Thumbnail_5";
        public static string Game_Sprite_Sprite_Illust_Thumbnail_6 = "Sprite_Illust_Thumbnail_6";
        public static string Game_Sprite_Sprite_UI_IllustGallery_Frame_Main = "Sprite_UI_IllustGallery_Frame_Main";
        public static string Game_Sprite_Sprite_UI_IllustGallery_Frame_Sub = "Sprite_UI_IllustGallery_Frame_Sub";
        /// <summary>
        /// The three equipment thumbnails end in Tin_Arm, Tin_Body and Tin_Head, the same names as
        /// the dialogue-item and gallery-image entries. No number appears, so they cannot be
        /// reached from the zero-based Equip_Tinwoodman_ indices by formatting alone.
        /// </summary>
        public static string Game_Sprite_Sprite_UI_StatusUI_Equip_ThumbnailImage_Tin_Arm = "Sprite_UI_StatusUI_Equip_ThumbnailImage_Tin_Arm";
        public static string Game_Sprite_Sprite_UI_StatusUI_Equip_ThumbnailImage_Tin_Body = "Sprite_UI_StatusUI_Equip_ThumbnailImage_Tin_Body";
        public static string Game_Sprite_Sprite_UI_StatusUI_Equip_ThumbnailImage_Tin_Head = "Sprite_UI_StatusUI_Equip_ThumbnailImage_Tin_Head";
        public static string Game_Sprite_Sprite_Obj_BuildingTool_1 = "Sprite_Obj_BuildingTool_1";
        public static string Game_Sprite_Sprite_Obj_BuildingTool_2 = "Sprite_Obj_BuildingTool_2";
        public static string Game_Sprite_Sprite_Obj_BuildingTool_3 = "Sprite_Obj_BuildingTool_3";
        public static string Game_Sprite_Sprite_Obj_BuildingTool_4 = "Sprite_Obj_BuildingTool_4";
        /// <summary>
        /// The YBBanner group has the three named logos, which match the app-name keys, plus one
        /// "Sprite_YBBanner_Text". A prefix filter on "Sprite_YBBanner_Logo_" returns only the
        /// three logos.
        /// </summary>
        public static string Game_Sprite_Sprite_YBBanner_Logo_Dorvivex = "Sprite_YBBanner_Logo_Dorvivex";
        public static string Game_Sprite_Sprite_YBBanner_Logo_Obbetro = "Sprite_YBBanner_Logo_Obbetro";
        public static string Game_Sprite_Sprite_YBBanner_Logo_Dallalia = "Sprite_YBBanner_Logo_Dallalia";
        public static string Game_Sprite_Sprite_YBBanner_Text = "Sprite_YBBanner_Text";
        /// <summary>
        /// TimeInfo holds twelve values in two stems. Buff_ and Ad_ both appear for
        /// MoveSpeedNormal, MoveSpeedFootprint, StoneNavigator, GalleryEventNavigator and
        /// EventStart, so swapping "Buff_" for "Ad_" gives a declared value for each of those five.
        /// The two Ad_Bookmark_ entries, Rollback and Checkpoint, have no Buff_ counterpart.
        /// </summary>
        public static string Game_TimeInfo_Buff_MoveSpeedNormal = "Buff_MoveSpeedNormal";
        public static string Game_TimeInfo_Buff_MoveSpeedFootprint = "Buff_MoveSpeedFootprint";
        public static string Game_TimeInfo_Buff_StoneNavigator = "Buff_StoneNavigator";
        public static string Game_TimeInfo_Buff_GalleryEventNavigator = "Buff_GalleryEventNavigator";
        public static string Game_TimeInfo_Ad_MoveSpeedNormal = "Ad_MoveSpeedNormal";
        public static string Game_TimeInfo_Ad_MoveSpeedFootprint = "Ad_MoveSpeedFootprint";
        public static string Game_TimeInfo_Ad_StoneNavigator = "Ad_StoneNavigator";
        public static string Game_TimeInfo_Ad_GalleryEventNavigator = "Ad_GalleryEventNavigator";
        public static string Game_TimeInfo_Buff_EventStart = "Buff_EventStart";
        public static string Game_TimeInfo_Ad_EventStart = "Ad_EventStart";
        public static string Game_TimeInfo_Ad_Bookmark_Rollback = "Ad_Bookmark_Rollback";
        public static string Game_TimeInfo_Ad_Bookmark_Checkpoint = "Ad_Bookmark_Checkpoint";
        /// <summary>
        /// TextureSwitchData holds three hundred entries, and declaration order does not follow the
        /// numbers. The plain numeric keys cover 0 to 210 with no gaps, each exactly once. The rest
        /// are seventy-nine Dorothy_0 to _78 keys and ten f-prefixed keys. A loop from 0 to 210
        /// formatting "TextureSwitchData_" + i therefore hits two hundred eleven declared values
        /// and none of the others.
        /// </summary>
        public static string Game_TextureSwitchData_TextureSwitchData_0 = "TextureSwitchData_0";
        public static string Game_TextureSwitchData_TextureSwitchData_1 = "TextureSwitchData_1";
        public static string Game_TextureSwitchData_TextureSwitchData_2 = "TextureSwitchData_2";
        public static string Game_TextureSwitchData_TextureSwitchData_3 = "TextureSwitchData_3";
        public static string Game_TextureSwitchData_TextureSwitchData_4 = "TextureSwitchData_4";
        public static string Game_TextureSwitchData_TextureSwitchData_5 = "TextureSwitchData_5";
        public static string Game_TextureSwitchData_TextureSwitchData_6 = "TextureSwitchData_6";
        public static string Game_TextureSwitchData_TextureSwitchData_7 = "TextureSwitchData_7";
        public static string Game_TextureSwitchData_TextureSwitchData_8 = "TextureSwitchData_8";
        public static string Game_TextureSwitchData_TextureSwitchData_9 = "TextureSwitchData_9";
        public static string Game_TextureSwitchData_TextureSwitchData_10 = "TextureSwitchData_10";
        public static string Game_TextureSwitchData_TextureSwitchData_11 = "TextureSwitchData_11";
        public static string Game_TextureSwitchData_TextureSwitchData_12 = "TextureSwitchData_12";
        public static string Game_TextureSwitchData_TextureSwitchData_13 = "TextureSwitchData_13";
        public static string Game_TextureSwitchData_TextureSwitchData_14 = "TextureSwitchData_14";
        public static string Game_TextureSwitchData_TextureSwitchData_15 = "TextureSwitchData_15";
        public static string Game_TextureSwitchData_TextureSwitchData_16 = "TextureSwitchData_16";
        public static string Game_TextureSwitchData_TextureSwitchData_17 = "TextureSwitchData_17";
        public static string Game_TextureSwitchData_TextureSwitchData_18 = "TextureSwitchData_18";
        public static string Game_TextureSwitchData_TextureSwitchData_19 = "TextureSwitchData_19";
        public static string Game_TextureSwitchData_TextureSwitchData_20 = "TextureSwitchData_20";
        public static string Game_TextureSwitchData_TextureSwitchData_21 = "TextureSwitchData_21";
        public static string Game_TextureSwitchData_TextureSwitchData_22 = "TextureSwitchData_22";
        public static string Game_TextureSwitchData_TextureSwitchData_23 = "TextureSwitchData_23";
        public static string Game_TextureSwitchData_TextureSwitchData_24 = "TextureSwitchData_24";
        public static string Game_TextureSwitchData_TextureSwitchData_25 = "TextureSwitchData_25";
        public static string Game_TextureSwitchData_TextureSwitchData_26 = "TextureSwitchData_26";
        public static string Game_TextureSwitchData_TextureSwitchData_27 = "TextureSwitchData_27";
        public static string Game_TextureSwitchData_TextureSwitchData_28 = "TextureSwitchData_28";
        public static string Game_TextureSwitchData_TextureSwitchData_29 = "TextureSwitchData_29";
        public static string Game_TextureSwitchData_TextureSwitchData_30 = "TextureSwitchData_30";
        public static string Game_TextureSwitchData_TextureSwitchData_31 = "TextureSwitchData_31";
        public static string Game_TextureSwitchData_TextureSwitchData_32 = "TextureSwitchData_32";
        public static string Game_TextureSwitchData_TextureSwitchData_33 = "TextureSwitchData_33";
        public static string Game_TextureSwitchData_TextureSwitchData_34 = "TextureSwitchData_34";
        public static string Game_TextureSwitchData_TextureSwitchData_35 = "TextureSwitchData_35";
        public static string Game_TextureSwitchData_TextureSwitchData_36 = "TextureSwitchData_36";
        public static string Game_TextureSwitchData_TextureSwitchData_37 = "TextureSwitchData_37";
        public static string Game_TextureSwitchData_TextureSwitchData_38 = "TextureSwitchData_38";
        public static string Game_TextureSwitchData_TextureSwitchData_39 = "TextureSwitchData_39";
        public static string Game_TextureSwitchData_TextureSwitchData_40 = "TextureSwitchData_40";
        public static string Game_TextureSwitchData_TextureSwitchData_41 = "TextureSwitchData_41";
        public static string Game_TextureSwitchData_TextureSwitchData_42 = "TextureSwitchData_42";
        public static string Game_TextureSwitchData_TextureSwitchData_43 = "TextureSwitchData_43";
        public static string Game_TextureSwitchData_TextureSwitchData_44 = "TextureSwitchData_44";
        public static string Game_TextureSwitchData_TextureSwitchData_45 = "TextureSwitchData_45";
        public static string Game_TextureSwitchData_TextureSwitchData_46 = "TextureSwitchData_46";
        public static string Game_TextureSwitchData_TextureSwitchData_47 = "TextureSwitchData_47";
        public static string Game_TextureSwitchData_TextureSwitchData_48 = "TextureSwitchData_48";
        public static string Game_TextureSwitchData_TextureSwitchData_49 = "TextureSwitchData_49";
        public static string Game_TextureSwitchData_TextureSwitchData_50 = "TextureSwitchData_50";
        public static string Game_TextureSwitchData_TextureSwitchData_51 = "TextureSwitchData_51";
        public static string Game_TextureSwitchData_TextureSwitchData_52 = "TextureSwitchData_52";
        public static string Game_TextureSwitchData_TextureSwitchData_53 = "TextureSwitchData_53";
        public static string Game_TextureSwitchData_TextureSwitchData_54 = "TextureSwitchData_54";
        public static string Game_TextureSwitchData_TextureSwitchData_55 = "TextureSwitchData_55";
        public static string Game_TextureSwitchData_TextureSwitchData_56 = "TextureSwitchData_56";
        public static string Game_TextureSwitchData_TextureSwitchData_57 = "TextureSwitchData_57";
        public static string Game_TextureSwitchData_TextureSwitchData_58 = "TextureSwitchData_58";
        public static string Game_TextureSwitchData_TextureSwitchData_59 = "TextureSwitchData_59";
        public static string Game_TextureSwitchData_TextureSwitchData_60 = "TextureSwitchData_60";
        /// <summary>
        /// With one-, two- and three-digit suffixes in one group, ordinal string order is not
        /// numeric order. "TextureSwitchData_100" sorts before "TextureSwitchData_11", and
        /// "TextureSwitchData_2" sorts after "TextureSwitchData_199". Any listing sorted by value
        /// needs to parse the number to keep 0, 1, 2 order.
        /// </summary>
        public static string Game_TextureSwitchData_TextureSwitchData_61 = "TextureSwitchData_61";
        public static string Game_TextureSwitchData_TextureSwitchData_62 = "TextureSwitchData_62";
        public static string Game_TextureSwitchData_TextureSwitchData_63 = "TextureSwitchData_63";
        public static string Game_TextureSwitchData_TextureSwitchData_64 = "TextureSwitchData_64";
        public static string Game_TextureSwitchData_TextureSwitchData_65 = "TextureSwitchData_65";
        public static string Game_TextureSwitchData_TextureSwitchData_66 = "TextureSwitchData_66";
        public static string Game_TextureSwitchData_TextureSwitchData_67 = "TextureSwitchData_67";
        public static string Game_TextureSwitchData_TextureSwitchData_68 = "TextureSwitchData_68";
        public static string Game_TextureSwitchData_TextureSwitchData_69 = "TextureSwitchData_69";
        public static string Game_TextureSwitchData_TextureSwitchData_70 = "TextureSwitchData_70";
        public static string Game_TextureSwitchData_TextureSwitchData_71 = "TextureSwitchData_71";
        public static string Game_TextureSwitchData_TextureSwitchData_72 = "TextureSwitchData_72";
        public static string Game_TextureSwitchData_TextureSwitchData_73 = "TextureSwitchData_73";
        public static string Game_TextureSwitchData_TextureSwitchData_74 = "TextureSwitchData_74";
        public static string Game_TextureSwitchData_TextureSwitchData_75 = "TextureSwitchData_75";
        public static string Game_TextureSwitchData_TextureSwitchData_76 = "TextureSwitchData_76";
        public static string Game_TextureSwitchData_TextureSwitchData_77 = "TextureSwitchData_77";
        public static string Game_TextureSwitchData_TextureSwitchData_78 = "TextureSwitchData_78";
        public static string Game_TextureSwitchData_TextureSwitchData_79 = "TextureSwitchData_79";
        public static string Game_TextureSwitchData_TextureSwitchData_80 = "TextureSwitchData_80";
        public static string Game_TextureSwitchData_TextureSwitchData_81 = "TextureSwitchData_81";
        public static string Game_TextureSwitchData_TextureSwitchData_82 = "TextureSwitchData_82";
        public static string Game_TextureSwitchData_TextureSwitchData_83 = "TextureSwitchData_83";
        public static string Game_TextureSwitchData_TextureSwitchData_84 = "TextureSwitchData_84";
        public static string Game_TextureSwitchData_TextureSwitchData_85 = "TextureSwitchData_85";
        public static string Game_TextureSwitchData_TextureSwitchData_86 = "TextureSwitchData_86";
        public static string Game_TextureSwitchData_TextureSwitchData_87 = "TextureSwitchData_87";
        public static string Game_TextureSwitchData_TextureSwitchData_88 = "TextureSwitchData_88";
        public static string Game_TextureSwitchData_TextureSwitchData_89 = "TextureSwitchData_89";
        public static string Game_TextureSwitchData_TextureSwitchData_90 = "TextureSwitchData_90";
        public static string Game_TextureSwitchData_TextureSwitchData_91 = "TextureSwitchData_91";
        public static string Game_TextureSwitchData_TextureSwitchData_92 = "TextureSwitchData_92";
        public static string Game_TextureSwitchData_TextureSwitchData_93 = "TextureSwitchData_93";
        public static string Game_TextureSwitchData_TextureSwitchData_94 = "TextureSwitchData_94";
        public static string Game_TextureSwitchData_TextureSwitchData_95 = "TextureSwitchData_95";
        public static string Game_TextureSwitchData_TextureSwitchData_96 = "TextureSwitchData_96";
        public static string Game_TextureSwitchData_TextureSwitchData_97 = "TextureSwitchData_97";
        public static string Game_TextureSwitchData_TextureSwitchData_98 = "TextureSwitchData_98";
        public static string Game_TextureSwitchData_TextureSwitchData_99 = "TextureSwitchData_99";
        public static string Game_TextureSwitchData_TextureSwitchData_100 = "TextureSwitchData_100";
        public static string Game_TextureSwitchData_TextureSwitchData_101 = "TextureSwitchData_101";
        public static string Game_TextureSwitchData_TextureSwitchData_102 = "TextureSwitchData_102";
        public static string Game_TextureSwitchData_TextureSwitchData_103 = "TextureSwitchData_103";
        public static string Game_TextureSwitchData_TextureSwitchData_104 = "TextureSwitchData_104";
        public static string Game_TextureSwitchData_TextureSwitchData_105 = "TextureSwitchData_105";
        public static string Game_TextureSwitchData_TextureSwitchData_106 = "TextureSwitchData_106";
        public static string Game_TextureSwitchData_TextureSwitchData_107 = "TextureSwitchData_107";
        public static string Game_TextureSwitchData_TextureSwitchData_108 = "TextureSwitchData_108";
        public static string Game_TextureSwitchData_TextureSwitchData_109 = "TextureSwitchData_109";
        public static string Game_TextureSwitchData_TextureSwitchData_110 = "TextureSwitchData_110";
        public static string Game_TextureSwitchData_TextureSwitchData_111 = "TextureSwitchData_111";
        public static string Game_TextureSwitchData_TextureSwitchData_112 = "TextureSwitchData_112";
        public static string Game_TextureSwitchData_TextureSwitchData_113 = "TextureSwitchData_113";
        public static string Game_TextureSwitchData_TextureSwitchData_114 = "TextureSwitchData_114";
        public static string Game_TextureSwitchData_TextureSwitchData_115 = "TextureSwitchData_115";
        public static string Game_TextureSwitchData_TextureSwitchData_116 = "TextureSwitchData_116";
        public static string Game_TextureSwitchData_TextureSwitchData_117 = "TextureSwitchData_117";
        public static string Game_TextureSwitchData_TextureSwitchData_118 = "TextureSwitchData_118";
        public static string Game_TextureSwitchData_TextureSwitchData_119 = "TextureSwitchData_119";
        public static string Game_TextureSwitchData_TextureSwitchData_120 = "TextureSwitchData_120";
        public static string Game_TextureSwitchData_TextureSwitchData_121 = "TextureSwitchData_121";
        public static string Game_TextureSwitchData_TextureSwitchData_122 = "TextureSwitchData_122";
        public static string Game_TextureSwitchData_TextureSwitchData_123 = "TextureSwitchData_123";
        public static string Game_TextureSwitchData_TextureSwitchData_124 = "TextureSwitchData_124";
        public static string Game_TextureSwitchData_TextureSwitchData_125 = "TextureSwitchData_125";
        public static string Game_TextureSwitchData_TextureSwitchData_126 = "TextureSwitchData_126";
        public static string Game_TextureSwitchData_TextureSwitchData_127 = "TextureSwitchData_127";
        public static string Game_TextureSwitchData_TextureSwitchData_128 = "TextureSwitchData_128";
        public static string Game_TextureSwitchData_TextureSwitchData_129 = "TextureSwitchData_129";
        public static string Game_TextureSwitchData_TextureSwitchData_130 = "TextureSwitchData_130";
        public static string Game_TextureSwitchData_TextureSwitchData_131 = "TextureSwitchData_131";
        public static string Game_TextureSwitchData_TextureSwitchData_132 = "TextureSwitchData_132";
        public static string Game_TextureSwitchData_TextureSwitchData_133 = "TextureSwitchData_133";
        public static string Game_TextureSwitchData_TextureSwitchData_134 = "TextureSwitchData_134";
        public static string Game_TextureSwitchData_TextureSwitchData_135 = "TextureSwitchData_135";
        public static string Game_TextureSwitchData_TextureSwitchData_136 = "TextureSwitchData_136";
        public static string Game_TextureSwitchData_TextureSwitchData_137 = "TextureSwitchData_137";
        public static string Game_TextureSwitchData_TextureSwitchData_138 = "TextureSwitchData_138";
        public static string Game_TextureSwitchData_TextureSwitchData_139 = "TextureSwitchData_139";
        public static string Game_TextureSwitchData_TextureSwitchData_140 = "TextureSwitchData_140";
        public static string Game_TextureSwitchData_TextureSwitchData_141 = "TextureSwitchData_141";
        public static string Game_TextureSwitchData_TextureSwitchData_142 = "TextureSwitchData_142";
        /// <summary>
        /// The contiguous run from 0 ends at 143. Indices 144 to 166 are declared in two
        /// interleaved batches, here and after the Dorothy block, and together they cover every
        /// number in that span once. Looking up any one of them works regardless of where it is
        /// declared.
        /// </summary>
        public static string Game_TextureSwitchData_TextureSwitchData_143 = "TextureSwitchData_143";
        /// <summary>
        /// This batch holds 146, 147, 150, 151, 154, 155, 158, 159, 160, 163, 164, 165 and 166. The
        /// missing numbers in between, 144, 145, 148, 149, 152, 153, 156, 157, 161 and 162, are
        /// declared after the Dorothy_ run.
        /// </summary>
        public static string Game_TextureSwitchData_TextureSwitchData_146 = "TextureSwitchData_146";
        public static string Game_TextureSwitchData_TextureSwitchData_147 = "TextureSwitchData_147";
        public static string Game_TextureSwitchData_TextureSwitchData_150 = "TextureSwitchData_150";
        public static string Game_TextureSwitchData_TextureSwitchData_151 = "TextureSwitchData_151";
        public static string Game_TextureSwitchData_TextureSwitchData_154 = "TextureSwitchData_154";
        public static string Game_TextureSwitchData_TextureSwitchData_155 = "TextureSwitchData_155";
        public static string Game_TextureSwitchData_TextureSwitchData_158 = "TextureSwitchData_158";
        public static string Game_TextureSwitchData_TextureSwitchData_159 = "TextureSwitchData_159";
        public static string Game_TextureSwitchData_TextureSwitchData_160 = "TextureSwitchData_160";
        public static string Game_TextureSwitchData_TextureSwitchData_163 = "TextureSwitchData_163";
        public static string Game_TextureSwitchData_TextureSwitchData_164 = "TextureSwitchData_164";
        public static string Game_TextureSwitchData_TextureSwitchData_165 = "TextureSwitchData_165";
        public static string Game_TextureSwitchData_TextureSwitchData_166 = "TextureSwitchData_166";
        /// <summary>
        /// The Dorothy_ keys run from 0 to 78 without gaps, seventy-nine entries. They share the
        /// stem "TextureSwitchData_" with the numeric keys, so a test like
        /// StartsWith("TextureSwitchData_1") also matches "TextureSwitchData_100" and the rest of
        /// the 1-prefixed numbers, but none of these. A filter meant for this run has to test for
        /// "TextureSwitchData_Dorothy_".
        /// </summary>
        public static string Game_TextureSwitchData_TextureSwitchData_Dorothy_0 = "TextureSwitchData_Dorothy_0";
        public static string Game_TextureSwitchData_TextureSwitchData_Dorothy_1 = "TextureSwitchData_Dorothy_1";
        public static string Game_TextureSwitchData_TextureSwitchData_Dorothy_2 = "TextureSwitchData_Dorothy_2";
        public static string Game_TextureSwitchData_TextureSwitchData_Dorothy_3 = "TextureSwitchData_Dorothy_3";
        public static string Game_TextureSwitchData_TextureSwitchData_Dorothy_4 = "TextureSwitchData_Dorothy_4";
        public static string Game_TextureSwitchData_TextureSwitchData_Dorothy_5 = "TextureSwitchData_Dorothy_5";
        public static string Game_TextureSwitchData_TextureSwitchData_Dorothy_6 = "TextureSwitchData_Dorothy_6";
        public static string Game_TextureSwitchData_TextureSwitchData_Dorothy_7 = "TextureSwitchData_Dorothy_7";
        public static string Game_TextureSwitchData_TextureSwitchData_Dorothy_8 = "TextureSwitchData_Dorothy_8";
        public static string Game_TextureSwitchData_TextureSwitchData_Dorothy_9 = "TextureSwitchData_Dorothy_9";
        public static string Game_TextureSwitchData_TextureSwitchData_Dorothy_10 = "TextureSwitchData_Dorothy_10";
        public static string Game_TextureSwitchData_TextureSwitchData_Dorothy_11 = "TextureSwitchData_Dorothy_11";
        public static string Game_TextureSwitchData_TextureSwitchData_Dorothy_12 = "TextureSwitchData_Dorothy_12";
        public static string Game_TextureSwitchData_TextureSwitchData_Dorothy_13 = "TextureSwitchData_Dorothy_13";
        public static string Game_TextureSwitchData_TextureSwitchData_Dorothy_14 = "TextureSwitchData_Dorothy_14";
        public static string Game_TextureSwitchData_TextureSwitchData_Dorothy_15 = "TextureSwitchData_Dorothy_15";
        public static string Game_TextureSwitchData_TextureSwitchData_Dorothy_16 = "TextureSwitchData_Dorothy_16";
        public static string Game_TextureSwitchData_TextureSwitchData_Dorothy_17 = "TextureSwitchData_Dorothy_17";
        public static string Game_TextureSwitchData_TextureSwitchData_Dorothy_18 = "TextureSwitchData_Dorothy_18";
        public static string Game_TextureSwitchData_TextureSwitchData_Dorothy_19 = "TextureSwitchData_Dorothy_19";
        public static string Game_TextureSwitchData_TextureSwitchData_Dorothy_20 = "TextureSwitchData_Dorothy_20";
        public static string Game_TextureSwitchData_TextureSwitchData_Dorothy_21 = "TextureSwitchData_Dorothy_21";
        public static string Game_TextureSwitchData_TextureSwitchData_Dorothy_22 = "TextureSwitchData_Dorothy_22";
        public static string Game_TextureSwitchData_TextureSwitchData_Dorothy_23 = "TextureSwitchData_Dorothy_23";
        public static string Game_TextureSwitchData_TextureSwitchData_Dorothy_24 = "TextureSwitchData_Dorothy_24";
        public static string Game_TextureSwitchData_TextureSwitchData_Dorothy_25 = "TextureSwitchData_Dorothy_25";
        public static string Game_TextureSwitchData_TextureSwitchData_Dorothy_26 = "TextureSwitchData_Dorothy_26";
        public static string Game_TextureSwitchData_TextureSwitchData_Dorothy_27 = "TextureSwitchData_Dorothy_27";
        public static string Game_TextureSwitchData_TextureSwitchData_Dorothy_28 = "TextureSwitchData_Dorothy_28";
        public static string Game_TextureSwitchData_TextureSwitchData_Dorothy_29 = "TextureSwitchData_Dorothy_29";
        public static string Game_TextureSwitchData_TextureSwitchData_Dorothy_30 = "TextureSwitchData_Dorothy_30";
        public static string Game_TextureSwitchData_TextureSwitchData_Dorothy_31 = "TextureSwitchData_Dorothy_31";
        public static string Game_TextureSwitchData_TextureSwitchData_Dorothy_32 = "TextureSwitchData_Dorothy_32";
        public static string Game_TextureSwitchData_TextureSwitchData_Dorothy_33 = "TextureSwitchData_Dorothy_33";
        public static string Game_TextureSwitchData_TextureSwitchData_Dorothy_34 = "TextureSwitchData_Dorothy_34";
        public static string Game_TextureSwitchData_TextureSwitchData_Dorothy_35 = "TextureSwitchData_Dorothy_35";
        public static string Game_TextureSwitchData_TextureSwitchData_Dorothy_36 = "TextureSwitchData_Dorothy_36";
        public static string Game_TextureSwitchData_TextureSwitchData_Dorothy_37 = "TextureSwitchData_Dorothy_37";
        public static string Game_TextureSwitchData_TextureSwitchData_Dorothy_38 = "TextureSwitchData_Dorothy_38";
        public static string Game_TextureSwitchData_TextureSwitchData_Dorothy_39 = "TextureSwitchData_Dorothy_39";
        public static string Game_TextureSwitchData_TextureSwitchData_Dorothy_40 = "TextureSwitchData_Dorothy_40";
        public static string Game_TextureSwitchData_TextureSwitchData_Dorothy_41 = "TextureSwitchData_Dorothy_41";
        public static string Game_TextureSwitchData_TextureSwitchData_Dorothy_42 = "TextureSwitchData_Dorothy_42";
        public static string Game_TextureSwitchData_TextureSwitchData_Dorothy_43 = "TextureSwitchData_Dorothy_43";
        public static string Game_TextureSwitchData_TextureSwitchData_Dorothy_44 = "TextureSwitchData_Dorothy_44";
        public static string Game_TextureSwitchData_TextureSwitchData_Dorothy_45 = "TextureSwitchData_Dorothy_45";
        public static string Game_TextureSwitchData_TextureSwitchData_Dorothy_46 = "TextureSwitchData_Dorothy_46";
        public static string Game_TextureSwitchData_TextureSwitchData_Dorothy_47 = "TextureSwitchData_Dorothy_47";
        public static string Game_TextureSwitchData_TextureSwitchData_Dorothy_48 = "TextureSwitchData_Dorothy_48";
        public static string Game_TextureSwitchData_TextureSwitchData_Dorothy_49 = "TextureSwitchData_Dorothy_49";
        public static string Game_TextureSwitchData_TextureSwitchData_Dorothy_50 = "TextureSwitchData_Dorothy_50";
        public static string Game_TextureSwitchData_TextureSwitchData_Dorothy_51 = "TextureSwitchData_Dorothy_51";
        public static string Game_TextureSwitchData_TextureSwitchData_Dorothy_52 = "TextureSwitchData_Dorothy_52";
        public static string Game_TextureSwitchData_TextureSwitchData_Dorothy_53 = "TextureSwitchData_Dorothy_53";
        public static string Game_TextureSwitchData_TextureSwitchData_Dorothy_54 = "TextureSwitchData_Dorothy_54";
        public static string Game_TextureSwitchData_TextureSwitchData_Dorothy_55 = "TextureSwitchData_Dorothy_55";
        public static string Game_TextureSwitchData_TextureSwitchData_Dorothy_56 = "TextureSwitchData_Dorothy_56";
        public static string Game_TextureSwitchData_TextureSwitchData_Dorothy_57 = "TextureSwitchData_Dorothy_57";
        public static string Game_TextureSwitchData_TextureSwitchData_Dorothy_58 = "TextureSwitchData_Dorothy_58";
        public static string Game_TextureSwitchData_TextureSwitchData_Dorothy_59 = "TextureSwitchData_Dorothy_59";
        public static string Game_TextureSwitchData_TextureSwitchData_Dorothy_60 = "TextureSwitchData_Dorothy_60";
        public static string Game_TextureSwitchData_TextureSwitchData_Dorothy_61 = "TextureSwitchData_Dorothy_61";
        public static string Game_TextureSwitchData_TextureSwitchData_Dorothy_62 = "TextureSwitchData_Dorothy_62";
        public static string Game_TextureSwitchData_TextureSwitchData_Dorothy_63 = "TextureSwitchData_Dorothy_63";
        public static string Game_TextureSwitchData_TextureSwitchData_Dorothy_64 = "TextureSwitchData_Dorothy_64";
        public static string Game_TextureSwitchData_TextureSwitchData_Dorothy_65 = "TextureSwitchData_Dorothy_65";
        public static string Game_TextureSwitchData_TextureSwitchData_Dorothy_66 = "TextureSwitchData_Dorothy_66";
        public static string Game_TextureSwitchData_TextureSwitchData_Dorothy_67 = "TextureSwitchData_Dorothy_67";
        public static string Game_TextureSwitchData_TextureSwitchData_Dorothy_68 = "TextureSwitchData_Dorothy_68";
        public static string Game_TextureSwitchData_TextureSwitchData_Dorothy_69 = "TextureSwitchData_Dorothy_69";
        public static string Game_TextureSwitchData_TextureSwitchData_Dorothy_70 = "TextureSwitchData_Dorothy_70";
        public static string Game_TextureSwitchData_TextureSwitchData_Dorothy_71 = "TextureSwitchData_Dorothy_71";
        public static string Game_TextureSwitchData_TextureSwitchData_Dorothy_72 = "TextureSwitchData_Dorothy_72";
        public static string Game_TextureSwitchData_TextureSwitchData_Dorothy_73 = "TextureSwitchData_Dorothy_73";
        public static string Game_TextureSwitchData_TextureSwitchData_Dorothy_74 = "TextureSwitchData_Dorothy_74";
        public static string Game_TextureSwitchData_TextureSwitchData_Dorothy_75 = "TextureSwitchData_Dorothy_75";
        public static string Game_TextureSwitchData_TextureSwitchData_Dorothy_76 = "TextureSwitchData_Dorothy_76";
        public static string Game_TextureSwitchData_TextureSwitchData_Dorothy_77 = "TextureSwitchData_Dorothy_77";
        /// <summary>
        /// This is the last Dorothy_ entry. Formatting "TextureSwitchData_Dorothy_" + i for i from
        /// 0 to 78 reproduces each of the run's values, and i = 79 gives a string no field holds.
        /// </summary>
        public static string Game_TextureSwitchData_TextureSwitchData_Dorothy_78 = "TextureSwitchData_Dorothy_78";
        /// <summary>
        /// These ten values, 144, 145, 148, 149, 152, 153, 156, 157, 161 and 162, fill the places
        /// left open in the earlier 143-to-166 batch. After both batches, every number from 144 to
        /// 166 has exactly one field.
        /// </summary>
        public static string Game_TextureSwitchData_TextureSwitchData_144 = "TextureSwitchData_144";
        public static string Game_TextureSwitchData_TextureSwitchData_145 = "TextureSwitchData_145";
        public static string Game_TextureSwitchData_TextureSwitchData_148 = "TextureSwitchData_148";
        public static string Game_TextureSwitchData_TextureSwitchData_149 = "TextureSwitchData_149";
        public static string Game_TextureSwitchData_TextureSwitchData_152 = "TextureSwitchData_152";
        public static string Game_TextureSwitchData_TextureSwitchData_153 = "TextureSwitchData_153";
        public static string Game_TextureSwitchData_TextureSwitchData_156 = "TextureSwitchData_156";
        public static string Game_TextureSwitchData_TextureSwitchData_157 = "TextureSwitchData_157";
        public static string Game_TextureSwitchData_TextureSwitchData_161 = "TextureSwitchData_161";
        public static string Game_TextureSwitchData_TextureSwitchData_162 = "TextureSwitchData_162";
        /// <summary>
        /// The numbers 167 to 201 follow contiguously, thirty-five entries, without interleaving.
        /// </summary>
        public static string Game_TextureSwitchData_TextureSwitchData_167 = "TextureSwitchData_167";
        public static string Game_TextureSwitchData_TextureSwitchData_168 = "TextureSwitchData_168";
        public static string Game_TextureSwitchData_TextureSwitchData_169 = "TextureSwitchData_169";
        public static string Game_TextureSwitchData_TextureSwitchData_170 = "TextureSwitchData_170";
        public static string Game_TextureSwitchData_TextureSwitchData_171 = "TextureSwitchData_171";
        public static string Game_TextureSwitchData_TextureSwitchData_172 = "TextureSwitchData_172";
        public static string Game_TextureSwitchData_TextureSwitchData_173 = "TextureSwitchData_173";
        public static string Game_TextureSwitchData_TextureSwitchData_174 = "TextureSwitchData_174";
        public static string Game_TextureSwitchData_TextureSwitchData_175 = "TextureSwitchData_175";
        public static string Game_TextureSwitchData_TextureSwitchData_176 = "TextureSwitchData_176";
        public static string Game_TextureSwitchData_TextureSwitchData_177 = "TextureSwitchData_177";
        public static string Game_TextureSwitchData_TextureSwitchData_178 = "TextureSwitchData_178";
        public static string Game_TextureSwitchData_TextureSwitchData_179 = "TextureSwitchData_179";
        public static string Game_TextureSwitchData_TextureSwitchData_180 = "TextureSwitchData_180";
        public static string Game_TextureSwitchData_TextureSwitchData_181 = "TextureSwitchData_181";
        public static string Game_TextureSwitchData_TextureSwitchData_182 = "TextureSwitchData_182";
        public static string Game_TextureSwitchData_TextureSwitchData_183 = "TextureSwitchData_183";
        public static string Game_TextureSwitchData_TextureSwitchData_184 = "TextureSwitchData_184";
        public static string Game_TextureSwitchData_TextureSwitchData_185 = "TextureSwitchData_185";
        public static string Game_TextureSwitchData_TextureSwitchData_186 = "TextureSwitchData_186";
        public static string Game_TextureSwitchData_TextureSwitchData_187 = "TextureSwitchData_187";
        public static string Game_TextureSwitchData_TextureSwitchData_188 = "TextureSwitchData_188";
        public static string Game_TextureSwitchData_TextureSwitchData_189 = "TextureSwitchData_189";
        public static string Game_TextureSwitchData_TextureSwitchData_190 = "TextureSwitchData_190";
        public static string Game_TextureSwitchData_TextureSwitchData_191 = "TextureSwitchData_191";
        public static string Game_TextureSwitchData_TextureSwitchData_192 = "TextureSwitchData_192";
        public static string Game_TextureSwitchData_TextureSwitchData_193 = "TextureSwitchData_193";
        public static string Game_TextureSwitchData_TextureSwitchData_194 = "TextureSwitchData_194";
        public static string Game_TextureSwitchData_TextureSwitchData_195 = "TextureSwitchData_195";
        public static string Game_TextureSwitchData_TextureSwitchData_196 = "TextureSwitchData_196";
        public static string Game_TextureSwitchData_TextureSwitchData_197 = "TextureSwitchData_197";
        public static string Game_TextureSwitchData_TextureSwitchData_198 = "TextureSwitchData_198";
        public static string Game_TextureSwitchData_TextureSwitchData_199 = "TextureSwitchData_199";
        public static string Game_TextureSwitchData_TextureSwitchData_200 = "TextureSwitchData_200";
        public static string Game_TextureSwitchData_TextureSwitchData_201 = "TextureSwitchData_201";
        /// <summary>
        /// "TextureSwitchData_f203" to "_f207" are separate strings from the plain
        /// "TextureSwitchData_203" to "_207" declared just below; the extra "f" makes them unequal.
        /// Each plain number from 197 to 207 except 202 has an f-prefixed twin in this category,
        /// and no "TextureSwitchData_f202" is declared.
        /// </summary>
        public static string Game_TextureSwitchData_TextureSwitchData_f203 = "TextureSwitchData_f203";
        public static string Game_TextureSwitchData_TextureSwitchData_f204 = "TextureSwitchData_f204";
        public static string Game_TextureSwitchData_TextureSwitchData_f205 = "TextureSwitchData_f205";
        public static string Game_TextureSwitchData_TextureSwitchData_f206 = "TextureSwitchData_f206";
        public static string Game_TextureSwitchData_TextureSwitchData_f207 = "TextureSwitchData_f207";
        /// <summary>
        /// The plain numbers 202 to 207 come after their f-prefixed counterparts. Field order has
        /// no effect on values, so each is found by its exact string.
        /// </summary>
        public static string Game_TextureSwitchData_TextureSwitchData_202 = "TextureSwitchData_202";
        public static string Game_TextureSwitchData_TextureSwitchData_203 = "TextureSwitchData_203";
        public static string Game_TextureSwitchData_TextureSwitchData_204 = "TextureSwitchData_204";
        public static string Game_TextureSwitchData_TextureSwitchData_205 = "TextureSwitchData_205";
        public static string Game_TextureSwitchData_TextureSwitchData_206 = "TextureSwitchData_206";
        public static string Game_TextureSwitchData_TextureSwitchData_207 = "TextureSwitchData_207";
        /// <summary>
        /// "TextureSwitchData_f197" to "_f201" pair with the plain 197 to 201 declared earlier.
        /// Together with f203 to f207 above, ten f-prefixed values exist in this category.
        /// </summary>
        public static string Game_TextureSwitchData_TextureSwitchData_f197 = "TextureSwitchData_f197";
        public static string Game_TextureSwitchData_TextureSwitchData_f198 = "TextureSwitchData_f198";
        public static string Game_TextureSwitchData_TextureSwitchData_f199 = "TextureSwitchData_f199";
        public static string Game_TextureSwitchData_TextureSwitchData_f200 = "TextureSwitchData_f200";
        public static string Game_TextureSwitchData_TextureSwitchData_f201 = "TextureSwitchData_f201";
        /// <summary>
        /// The numbers 208 to 210 close the numeric sequence. The highest plain index declared is
        /// 210, so "TextureSwitchData_211" matches no field.
        /// </summary>
        public static string Game_TextureSwitchData_TextureSwitchData_208 = "TextureSwitchData_208";
        public static string Game_TextureSwitchData_TextureSwitchData_209 = "TextureSwitchData_209";
        public static string Game_TextureSwitchData_TextureSwitchData_210 = "TextureSwitchData_210";
        /// <summary>
        /// TextureSwitchDependency holds Dependency_0 to Dependency_18, nineteen contiguous
        /// entries. The value stem "Dependency_" leaves out "TextureSwitch", so a value alone does
        /// not show which category it came from.
        /// </summary>
        public static string Game_TextureSwitchDependency_Dependency_0 = "Dependency_0";
        public static string Game_TextureSwitchDependency_Dependency_1 = "Dependency_1";
        public static string Game_TextureSwitchDependency_Dependency_2 = "Dependency_2";
        public static string Game_TextureSwitchDependency_Dependency_3 = "Dependency_3";
        public static string Game_TextureSwitchDependency_Dependency_4 = "Dependency_4";
        public static string Game_TextureSwitchDependency_Dependency_5 = "Dependency_5";
        public static string Game_TextureSwitchDependency_Dependency_6 = "Dependency_6";
        public static string Game_TextureSwitchDependency_Dependency_7 = "Dependency_7";
        public static string Game_TextureSwitchDependency_Dependency_8 = "Dependency_8";
        public static string Game_TextureSwitchDependency_Dependency_9 = "Dependency_9";
        public static string Game_TextureSwitchDependency_Dependency_10 = "Dependency_10";
        public static string Game_TextureSwitchDependency_Dependency_11 = "Dependency_11";
        public static string Game_TextureSwitchDependency_Dependency_12 = "Dependency_12";
        public static string Game_TextureSwitchDependency_Dependency_13 = "Dependency_13";
        public static string Game_TextureSwitchDependency_Dependency_14 = "Dependency_14";
        public static string Game_TextureSwitchDependency_Dependency_15 = "Dependency_15";
        public static string Game_TextureSwitchDependency_Dependency_16 = "Dependency_16";
        public static string Game_TextureSwitchDependency_Dependency_17 = "Dependency_17";
        /// <summary>
        /// This is the last dependency key: formatting "Dependency_" + i for i from 0 to 18
        /// reproduces the whole group, and i = 19 gives a string no field holds. The single
        /// Variables entry declared after it follows the same naming rule and stores "Variable".
        /// </summary>
        public static string Game_TextureSwitchDependency_Dependency_18 = "Dependency_18";
        
        //Variables
        public static string Game_Variable_Variable = "Variable";
    }
}
