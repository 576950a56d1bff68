// The start: what the scene file and the prefabs would hold that the wiring can't tell from the fields alone:
// the components of prefabs, the length of arrays, the prefabs that Resources.Load asks for.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Spine.Unity;

public static class SceneParts
{
    static void P(string key, params Type[] types) { SceneWiring.Parts[key] = types; }
    static void L(string key, int length) { SceneWiring.ArrayLength[key] = length; }

    // the fields that hold a prefab (a template for Instantiate), not an object of the scene
    static readonly string[] prefabFields = { "Shop_GameObject.PrefItem", "Shop_GameObject.PrefRuby", "Shop_GameObject.PrefPackage",
        "Shop_GameObject.PrefPeriod", "PopupQuestAndAchieve.PrefQuest", "PopupQuestAndAchieve.PrefAchieve", "PopupMailBox.PrefMail",
        "PopupBattleRecord.PrefRecord", "PopupBattleRecordSimple.PrefRecord", "PopupHonor.PrefHonor", "PopupRanking.PrefRank",
        "PopupMonsterRelicsBook.PrefMonster", "PopupMonsterRelicsBook.PrefRelics", "Town_Ruins_GameObject.PrefRuin",
        "PopupEffectSummon.EffectSummonCreate", "PopupEffectSummon.EffectSummonBase", "PopupEffectTraining.EffectSummonCreate",
        "PopupEffectTraining.EffectSummonBase", "PopupSmithyUpgrade.PrefEffectNum", "Middle_Bottom_MonaterList_GameObject.PrefPlayerList",
        "Middle_Bottom_MonaterList_GameObject.PrefEnemyList", "ServerManager.UI_ErrorPopup" };

    public static void Define()
    {
        SceneWiring.Skip.Add("ServerManager.currentErrorPopup"); // made from the prefab at the first error
        P("ServerManager.UI_ErrorPopup", typeof(UI_ErrorPopup));
        foreach (Type t in new[] { typeof(MonsterIcon), typeof(TierList), typeof(BookMonsterIcon), typeof(BookRelicsIcon), typeof(MountItem),
                 typeof(BattleDetailList), typeof(RecentRecordList), typeof(DanteList), typeof(EnterButton),
                 typeof(BattleMonsterCount), typeof(UpgradeRelicsIcon), typeof(TileCommon), typeof(EquipmentDetailList),
                 typeof(ItemSelectGrids.ItemSelectGridSRIA), typeof(MonsterSelectGrids.MonSelectGridSRIA) })
            SceneWiring.Many.Add(t);

        // array lengths, from the tables and constants the code indexes them with
        L("Monster_GameObject.ListDetailForBuy", 3);        // the 3 monsters for sale (DataManager.LoadMonsterSummon)
        L("Relics_GameObject.ListDetailForBuy", 3);         // the 3 relics for sale (Relics_GameObject.UpdateBuyRelicsList)
        L("Shop_GameObject.TapBg", (int)Shop.TAB.MAX);      // looped against SpriteManager.IconShopTabInactive
        L("Shop_GameObject.TapIcon", (int)Shop.TAB.MAX);
        L("Town_SkillAcadmy_GameObject.SkillTabIcon", 5);   // Skill.MAX_SKILL_COUNT / 5 tabs (IconTownSkillInactive)
        L("Town_SkillAcadmy_GameObject.SkillTabBg", 5);
        L("Town_SkillAcadmy_GameObject.SkillList", 5);      // skill index = tab * 5 + i
        L("Town_Ruins_GameObject.RuinsTabIcon", 2);         // tier 6 and tier 7 relics
        L("Town_Ruins_GameObject.RuinsTabBg", 2);
        L("Town_DevilAltar_GameObject.UseMonIcons", 4);     // UseMonsterList = new MonsterSimple[4]
        L("Town_DevilAltar_GameObject.SlotInsert", 4);
        L("Town_DevilAltar_GameObject.SlotMonster", 4);
        L("Town_DevilAltar_GameObject.ImgActive_100", 1);   // only looped over
        L("Town_DevilAltar_GameObject.ImgActive_70", 1);
        L("PopupMonsterUpgrade.UseMonIcons", 3);            // UseMonsterServerIndex = new int[3]
        L("PopupMonsterUpgrade.SlotInsert", 3);
        L("PopupMonsterUpgrade.SlotMonster", 3);
        L("PopupRoundSet.UseMonIcons", 12);                 // TEMP_ROUND_LIST = new MonsterSimple[12]
        L("PopupRoundSet.SlotInsert", 12);
        L("PopupRoundSet.SlotMonster", 12);
        L("PopupQuestAndAchieve.TapBg", 2);                 // quest, achievement
        L("PopupMonsterRelicsBook.TapBg", 2);               // monster, relics
        L("PopupSelectItem.TapBg", 4);                      // 3 equipment kinds + TapBg[3] for the magic item
        L("PopupSelectItem.TapIcon", 4);
        L("PopupSmithyUpgrade.TapBg", 4);
        L("PopupSmithyUpgrade.ButtonsForLock", 1);          // only looped over
        L("PopupSmithyManufact.ManufactSelBg", 3);          // SpriteManager.IconEquipment
        L("PopupMonsterInfo.skillTitle", 3);                // skills 1..3
        L("PopupMonsterInfo.skillContent", 3);
        L("PopupMonsterInfoBook.skillTitle", 3);
        L("PopupMonsterInfoBook.skillContent", 3);
        foreach (string f in new[] { "iconPlus", "iconLock", "iconItem", "itemsIcon", "itemsValue", "itemsButton" })
            L("PopupMonsterInfo." + f, 5);                  // the 5 equipment slots (SetEquipment)
        L("MonsterDetailList.Item", 5);
        L("MonsterDetailList.ItemObj", 5);
        L("GarageDetailList.Item", 5);
        L("GarageDetailList.ItemObj", 5);
        L("MineDetailList.SlotMonster", 3);                 // MineBase.MonsterIndex
        L("MineDetailList.SlotAdd", 3);
        L("DungeonDetailList.SlotMonster", 3);             // DungeonBase.MonsterIndex
        L("MineDetailList.SpineMonster", 3);
        L("PopupMailReward.RewardObj", 10);                 // the 10 reward kinds it counts
        L("PopupMailReward.RewardIcon", 10);
        L("PopupMailReward.RewardValue", 10);
        L("PopupBootyReward.imgIcon", 5);                   // Booty.REWARD_TYPE
        L("PopupRelicUpgrade.UseRelicList", 3);             // relic combine count in the relic table
        L("ResultPackage.Monsters", 7);                     // up to 7 monsters / relics in a package (LocalManager's packages)
        L("ResultPackage.Relics", 7);
        L("ShopPackageDetailList.FixMonsters", 7);
        L("PopupRanking.Tab", 5);                           // ENDCONTENTS_STATE tabs 1..5
        L("PopupRanking.TabCover", 5);
        L("PopupLanguage.BtBg", 3);                         // LanguageConst.LANG_FONT_NAME
        L("PopupSetting.DisableLanguageList", 0);
        L("Content_KindPVP_GameObject.battleList", 5);      // 5 rivals (LangsManager1 List_Detail_Name..5)
        L("Content_Round_GameObject.battleList", 5);
        L("Content_CuresedMine_GameObject.RecordList", 5);  // 5 league rows (LangsManager1 Cursed_List_League1..5)
        L("Content_Stage_GameObject.RecordList", 5);
        L("Content_Dante_GameObject.danteList", 5);
        L("TutorialManager.Steps", 38);                     // TutorialManager.LAST_STEP_NORMAL
        foreach (string f in new[] { "BackGroundBase", "BG_Fix", "BG_BeforeNormal", "BG_CurrentNormal", "BG_AfterNormal", "BG_BeforeFar",
                 "BG_CurrentFar", "BG_AfterFar" })
            L("Manager_StagePlay." + f, 11);                // 8 stage backgrounds, BG_PVP 8, BG_CURSE 9, BG_DANTE 10
        foreach (string f in new[] { "BasePlay", "BaseNonPlay", "Clear", "Play", "BossPlay", "BossNonPlay" })
            L("DungeonProgressUI." + f, 9);                 // UI_UpdateProgress indexes each up to BaseNonPlay's length (marks 0..8)

        // the popups that Manager_Popup opens, each with its script
        P("Manager_Popup.PopTypeA", typeof(PopupState));
        P("Manager_Popup.PopTypeB", typeof(PopupState));
        P("Manager_Popup.PopMonsterSelect", typeof(PopupState));
        P("Manager_Popup.PopMonsterInfo", typeof(PopupMonsterInfo));
        P("Manager_Popup.PopMonsterInfoBook", typeof(PopupMonsterInfoBook));
        P("Manager_Popup.PopDungeonReward", typeof(PopupDungeonReward));
        P("Manager_Popup.PopSkillUpgrade", typeof(PopupSkillUpgrade));
        P("Manager_Popup.PopSmithManufact", typeof(PopupSmithyManufact));
        P("Manager_Popup.PopSmithUpgrade", typeof(PopupSmithyUpgrade));
        P("Manager_Popup.PopSmithUpgradeSuccess", typeof(PopupSmithyUpgradeSuccess));
        P("Manager_Popup.PopEquipmentSelect", typeof(PopupSelectItem));
        P("Manager_Popup.PopSetting", typeof(PopupSetting));
        P("Manager_Popup.PopMyInfo", typeof(PopupMyInfo));
        P("Manager_Popup.PopEffectSummon", typeof(PopupEffectSummon));
        P("Manager_Popup.PopEffectTraining", typeof(PopupEffectTraining));
        P("Manager_Popup.PopVictory", typeof(PopupVictory));
        P("Manager_Popup.PopShopRuby", typeof(ResultRuby));
        P("Manager_Popup.PopShopPackageA", typeof(ResultPackage));
        P("Manager_Popup.PopShopPackageB", typeof(ResultPackage));
        P("Manager_Popup.PopRebirthYesNo", typeof(PopupRebirthYesNo));
        P("Manager_Popup.PopRebirthResult", typeof(PopupRebirthResult));
        P("Manager_Popup.PopMimicAdsReward", typeof(PopupMimicAdsReward));
        P("Manager_Popup.PopIdleReward", typeof(PopupIdleReward));
        P("Manager_Popup.PopMailbox", typeof(PopupMailBox));
        P("Manager_Popup.PopMailReward", typeof(PopupMailReward));
        P("Manager_Popup.PopUpdateNote", typeof(PopupNote));
        P("Manager_Popup.PopNoticeNote", typeof(PopupNote));
        P("Manager_Popup.PopCurseFinish", typeof(PopupCurseFinish));
        P("Manager_Popup.PopQuestAndAchieve", typeof(PopupQuestAndAchieve));
        P("Manager_Popup.PopRelicGain", typeof(PopupRelicGain));
        P("Manager_Popup.PopTrainingMonster5", typeof(PopupMonsterUpgrade));
        P("Manager_Popup.PopMonsterSelectAll", typeof(PopupSelectMonsterAll));
        P("Manager_Popup.PopRoundSet", typeof(PopupRoundSet));
        P("Manager_Popup.PopResultPoint", typeof(PopupResultPoint));
        P("Manager_Popup.PopTerm", typeof(PopupTerm));
        P("Manager_Popup.PopCreateNick", typeof(PopupChangeNick));
        P("Manager_Popup.PopChangeNick", typeof(PopupChangeNickNormal));
        P("Manager_Popup.PopBootyReward", typeof(PopupBootyReward));
        P("Manager_Popup.PopInduceLogIn", typeof(PopupInduceLogIn));
        P("Manager_Popup.PopMonsterAndRelicsReward", typeof(PopupMonsterAndRelicsReward));
        P("Manager_Popup.PopDanteEnter", typeof(PopupDanteStart));
        P("Manager_Popup.PopRelicUpgrade", typeof(PopupRelicUpgrade));
        P("Manager_Popup.Setting_ServerChange", typeof(PopupServerChange));
        P("PopupSetting.PopupLanauage", typeof(PopupLanguage));

        // the panels of the menu and the town
        P("Town_GameObject.GameCenter", typeof(Game1_Dice));
        P("Town_GameObject.TapDemon", typeof(Town_DevilAltar_GameObject));
        P("Town_GameObject.TapRuins", typeof(Town_Ruins_GameObject));
        P("Town_GameObject.TapSkillAcademy", typeof(Town_SkillAcadmy_GameObject));
        P("Town_GameObject.TapSmithMain", typeof(Town_SmithMain_GameObject));
        P("Town_GameObject.TapRebirtrhChoice", typeof(Town_Rebirth_GameObject));
        P("Town_GameObject.TapGarage", typeof(GarageList.GarageListSRIA));
        P("Town_GameObject.TapTraining", typeof(TrainingSlotList));
        L("TrainingSlotList.SlotText", Training.MAX_SLOT);  // a text a training slot
        // each content's panel is its tab's object (Contents_GameObject.SetSubTapUI shows one tab)
        P("Contents_GameObject.TapKindPVP", typeof(Content_KindPVP_GameObject));
        P("Contents_GameObject.TapCursedMine", typeof(Content_CuresedMine_GameObject));
        P("Contents_GameObject.TapStage", typeof(Content_Stage_GameObject));
        P("Contents_GameObject.TapRound", typeof(Content_Round_GameObject));
        P("Contents_GameObject.TapDante", typeof(Content_Dante_GameObject));
        P("Town_SkillAcadmy_GameObject.SkillList", typeof(SkillDetailList));
        P("Game1_Dice.Actor", typeof(Game1DiceActor));
        P("Monster_GameObject.ListDetailForBuy", typeof(MonsterListForBuy));
        P("MonsterListForBuy.char_icon", typeof(MonsterIcon));
        P("Relics_GameObject.ListDetailForBuy", typeof(RelicList));
        P("MineDetailList.SlotMonster", typeof(MonsterIcon));
        P("MineDetailList.SpineMonster", typeof(MineAnimation)); // the miner's Spine figure in a slot
        P("Top_GameObject.txLv", typeof(Text));
        P("Top_GameObject.txNick", typeof(Text));
        P("Top_GameObject.txServerName", typeof(Text));
        P("Top_GameObject.txStageNum", typeof(Text));
        P("Shop_GameObject.ScrPackage", typeof(ScrollRect));
        P("Shop_GameObject.ScrItem", typeof(ScrollRect));
        P("Shop_GameObject.ScrRuby", typeof(ScrollRect));
        P("Shop_GameObject.ScrPeriod", typeof(ScrollRect));
        foreach (string list in new[] { "MiddleBottom_Monster_List", "MiddleBottom_Mine_List", "MiddleBottom_Relics_List", "MiddleBottom_Dungeon_List" })
            P("Manager_Menu." + list, typeof(ScrollRect));
        P("Manager_StagePlay.MiddleBottomMonsterList", typeof(Middle_Bottom_MonaterList_GameObject));
        P("Manager_StagePlay.UI_Menu_TopStageCursed", typeof(Top_Cursed_GameObject));
        P("Manager_StagePlay.BgStageChange", typeof(SpriteRenderer));
        // the PVP and round battle header: one PvpTitle, its texts those of LangsManager1 (Prefabs)
        P("Manager_StagePlay.MiddleTopContentPvpTitle", typeof(PvpTitle));
        foreach (string f in new[] { "PvpTitle.UserNickName", "PvpTitle.UserBattlePoint", "PvpTitle.EnemyNickName", "PvpTitle.EnemyBattlePoint",
                 "Content_KindPVP_GameObject.pvpTitle", "Content_Round_GameObject.pvpTitle" })
            SceneWiring.Skip.Add(f);
        foreach (string f in new[] { "DungeonStageNum", "DungeonStageName", "DanteStageNum" })
            SceneWiring.Skip.Add("Middle_Bottom_MonaterList_GameObject." + f); // the header's texts (Prefabs)

        // the prefabs that lists are made of
        P("Shop_GameObject.PrefItem", typeof(ShopItemDetailList));
        P("Shop_GameObject.PrefRuby", typeof(ShopRubyDetailList));
        P("Shop_GameObject.PrefPackage", typeof(ShopPackageDetailList));
        P("Shop_GameObject.PrefPeriod", typeof(ShopPeriodDetailList));
        P("PopupQuestAndAchieve.PrefQuest", typeof(QuestDetailList));
        P("PopupQuestAndAchieve.PrefAchieve", typeof(QuestDetailList));
        P("PopupMailBox.PrefMail", typeof(MailList));
        P("PopupBattleRecord.PrefRecord", typeof(BattleRecordList));
        P("PopupBattleRecordSimple.PrefRecord", typeof(BattleRecordSimpleList));
        P("PopupHonor.PrefHonor", typeof(HonorList));
        P("PopupRanking.PrefRank", typeof(RankList));
        P("PopupMonsterRelicsBook.PrefMonster", typeof(BookMonsterIcon));
        P("PopupMonsterRelicsBook.PrefRelics", typeof(BookRelicsIcon));
        P("Town_Ruins_GameObject.PrefRuin", typeof(RuinDetailList));
        P("PopupEffectSummon.EffectSummonCreate", typeof(ParticleSystem));
        P("PopupEffectTraining.EffectSummonCreate", typeof(ParticleSystem));
        P("PopupSmithyUpgrade.PrefEffectNum", typeof(SmithyCount));
        P("PopupSmithyUpgrade.PrefEffect", typeof(FX_equip_upgrade_N)); // the upgrade FX: it hides itself after 60 frames
        P("Middle_Bottom_MonaterList_GameObject.PrefPlayerList", typeof(BattleMonsterList));
        P("Middle_Bottom_MonaterList_GameObject.PrefEnemyList", typeof(BattleMonsterList));

        // parts of list items and popups
        P("tierList", typeof(TierList));
        foreach (string b in new[] { "PopupChangeNick.DuplicatButton", "PopupChangeNick.OkButton", "PopupChangeNickNormal.DuplicatButton",
                 "PopupChangeNickNormal.OkButton", "PopupMonsterUpgrade.AdsTraining", "PopupMonsterUpgrade.NormalTraining", "PopupRoundSet.BtSave",
                 "Town_DevilAltar_GameObject.BtActive_100", "Town_DevilAltar_GameObject.BtActive_70", "QuestDetailList.RewardIcon",
                 "ShopItemDetailList.BuyRubyIcon", "ShopItemDetailList.ItemTagBase", "ShopPackageDetailList.ItemTagBase", "ShopPeriodDetailList.ItemTagBase" })
            P(b, typeof(Image));
        foreach (string b in new[] { "QuestDetailList.RewardButton", "ShopItemDetailList.Button", "ShopPackageDetailList.Button",
                 "ShopPeriodDetailList.Button", "ShopRubyDetailList.Button" })
            P(b, typeof(Button), typeof(Image));
        P("QuestDetailList.RewardTextExplain", typeof(Text));
        P("QuestDetailList.RewardTextValue", typeof(Text));
    }

    public static void Prefabs()
    {
        Manager_Popup pop = Singleton<Manager_Popup>.Instance;
        Manager_Menu menu = Manager_Menu.Instance;

        // the popups start closed
        foreach (GameObject p in new[] { pop.PopTypeA, pop.PopTypeB, pop.PopMonsterSelect, pop.PopMonsterInfo, pop.PopMonsterInfoBook,
                 pop.PopDungeonReward, pop.PopSkillUpgrade, pop.PopSmithManufact, pop.PopSmithUpgrade, pop.PopSmithUpgradeSuccess,
                 pop.PopEquipmentSelect, pop.PopSetting, pop.PopMyInfo, pop.PopEffectSummon, pop.PopEffectTraining, pop.PopVictory,
                 pop.PopDefeat, pop.PopShopRuby, pop.PopShopPackageA, pop.PopShopPackageB, pop.PopRebirthYesNo, pop.PopRebirthResult,
                 pop.PopMimicAdsReward, pop.PopIdleReward, pop.PopMailbox, pop.PopMailReward, pop.PopUpdateNote, pop.PopNoticeNote,
                 pop.PopCurseFinish, pop.PopQuestAndAchieve, pop.PopRelicGain, pop.PopTrainingMonster5, pop.PopMonsterSelectAll,
                 pop.PopRoundSet, pop.PopResultPoint, pop.PopTerm, pop.PopReview, pop.PopCreateNick, pop.PopChangeNick,
                 pop.PopBootyReward, pop.PopInduceLogIn, pop.PopMonsterAndRelicsReward, pop.PopDanteEnter, pop.PopRelicUpgrade,
                 pop.Setting_Setting, pop.Setting_ServerChange, pop.Setting_Save, pop.Setting_Load, pop.Setting_Restore,
                 pop.Setting_Help, pop.Dice_Dice, pop.PopBase, pop.PopSub })
            p.SetActive(false);

        // the lists that sit inside a popup or a tab
        Under(menu.MonsterSelect_List, pop.PopMonsterSelect);
        Under(menu.SmithUpgrade_List, pop.PopSmithUpgrade);
        Under(menu.EquipmentSelect_List, pop.PopEquipmentSelect);
        Under(menu.SmithMain_List, menu.MiddleBottom_Town.TapSmithMain);

        // the stage switches the menu's own parts on and off by these fields: the same objects
        Manager_StagePlay stage = Manager_StagePlay.Instance;
        Share(ref stage.UI_Menu_LeftSide, menu.LeftSide_GameObject.gameObject);
        Share(ref stage.MiddleTopStatBar, menu.Middle_Top_GameObject.gameObject);
        stage.MiddleBottom.transform.SetParent(menu.transform); // the menu's middle and bottom part, hidden in dungeon and content battles
        foreach (Component c in new Component[] { menu.MiddleBottom_Monster, menu.MiddleBottom_Mine, menu.MiddleBottom_Relics, menu.MiddleBottom_Town,
                 menu.MiddleBottom_Contents, menu.MiddleBottom_Shop, menu.MiddleBottom_Monster_List, menu.MiddleBottom_Mine_List,
                 menu.MiddleBottom_Relics_List, menu.MiddleBottom_Dungeon_List, menu.Bottom_MainMenu_GameObject, menu.QuickMenu, menu.CommonInfo_GameObject })
            c.transform.SetParent(stage.MiddleBottom.transform);

        // the skill bar: a button for each active skill, the first of each skill tab (MainSkillButton.UseActiveSkill)
        Type[] skillEffects = { typeof(effect_meteor), typeof(effect_tsnami), null, typeof(Magma), typeof(EffectEarthquake) }; // curse of steel: a UI image's frames
        for (int i = 0; i < 5; i++)
        {
            var go = new GameObject("Skill" + i);
            go.transform.SetParent(stage.UI_Skill_MiddleTopSkillBar.transform);
            MainSkillButton button = go.AddComponent<MainSkillButton>();
            button.Index = i * 5; // skill index = tab * 5
            SceneWiring.Wire(button);
            Share(ref button.PlayView, stage.PlayView);
            if (i == 3) button.SkillObject.AddComponent<Image>();
            if (skillEffects[i] != null) SceneWiring.Wire(button.SkillObject.AddComponent(skillEffects[i]));
            button.SkillObject.transform.SetParent(null);
            Resources.Register("Prefabs/Scene/Skill" + i, button.SkillObject);
        }

        stage.UI_Skill_MiddleTopSkillBar.SetActive(false); // Manager_StagePlay.InitStage shows it for the stage's mode

        // the demon that walks on the relic shop and on the relic upgrade popup (a Spine figure with its script)
        foreach (var (parent, type) in new[] { (menu.MiddleBottom_Relics.TapBuy, typeof(RelicBuyDemonObj)), (pop.PopRelicUpgrade, typeof(RelicUpgradeDemonObj)) })
        {
            var demon = new GameObject(type.Name);
            demon.transform.SetParent(parent.transform);
            demon.AddComponent<SkeletonGraphic>();
            SceneWiring.Wire(demon.AddComponent(type));
        }

        // the menu opens on its first tab; the other panels and the lists start hidden (Manager_Menu.ShowMiddlePanel)
        foreach (Component c in new Component[] { menu.MiddleBottom_Mine, menu.MiddleBottom_Relics, menu.MiddleBottom_Town,
                 menu.MiddleBottom_Contents, menu.MiddleBottom_Shop, menu.MiddleBottom_Monster_List, menu.MiddleBottom_Mine_List,
                 menu.MiddleBottom_Relics_List, menu.MiddleBottom_Dungeon_List })
            c.gameObject.SetActive(false);

        // the popups that buttons open by their object (Manager_Popup.PopupOpen(GameObject)), closed
        foreach (Type t in new[] { typeof(PopupRanking), typeof(PopupHonor), typeof(PopupBattleRecord), typeof(PopupBattleRecordSimple),
                 typeof(PopupMonsterRelicsBook), typeof(PopupStatInfo), typeof(PopupPush), typeof(PopupGameOption), typeof(PopupCoupon) })
        {
            var go = new GameObject("Pop" + t.Name.Substring(5));
            go.transform.SetParent(pop.transform);
            go.SetActive(false);
            SceneWiring.Wire(go.AddComponent(t));
        }

        Labels(menu, pop, stage);

        // the PVP and round battle header: the stage's one PvpTitle, its texts those of LangsManager1 there
        PvpTitle title = stage.MiddleTopContentPvpTitle.GetComponent<PvpTitle>();
        LangsManager1 langs = UnityEngine.Object.FindObjectOfType<LangsManager1>();
        title.UserNickName = langs.PvpTitle_InfoPlayer_nickName;
        title.UserBattlePoint = langs.PvpTitle_InfoPlayer_battleScore;
        title.EnemyNickName = langs.PvpTitle_InfoEnemy_nickName;
        title.EnemyBattlePoint = langs.PvpTitle_InfoEnemy_battleScore;
        menu.MiddleBottom_Contents.TapKindPVP.GetComponent<Content_KindPVP_GameObject>().pvpTitle = title;
        menu.MiddleBottom_Contents.TapRound.GetComponent<Content_Round_GameObject>().pvpTitle = title;
        // the dungeon and Dante battle header: the dungeon's part and the Dante tower's part (the list shows one of them),
        // each holding its texts of LangsManager1 there
        Middle_Bottom_MonaterList_GameObject list = stage.MiddleBottomMonsterList.GetComponent<Middle_Bottom_MonaterList_GameObject>();
        list.DungeonStageNum = langs.DungeonTitle_Num;
        list.DungeonStageName = langs.DungeonTitle_Num_Name;
        list.DanteStageNum = langs.DanteTitle_Num_Name;
        list.ObjTitleDungeon.transform.SetParent(stage.MiddleTopDungeonTitle.transform);
        list.ObjTitleDante.transform.SetParent(stage.MiddleTopDungeonTitle.transform);
        list.DungeonStageNum.transform.SetParent(list.ObjTitleDungeon.transform);
        list.DungeonStageName.transform.SetParent(list.ObjTitleDungeon.transform);
        list.DanteStageNum.transform.SetParent(list.ObjTitleDante.transform);

        // the prefabs that fields hold leave the scene
        foreach (Type t in GameScene.Managers)
            foreach (MonoBehaviour c in GameObject.Find(t.Name).GetComponentsInChildren<MonoBehaviour>(true))
                foreach (string key in prefabFields)
                    if (key.StartsWith(c.GetType().Name + ".") && c.GetType().GetField(key.Substring(key.IndexOf('.') + 1)).GetValue(c) is GameObject go
                        && go.transform.parent != null)
                    {
                        go.transform.SetParent(null);
                        Resources.Register(key == "ServerManager.UI_ErrorPopup" ? "Prefabs/UI_ErrorPopup" : "Prefabs/Scene/" + key + "#" + (++cells), go);
                    }

        // the sounds: SoundManager plays BGM[0..8], FX_BATTLE[0..73], FX_UI_UX[0..27]
        SoundManager sound = UnityEngine.Object.FindObjectOfType<SoundManager>(); // before its Awake
        sound.BGM = Clips("BGM", 9);
        sound.FX_BATTLE = Clips("FX_BATTLE", 74);
        sound.FX_UI_UX = Clips("FX_UI_UX", 28);

        // the dice's faces 1..6
        Game1_Dice dice = menu.MiddleBottom_Town.GameCenter.GetComponent<Game1_Dice>();
        dice.dice_num = new AnimationReferenceAsset[6];
        for (int i = 0; i < 6; i++) dice.dice_num[i] = new AnimationReferenceAsset { name = "dice_" + (i + 1) };
        // the piece's animations: each fires "dicegame_cha_NAME_end", which Game1DiceActor.HandleEvent waits on
        Game1DiceActor actor = dice.Actor.GetComponent<Game1DiceActor>();
        foreach (var field in new[] { "chest", "idle", "jump", "treasure", "warp", "warpreverse" })
            typeof(Game1DiceActor).GetField(field).SetValue(actor, new AnimationReferenceAsset { name = "dicegame_cha_" + field });
        foreach (TileCommon tile in dice.TileScript) tile.gameObject.AddComponent<Animator>(); // the tile's bounce (TileCommon.StartMove)

        SceneShop.Prefabs(menu);

        // the 10-times upgrade's counter plays its clip once, which ends in SmithyCount.Finish
        pop.PopSmithUpgrade.GetComponent<PopupSmithyUpgrade>().PrefEffectNum.AddComponent<Animator>().runtimeAnimatorController = new RuntimeAnimatorController
            { animationClips = new[] { new AnimationClip { events = new[] { new AnimationEvent { time = 0.5f, functionName = "Finish" } } } } };

        // the grids' cells
        Cell(menu.MiddleBottom_Monster_List._Params, typeof(MonsterDetailList), "Base", "AddItem", "AddSlot");
        Cell(menu.MiddleBottom_Mine_List._Params, typeof(MineDetailList), "Base", "AddItem", "AddSlot");
        Cell(menu.MiddleBottom_Relics_List._Params, typeof(RelicsDetailList), "Base", "AddItem", "AddSlot");
        Cell(menu.MiddleBottom_Town.garageList._Params, typeof(GarageDetailList), "Base", "AddItem", "AddSlot");
        Cell(menu.MiddleBottom_Dungeon_List._Params, typeof(DungeonDetailList));
        Cell(menu.MonsterSelect_List._Params, typeof(MonsterIcon));
        Cell(menu.SmithMain_List._Params, typeof(EquipmentDetailList));
        Cell(menu.SmithUpgrade_List._Params, typeof(EquipmentDetailList));
        Cell(menu.EquipmentSelect_List._Params, typeof(EquipmentDetailList));
        Cell(pop.PopMonsterSelectAll.GetComponent<PopupSelectMonsterAll>().MonsterGrids._Params, typeof(MonsterIcon));
    }

    static int cells;

    // LangsManager1's label texts sit in the screens they label: its [Header] groups name the screen, the
    // fields after the last header by their name's first word
    static void Labels(Manager_Menu menu, Manager_Popup pop, Manager_StagePlay stage)
    {
        Town_GameObject town = menu.MiddleBottom_Town;
        Contents_GameObject contents = menu.MiddleBottom_Contents;
        Func<string, GameObject> popup = name => pop.transform.Find(name).gameObject;
        var screens = new System.Collections.Generic.Dictionary<string, GameObject>
        {
            ["Top"] = menu.Top_GameObject.gameObject, ["TopCursed"] = stage.UI_Menu_TopStageCursed, ["CoolTimeBar"] = menu.LeftSide_GameObject.gameObject,
            ["StatBar"] = menu.Middle_Top_GameObject.gameObject, ["DungeonTitle"] = stage.MiddleTopDungeonTitle,
            ["PvpTitle"] = stage.MiddleTopContentPvpTitle, ["TextExp"] = menu.TextExp.gameObject, ["Monster"] = menu.MiddleBottom_Monster.gameObject,
            ["Mine"] = menu.MiddleBottom_Mine.gameObject, ["Relics"] = menu.MiddleBottom_Relics.gameObject, ["Main"] = town.TapMain,
            ["RebirthChoice"] = town.TapRebirtrhChoice, ["Training"] = town.TapTraining, ["SkillAcademy"] = town.TapSkillAcademy,
            ["SmithMain"] = town.TapSmithMain, ["Dungeon"] = town.TapDungeon, ["Garage"] = town.TapGarage, ["DevilAltar"] = town.TapDemon,
            ["Ruins"] = town.TapRuins, ["Contents"] = contents.TapMain, ["PVP"] = contents.TapKindPVP, ["CursedMine"] = contents.TapCursedMine,
            ["Stage"] = contents.TapStage, ["Round"] = contents.TapRound, ["Dante"] = contents.TapDante, ["QuickMenu"] = menu.QuickMenu.gameObject,
            ["Victory"] = pop.PopVictory, ["Defeat"] = pop.PopDefeat, ["CurseFinish"] = pop.PopCurseFinish, ["MonsterInfo"] = pop.PopMonsterInfo,
            ["MonsterInfoBook"] = pop.PopMonsterInfoBook, ["SkillUpgrade"] = pop.PopSkillUpgrade, ["SmithyManufacture"] = pop.PopSmithManufact,
            ["SmithyUpgrade"] = pop.PopSmithUpgrade, ["SmithyUpgradeSuccess"] = pop.PopSmithUpgradeSuccess, ["Setting"] = pop.PopSetting,
            ["PopupGameOption"] = popup("PopGameOption"), ["PopupPush"] = popup("PopPush"), ["MailBox"] = pop.PopMailbox,
            ["MailRewardPop"] = pop.PopMailReward, ["Coupon"] = popup("PopCoupon"),
        };
        LangsManager1 langs = UnityEngine.Object.FindObjectOfType<LangsManager1>();
        GameObject screen = null;
        foreach (System.Reflection.FieldInfo f in typeof(LangsManager1).GetFields())
        {
            foreach (System.Reflection.CustomAttributeData a in f.GetCustomAttributesData())
                if (a.AttributeType == typeof(HeaderAttribute))
                    screens.TryGetValue(((string)a.ConstructorArguments[0].Value).Split('>').Last().Trim(), out screen);
            GameObject target;
            if (screens.TryGetValue(f.Name.Split('_')[0], out target) && f.Name.Split('_')[0] != "Stage") screen = target;
            if (f.GetValue(langs) is Text text && screen != null) text.transform.SetParent(screen.transform);
        }
    }

    // a field that holds an object the scene has elsewhere: the wired stand-in goes
    static void Share(ref GameObject field, GameObject target)
    {
        UnityEngine.Object.Destroy(field);
        field = target;
    }

    static void Under(Component c, GameObject parent) { c.transform.SetParent(parent.transform); }

    static AudioClip[] Clips(string kind, int count)
    {
        var clips = new AudioClip[count];
        for (int i = 0; i < count; i++) clips[i] = new AudioClip { name = kind + "_" + i };
        return clips;
    }

    // a grid cell prefab: the cell's component (wired) and the named children the grid looks for
    static void Cell(frame8.ScrollRectItemsAdapter.Util.GridView.GridParams grid, Type component, params string[] children)
    {
        var go = new GameObject(component.Name);
        Component c = go.AddComponent(component);
        SceneWiring.Wire(c);
        // an equipment slot: the item icon and its frame, which the list hides by Item[i].transform.parent
        if (c is MonsterDetailList || c is GarageDetailList)
        {
            GameObject[] items = c is MonsterDetailList m ? m.Item : ((GarageDetailList)c).Item;
            MountItem[] mounts = c is MonsterDetailList m2 ? m2.ItemObj : ((GarageDetailList)c).ItemObj;
            for (int i = 0; i < items.Length; i++)
            {
                var slot = new GameObject("ItemSlot_" + i);
                slot.transform.SetParent(go.transform);
                items[i].transform.SetParent(slot.transform);
                mounts[i].transform.SetParent(slot.transform);
            }
        }
        foreach (string name in children)
        {
            var child = new GameObject(name);
            child.transform.SetParent(go.transform);
        }
        // a relic or mine cell's parts sit in the child that shows them: AddSlot (buy a slot), AddItem (an empty slot), Base (the item)
        if (c is RelicsDetailList || c is MineDetailList || c is MonsterDetailList || c is GarageDetailList)
            foreach (Transform t in go.transform.Cast<Transform>().Where(t => !children.Contains(t.name)).ToArray())
                t.SetParent(go.transform.Find(t.name.StartsWith("AddSlot") ? "AddSlot" : t.name.StartsWith("Add") ? "AddItem" : "Base"));
        grid.cellPrefab = go;
        Resources.Register("Prefabs/Cells/" + (++cells), go);
    }
}
