#if GPRESTO_SUPPORT
using GPresto.Server;
#endif
using ThirdParty;
using UnityEngine;


public partial class LocalManager : Singleton<LocalManager>
{
    private void LoadDiceReward()
    {
        GameDice.DICE_REWARD_INFO_NORMAL.Clear();
        GameDice.DICE_REWARD_INFO_SPECIAL.Clear();

        GameDice.DICE_REWARD_INFO_NORMAL.Add(DiceRewardInfo.Create(0, 200, 0, 0, 0, 0, 355));
        GameDice.DICE_REWARD_INFO_NORMAL.Add(DiceRewardInfo.Create(1, 1000, 0, 0, 0, 0, 82));
        GameDice.DICE_REWARD_INFO_NORMAL.Add(DiceRewardInfo.Create(2, 4000, 0, 0, 0, 0, 10));
        GameDice.DICE_REWARD_INFO_NORMAL.Add(DiceRewardInfo.Create(3, 10000, 0, 0, 0, 0, 3));
        GameDice.DICE_REWARD_INFO_NORMAL.Add(DiceRewardInfo.Create(4, 0, 5, 0, 0, 0, 360));
        GameDice.DICE_REWARD_INFO_NORMAL.Add(DiceRewardInfo.Create(5, 0, 20, 0, 0, 0, 100));
        GameDice.DICE_REWARD_INFO_NORMAL.Add(DiceRewardInfo.Create(6, 0, 100, 0, 0, 0, 20));
        GameDice.DICE_REWARD_INFO_NORMAL.Add(DiceRewardInfo.Create(7, 0, 0, 1, 0, 0, 70));

        GameDice.DICE_REWARD_INFO_SPECIAL.Add(DiceRewardInfo.Create(0, 1000, 0, 0, 0, 0, 630));
        GameDice.DICE_REWARD_INFO_SPECIAL.Add(DiceRewardInfo.Create(1, 2000, 0, 0, 0, 0, 250));
        GameDice.DICE_REWARD_INFO_SPECIAL.Add(DiceRewardInfo.Create(2, 5000, 0, 0, 0, 0, 85));
        GameDice.DICE_REWARD_INFO_SPECIAL.Add(DiceRewardInfo.Create(3, 10000, 0, 0, 0, 0, 10));
        GameDice.DICE_REWARD_INFO_SPECIAL.Add(DiceRewardInfo.Create(4, 0, 0, 0, 0, 1, 25));
    }


    private void LoadShop()
    {
        Shop.DIC_ITEM.Clear();
        Shop.DIC_RUBY.Clear();
        Shop.DIC_PACKAGE.Clear();
        Shop.DIC_PERIOD.Clear();

        Shop.DIC_ITEM.Add((int) eSEED_ITEM.EXP_FREE, ShopItem.LoadShopItem((int) eSEED_ITEM.EXP_FREE, "item_gold_free", (int) eITEM_TYPE.EXP, 500, 0, 0, 10, 0, 0, 1));
        Shop.DIC_ITEM.Add((int) eSEED_ITEM.EXP_RUBY1, ShopItem.LoadShopItem((int) eSEED_ITEM.EXP_RUBY1, "item_gold_ruby1", (int) eITEM_TYPE.EXP, 2000, 0, 0, 0, 1, 300, 0));
        Shop.DIC_ITEM.Add((int) eSEED_ITEM.EXP_RUBY2, ShopItem.LoadShopItem((int) eSEED_ITEM.EXP_RUBY2, "item_gold_ruby2", (int) eITEM_TYPE.EXP, 6000, 0, 0, 0, 1, 600, 0));
        Shop.DIC_ITEM.Add((int) eSEED_ITEM.SPEED_FREE, ShopItem.LoadShopItem((int) eSEED_ITEM.SPEED_FREE, "item_speed_free", (int) eITEM_TYPE.SPEED, 0, 150, 15, 15, 0, 0, 1));
        Shop.DIC_ITEM.Add((int) eSEED_ITEM.SPEED_RUBY1, ShopItem.LoadShopItem((int) eSEED_ITEM.SPEED_RUBY1, "item_speed_ruby1", (int) eITEM_TYPE.SPEED, 0, 250, 360, 0, 1, 3000, 0));
        Shop.DIC_ITEM.Add((int) eSEED_ITEM.SPEED_RUBY2, ShopItem.LoadShopItem((int) eSEED_ITEM.SPEED_RUBY2, "item_speed_ruby2", (int) eITEM_TYPE.SPEED, 0, 500, 720, 0, 1, 6000, 3));
        Shop.DIC_ITEM.Add((int) eSEED_ITEM.BUFF_FREE, ShopItem.LoadShopItem((int) eSEED_ITEM.BUFF_FREE, "item_buff_free", (int) eITEM_TYPE.BUFF, 0, 150, 15, 15, 0, 0, 1));
        Shop.DIC_ITEM.Add((int) eSEED_ITEM.BUFF_RUBY1, ShopItem.LoadShopItem((int) eSEED_ITEM.BUFF_RUBY1, "item_buff_ruby1", (int) eITEM_TYPE.BUFF, 0, 300, 720, 0, 1, 6000, 0));
        Shop.DIC_ITEM.Add((int) eSEED_ITEM.SKILL_FREE, ShopItem.LoadShopItem((int) eSEED_ITEM.SKILL_FREE, "item_skill_free", (int) eITEM_TYPE.SKILL, 0, 50, 0, 15, 0, 0, 1));
        Shop.DIC_ITEM.Add((int) eSEED_ITEM.SKILL_RUBY1, ShopItem.LoadShopItem((int) eSEED_ITEM.SKILL_RUBY1, "item_skill_ruby1", (int) eITEM_TYPE.SKILL, 0, 100, 0, 0, 1, 200, 0));
        Shop.DIC_ITEM.Add((int) eSEED_ITEM.SPEED_RUBY_DAY, ShopItem.LoadShopItem((int) eSEED_ITEM.SPEED_RUBY_DAY, "item_speed_ruby0", (int) eITEM_TYPE.SPEED, 0, 150, 60, 0, 1, 500, 0));
        Shop.DIC_ITEM.Add(11, ShopItem.LoadShopItem(11, "item_warp_ruby1", (int) eITEM_TYPE.WARP, 0, 70, 0, 300, 1, 2200, 3));


        Shop.DIC_RUBY.Add((int) eSEED_RUBY.FREE_RUBY, ShopRuby.LoadShopRuby((int) eSEED_RUBY.FREE_RUBY, "ruby_free", 100, 0, 0, 0, 10, "0", 1));
        Shop.DIC_RUBY.Add((int) eSEED_RUBY.RUBY_1, ShopRuby.LoadShopRuby((int) eSEED_RUBY.RUBY_1, Purchasing.HANDFUL_OF_RUBIES, 1000, 0, 0, 2, 0, "1200", 0));
        Shop.DIC_RUBY.Add((int) eSEED_RUBY.RUBY_2, ShopRuby.LoadShopRuby((int) eSEED_RUBY.RUBY_2, Purchasing.POUCH_OF_RUBIES, 5500, 500, 0, 2, 0, "6000", 0));
        Shop.DIC_RUBY.Add((int) eSEED_RUBY.RUBY_3, ShopRuby.LoadShopRuby((int) eSEED_RUBY.RUBY_3, Purchasing.BUCKET_OF_RUBIES, 12000, 2000, 0, 2, 0, "12000", 0));
        Shop.DIC_RUBY.Add((int) eSEED_RUBY.RUBY_4, ShopRuby.LoadShopRuby((int) eSEED_RUBY.RUBY_4, Purchasing.BARREL_OF_RUBIES, 28000, 8000, 0, 2, 0, "24000", 0));
        Shop.DIC_RUBY.Add((int) eSEED_RUBY.RUBY_5, ShopRuby.LoadShopRuby((int) eSEED_RUBY.RUBY_5, Purchasing.WAGON_OF_RUBIES, 82000, 32000, 0, 2, 0, "60000", 0));
        Shop.DIC_RUBY.Add((int) eSEED_RUBY.RUBY_6, ShopRuby.LoadShopRuby((int) eSEED_RUBY.RUBY_6, Purchasing.PILE_OF_RUBIES, 228000, 128000, 0, 2, 0, "120000", 0));
        Shop.DIC_RUBY.Add((int) eSEED_RUBY.DICE_RUBY_1, ShopRuby.LoadShopRuby((int) eSEED_RUBY.DICE_RUBY_1, Purchasing.BARREL_OF_RUBIES_DICE, 28000, 0, 100, 2, 0, "48000", 3));
        Shop.DIC_RUBY.Add((int) eSEED_RUBY.DICE_RUBY_2, ShopRuby.LoadShopRuby((int) eSEED_RUBY.DICE_RUBY_2, Purchasing.WAGON_OF_RUBIES_DICE, 82000, 0, 500, 2, 0, "120000", 0));

        Shop.DIC_PACKAGE.Add((int) eSEED_PACKAGE.LEVEL_STARTER, ShopPackage.LoadShopPackage((int) eSEED_PACKAGE.LEVEL_STARTER, Purchasing.STARTER_PACKAGE, 0, (int) eREQUEST_TYPE.REQUEST_NONE, 10000, 20, "1000", "1000", 1, 1, 1, 1, 3, 5, 2, "3600", 4));
        Shop.DIC_PACKAGE.Add((int) eSEED_PACKAGE.LEVEL_LESSER_DEVIL, ShopPackage.LoadShopPackage((int) eSEED_PACKAGE.LEVEL_LESSER_DEVIL, Purchasing.LESSER_DEVIL_PACKAGE, 1, (int) eREQUEST_TYPE.REQUEST_NONE, 20000, 50, "1000", "1000", 1, 1, 1, 1, 3, 5, 2, "24000", 0));
        Shop.DIC_PACKAGE.Add((int) eSEED_PACKAGE.LEVEL_ARCHFIEND, ShopPackage.LoadShopPackage((int) eSEED_PACKAGE.LEVEL_ARCHFIEND, Purchasing.ARCHFIEND_PACKAGE, 1, (int) eREQUEST_TYPE.REQUEST_NONE, 50000, 200, "1000-1000-1000", "1000-1000-1000", 3, 3, 3, 3, 3, 5, 2, "48000", 0));
        Shop.DIC_PACKAGE.Add((int) eSEED_PACKAGE.LEVEL_SHADOW_MASTER, ShopPackage.LoadShopPackage((int) eSEED_PACKAGE.LEVEL_SHADOW_MASTER, Purchasing.SHADOW_MASTER_PACKAGE, 1, (int) eREQUEST_TYPE.REQUEST_NONE, 80000, 500, "1000-1000-1000-1000-1000", "1000-1000-1000-1000-1000", 5, 5, 5, 5, 3, 5, 2, "84000", 3));
        Shop.DIC_PACKAGE.Add((int) eSEED_PACKAGE.LEVEL_DARK_OVERLOARD, ShopPackage.LoadShopPackage((int) eSEED_PACKAGE.LEVEL_DARK_OVERLOARD, Purchasing.DARK_OVERLOARD_PACKAGE, 1, (int) eREQUEST_TYPE.REQUEST_NONE, 140000, 1000, "1000-1000-1000-1000-1000-1000-1000", "1000-1000-1000-1000-1000-1000-1000", 7, 7, 7, 7, 3, 5, 2, "120000", 0));

        Shop.DIC_PACKAGE.Add((int) eSEED_PACKAGE.EVENT_JOURNEY_TO_THE_WEST, ShopPackage.LoadShopPackage((int) eSEED_PACKAGE.EVENT_JOURNEY_TO_THE_WEST, Purchasing.JOURNEY_TO_THE_WEST, 0, (int) eREQUEST_TYPE.REQUEST_NONE, 50000, 200, "21-22-23", "0", 3, 0, 3, 0, 5, 0, 2, "24000", 4));
        Shop.DIC_PACKAGE.Add((int) eSEED_PACKAGE.EVENT_X_MAS_PACK, ShopPackage.LoadShopPackage((int) eSEED_PACKAGE.EVENT_X_MAS_PACK, Purchasing.X_MAS_PACK, 2, (int) eREQUEST_TYPE.REQUEST_NONE, 10000, 100, "67-68", "0", 2, 0, 2, 0, 3, 0, 2, "24000", 5));
        Shop.DIC_PACKAGE.Add((int) eSEED_PACKAGE.EVENT_NEW_HEROES_PACK_1811, ShopPackage.LoadShopPackage((int) eSEED_PACKAGE.EVENT_NEW_HEROES_PACK_1811, Purchasing.NEW_HEROES_PACK_1811, 3, (int) eREQUEST_TYPE.REQUEST_NONE, 80000, 500, "36-37-38-39", "0", 4, 0, 4, 0, 3, 0, 2, "48000", 4));
        Shop.DIC_PACKAGE.Add((int) eSEED_PACKAGE.EVENT_FIVE_MONSTER_PACK_1, ShopPackage.LoadShopPackage((int) eSEED_PACKAGE.EVENT_FIVE_MONSTER_PACK_1, Purchasing.FIVE_MONSTER_PACK_1, 1, (int) eREQUEST_TYPE.REQUEST_NONE, 5000, 0, "1000-1000-1000", "0", 3, 0, 0, 0, 5, 0, 2, "48000", 0));
        Shop.DIC_PACKAGE.Add((int) eSEED_PACKAGE.EVENT_FIVE_MONSTER_PACK_2, ShopPackage.LoadShopPackage((int) eSEED_PACKAGE.EVENT_FIVE_MONSTER_PACK_2, Purchasing.FIVE_MONSTER_PACK_2, 1, (int) eREQUEST_TYPE.REQUEST_NONE, 20000, 0, "1000-1000-1000-1000-1000", "0", 5, 0, 0, 0, 5, 0, 2, "84000", 0));
        Shop.DIC_PACKAGE.Add((int) eSEED_PACKAGE.EVENT_NEW_HEROES_PACK_1902, ShopPackage.LoadShopPackage((int) eSEED_PACKAGE.EVENT_NEW_HEROES_PACK_1902, Purchasing.NEW_HEROES_PACK_1902, 3, (int) eREQUEST_TYPE.REQUEST_NONE, 80000, 500, "42-51-53-58", "0", 4, 0, 4, 0, 3, 0, 2, "48000", 4));
        Shop.DIC_PACKAGE.Add((int) eSEED_PACKAGE.EVENT_FIVE_RELIC_PACK_1, ShopPackage.LoadShopPackage((int) eSEED_PACKAGE.EVENT_FIVE_RELIC_PACK_1, Purchasing.FIVE_RELIC_PACK_1, 1, (int) eREQUEST_TYPE.REQUEST_NONE, 5000, 0, "0", "1000-1000-1000", 0, 3, 0, 0, 0, 5, 2, "48000", 0));
        Shop.DIC_PACKAGE.Add((int) eSEED_PACKAGE.EVENT_FIVE_RELIC_PACK_2, ShopPackage.LoadShopPackage((int) eSEED_PACKAGE.EVENT_FIVE_RELIC_PACK_2, Purchasing.FIVE_RELIC_PACK_2, 1, (int) eREQUEST_TYPE.REQUEST_NONE, 20000, 0, "0", "1000-1000-1000-1000-1000", 0, 5, 0, 0, 0, 5, 2, "84000", 0));

        Shop.DIC_PERIOD.Add((int) eSEED_PERIOD.BUY_PEROID_SPEED, ShopPeriod.LoadShopPeriod((int) eSEED_PERIOD.BUY_PEROID_SPEED, Purchasing.SPEED_UP_PACK, (int) ePERIOIN_TYPE.TIME, 1, 500, 0, 0, 0, 0, "8400", 0));
        Shop.DIC_PERIOD.Add((int) eSEED_PERIOD.BUY_PEROID_STAT, ShopPeriod.LoadShopPeriod((int) eSEED_PERIOD.BUY_PEROID_STAT, Purchasing.STAT_UP_PACK, (int) ePERIOIN_TYPE.TIME, 1, 300, 0, 0, 0, 0, "8400", 0));
        Shop.DIC_PERIOD.Add((int) eSEED_PERIOD.BUY_PEROID_TRINITY, ShopPeriod.LoadShopPeriod((int) eSEED_PERIOD.BUY_PEROID_TRINITY, Purchasing.TRINITY_UP_PACK, (int) ePERIOIN_TYPE.TIME, 1, 500, 300, 2, 0, 0, "12000", 3));
        Shop.DIC_PERIOD.Add((int) eSEED_PERIOD.BUY_PEROID_TELEPORT, ShopPeriod.LoadShopPeriod((int) eSEED_PERIOD.BUY_PEROID_TELEPORT, Purchasing.TELEPORT_PACK, (int) ePERIOIN_TYPE.TIME, 1, 0, 0, 2, 0, 0, "12000", 0));

        Shop.DIC_PERIOD.Add((int) eSEED_PERIOD.BUY_PEROID_SUBSCRIPTION_GIFT, ShopPeriod.LoadShopPeriod((int) eSEED_PERIOD.BUY_PEROID_SUBSCRIPTION_GIFT, Purchasing.SUB_DAILY_GIFT, (int) ePERIOIN_TYPE.DAY, 4, 0, 0, 0, 3000, 200, "6000", 6));
        Shop.DIC_PERIOD.Add((int) eSEED_PERIOD.BUY_PEROID_SUBSCRIPTION_PRESITGE, ShopPeriod.LoadShopPeriod((int) eSEED_PERIOD.BUY_PEROID_SUBSCRIPTION_PRESITGE, Purchasing.SUB_PRESTIGE_BUFF, (int) ePERIOIN_TYPE.DAY, 4, 100, 0, 0, 0, 0, "6000", 6));
    }

    private void LoadQuest()
    {
        Quest.QUEST_INFO.Clear();
        
        Quest.QUEST_INFO.Add(QuestInfo.Create((int) eQUEST.LEVEL, "daily_levelup", 30, 300));
        Quest.QUEST_INFO.Add(QuestInfo.Create((int) eQUEST.STAGE, "daily_stage", 50, 300));
        Quest.QUEST_INFO.Add(QuestInfo.Create((int) eQUEST.EQUIPMENT, "daily_equipment", 1, 300));
        Quest.QUEST_INFO.Add(QuestInfo.Create((int) eQUEST.TRAINNING, "daily_trainning", 1, 300));
        Quest.QUEST_INFO.Add(QuestInfo.Create((int) eQUEST.ADVENTURE, "daily_adventure", 1, 300));
        Quest.QUEST_INFO.Add(QuestInfo.Create((int) eQUEST.PVP, "daily_pvp", 1, 300));
        Quest.QUEST_INFO.Add(QuestInfo.Create((int) eQUEST.CURSE, "daily_curse", 1, 300));
        Quest.QUEST_INFO.Add(QuestInfo.Create((int) eQUEST.REINFORCE, "daily_reinforce", 1, 300));
        Quest.QUEST_INFO.Add(QuestInfo.Create((int) eQUEST.MONSTERSROUND, "daily_monstersround", 1, 300));
    }

    private void LoadAchievments()
    {
        Achievments.ACHIEVMENTS_INFO.Clear();

        Achievments.ACHIEVMENTS_INFO.Add(AchievmentsInfo.Create(0, "achievements_monster", 5, 5, 30, 1000));
        Achievments.ACHIEVMENTS_INFO.Add(AchievmentsInfo.Create(1, "achievements_stage", 50, 50, 500, 500));
        Achievments.ACHIEVMENTS_INFO.Add(AchievmentsInfo.Create(2, "achievements_relics", 5, 5, 30, 1000));
        Achievments.ACHIEVMENTS_INFO.Add(AchievmentsInfo.Create(3, "achievements_reborn", 2, 5, 200, 500));
        Achievments.ACHIEVMENTS_INFO.Add(AchievmentsInfo.Create(4, "achievements_mine", 3, 1, 100, 500));
        Achievments.ACHIEVMENTS_INFO.Add(AchievmentsInfo.Create(5, "achievements_equipment", 10, 10, 100, 500));
        Achievments.ACHIEVMENTS_INFO.Add(AchievmentsInfo.Create(6, "achievements_trainning", 3, 3, 200, 500));
        Achievments.ACHIEVMENTS_INFO.Add(AchievmentsInfo.Create(7, "achievements_adventure", 20, 20, 200, 500));
        Achievments.ACHIEVMENTS_INFO.Add(AchievmentsInfo.Create(8, "achievements_monster_demon", 1, 2, 75, 100));
        Achievments.ACHIEVMENTS_INFO.Add(AchievmentsInfo.Create(9, "achievements_monster_beast", 1, 2, 75, 100));
        Achievments.ACHIEVMENTS_INFO.Add(AchievmentsInfo.Create(10, "achievements_monster_ghost", 1, 2, 75, 100));
        Achievments.ACHIEVMENTS_INFO.Add(AchievmentsInfo.Create(11, "achievements_monster_undead", 1, 2, 75, 100));
        Achievments.ACHIEVMENTS_INFO.Add(AchievmentsInfo.Create(12, "achievements_monster_goldup", 10, 50, 2000, 10));
        Achievments.ACHIEVMENTS_INFO.Add(AchievmentsInfo.Create(13, "achievements_monster_soulup", 1, 20, 5000, 10));
        Achievments.ACHIEVMENTS_INFO.Add(AchievmentsInfo.Create(14, "achievements_mine_goldup", 10, 50, 200, 10));
        Achievments.ACHIEVMENTS_INFO.Add(AchievmentsInfo.Create(15, "achievements_mine_soulup", 1, 20, 500, 10));
        Achievments.ACHIEVMENTS_INFO.Add(AchievmentsInfo.Create(16, "achievements_boss_kill", 1, 5, 400, 50));
        Achievments.ACHIEVMENTS_INFO.Add(AchievmentsInfo.Create(17, "achievements_demon_kill", 10, 50, 520, 20));
        Achievments.ACHIEVMENTS_INFO.Add(AchievmentsInfo.Create(18, "achievements_beast_kill", 10, 50, 520, 20));
        Achievments.ACHIEVMENTS_INFO.Add(AchievmentsInfo.Create(19, "achievements_ghost_kill", 10, 50, 520, 20));
        Achievments.ACHIEVMENTS_INFO.Add(AchievmentsInfo.Create(20, "achievements_undead_kill", 10, 50, 520, 20));
        Achievments.ACHIEVMENTS_INFO.Add(AchievmentsInfo.Create(21, "achievements_sword", 1, 10, 100, 20));
        Achievments.ACHIEVMENTS_INFO.Add(AchievmentsInfo.Create(22, "achievements_shield", 1, 10, 100, 20));
        Achievments.ACHIEVMENTS_INFO.Add(AchievmentsInfo.Create(23, "achievements_wand", 1, 10, 100, 20));
        Achievments.ACHIEVMENTS_INFO.Add(AchievmentsInfo.Create(24, "achievements_reinforce_01", 1, 10, 100, 50));
        Achievments.ACHIEVMENTS_INFO.Add(AchievmentsInfo.Create(25, "achievements_reinforce_02", 1, 9, 100, 60));
        Achievments.ACHIEVMENTS_INFO.Add(AchievmentsInfo.Create(26, "achievements_reinforce_03", 1, 8, 100, 70));
        Achievments.ACHIEVMENTS_INFO.Add(AchievmentsInfo.Create(27, "achievements_reinforce_04", 1, 7, 100, 80));
        Achievments.ACHIEVMENTS_INFO.Add(AchievmentsInfo.Create(28, "achievements_reinforce_05", 1, 6, 100, 90));
        Achievments.ACHIEVMENTS_INFO.Add(AchievmentsInfo.Create(29, "achievements_reinforce_06", 1, 5, 100, 100));
        Achievments.ACHIEVMENTS_INFO.Add(AchievmentsInfo.Create(30, "achievements_reinforce_07", 1, 4, 100, 150));
        Achievments.ACHIEVMENTS_INFO.Add(AchievmentsInfo.Create(31, "achievements_reinforce_08", 1, 3, 100, 200));
        Achievments.ACHIEVMENTS_INFO.Add(AchievmentsInfo.Create(32, "achievements_reinforce_09", 1, 2, 100, 250));
        Achievments.ACHIEVMENTS_INFO.Add(AchievmentsInfo.Create(33, "achievements_reinforce_10", 1, 1, 100, 300));
        Achievments.ACHIEVMENTS_INFO.Add(AchievmentsInfo.Create(34, "achievements_trainning_2star", 1, 3, 200, 50));
        Achievments.ACHIEVMENTS_INFO.Add(AchievmentsInfo.Create(35, "achievements_trainning_3star", 1, 3, 200, 100));
        Achievments.ACHIEVMENTS_INFO.Add(AchievmentsInfo.Create(36, "achievements_trainning_4star", 1, 3, 200, 200));
        Achievments.ACHIEVMENTS_INFO.Add(AchievmentsInfo.Create(37, "achievements_trainning_5star", 1, 2, 200, 300));
        Achievments.ACHIEVMENTS_INFO.Add(AchievmentsInfo.Create(38, "achievements_trainning_6star", 1, 1, 200, 500));
        Achievments.ACHIEVMENTS_INFO.Add(AchievmentsInfo.Create(39, "achievements_cursedmine_challenge", 1, 5, 200, 200));
        Achievments.ACHIEVMENTS_INFO.Add(AchievmentsInfo.Create(40, "achievements_cursedmine_demon_kill", 10, 100, 1000, 30));
        Achievments.ACHIEVMENTS_INFO.Add(AchievmentsInfo.Create(41, "achievements_cursedmine_beast_kill", 10, 100, 1000, 30));
        Achievments.ACHIEVMENTS_INFO.Add(AchievmentsInfo.Create(42, "achievements_cursedmine_ghost_kill", 10, 100, 1000, 30));
        Achievments.ACHIEVMENTS_INFO.Add(AchievmentsInfo.Create(43, "achievements_cursedmine_undead_kill", 10, 100, 1000, 30));
        Achievments.ACHIEVMENTS_INFO.Add(AchievmentsInfo.Create(44, "achievements_pvp_challenge", 1, 10, 200, 200));
        Achievments.ACHIEVMENTS_INFO.Add(AchievmentsInfo.Create(45, "achievements_pvp_win", 1, 5, 200, 300));
        Achievments.ACHIEVMENTS_INFO.Add(AchievmentsInfo.Create(46, "achievements_stageclimb_challenge", 1, 1, 200, 100));
        Achievments.ACHIEVMENTS_INFO.Add(AchievmentsInfo.Create(47, "achievements_spelltower_fire", 1, 5, 10, 500));        
        Achievments.ACHIEVMENTS_INFO.Add(AchievmentsInfo.Create(48, "achievements_spelltower_water", 1, 5, 10, 500));
        Achievments.ACHIEVMENTS_INFO.Add(AchievmentsInfo.Create(49, "achievements_spelltower_tree", 1, 5, 10, 500));
        Achievments.ACHIEVMENTS_INFO.Add(AchievmentsInfo.Create(50, "achievements_spelltower_metal", 1, 5, 10, 500));
        Achievments.ACHIEVMENTS_INFO.Add(AchievmentsInfo.Create(51, "achievements_spelltower_ground", 1, 5, 10, 500));
        Achievments.ACHIEVMENTS_INFO.Add(AchievmentsInfo.Create(52, "achievements_monstersround_challenge", 1, 10, 200, 200));
        Achievments.ACHIEVMENTS_INFO.Add(AchievmentsInfo.Create(53, "achievements_monstersround_win", 1, 5, 200, 300));
    }

    private void LoadMailboxReward()
    {
        Mailbox.MAIL_NORMAL_REWARD_INFO_LIST.Clear();
        Mailbox.MAILBOX_REWARD_LANG_DIC.Clear();

        Mailbox.MAIL_NORMAL_REWARD_INFO_LIST.Add((int) eMAILBOX_TITLE_TYPE.BEGIN, MailboxRewardInfo.Create((int) eMAILBOX_TITLE_TYPE.BEGIN, "mailbox_reaward_begin", 1500, 0, 20, 0, 0, 0, 1, 3, 1));
        Mailbox.MAIL_NORMAL_REWARD_INFO_LIST.Add((int) eMAILBOX_TITLE_TYPE.DAILY_MON, MailboxRewardInfo.Create((int) eMAILBOX_TITLE_TYPE.DAILY_MON, "mailbox_reaward_daily_mon", 1000, 0, 0, 0, 0, 0, 0, 0, 0));
        Mailbox.MAIL_NORMAL_REWARD_INFO_LIST.Add((int) eMAILBOX_TITLE_TYPE.DAILY_TUE, MailboxRewardInfo.Create((int) eMAILBOX_TITLE_TYPE.DAILY_TUE, "mailbox_reaward_daily_tue", 1000, 0, 0, 0, 0, 0, 0, 0, 0));
        Mailbox.MAIL_NORMAL_REWARD_INFO_LIST.Add((int) eMAILBOX_TITLE_TYPE.DAILY_WED, MailboxRewardInfo.Create((int) eMAILBOX_TITLE_TYPE.DAILY_WED, "mailbox_reaward_daily_wed", 1000, 0, 0, 0, 0, 0, 0, 0, 0));
        Mailbox.MAIL_NORMAL_REWARD_INFO_LIST.Add((int) eMAILBOX_TITLE_TYPE.DAILY_THU, MailboxRewardInfo.Create((int) eMAILBOX_TITLE_TYPE.DAILY_THU, "mailbox_reaward_daily_thu", 1000, 0, 0, 0, 0, 0, 0, 0, 0));
        Mailbox.MAIL_NORMAL_REWARD_INFO_LIST.Add((int) eMAILBOX_TITLE_TYPE.DAILY_FRI, MailboxRewardInfo.Create((int) eMAILBOX_TITLE_TYPE.DAILY_FRI, "mailbox_reaward_daily_fri", 2000, 0, 0, 0, 0, 0, 0, 0, 0));
        Mailbox.MAIL_NORMAL_REWARD_INFO_LIST.Add((int) eMAILBOX_TITLE_TYPE.DAILY_SAT, MailboxRewardInfo.Create((int) eMAILBOX_TITLE_TYPE.DAILY_SAT, "mailbox_reaward_daily_sat", 2000, 0, 0, 0, 0, 0, 0, 0, 0));
        Mailbox.MAIL_NORMAL_REWARD_INFO_LIST.Add((int) eMAILBOX_TITLE_TYPE.DAILY_SUN, MailboxRewardInfo.Create((int) eMAILBOX_TITLE_TYPE.DAILY_SUN, "mailbox_reaward_daily_sun", 1600, 0, 0, 0, 0, 0, 0, 0, 0));
        Mailbox.MAIL_NORMAL_REWARD_INFO_LIST.Add((int) eMAILBOX_TITLE_TYPE.REVIVE, MailboxRewardInfo.Create((int) eMAILBOX_TITLE_TYPE.REVIVE, "mailbox_reaward_revive", 1000, 0, 10, 1, 5, 1, 0, 0, 0));
        Mailbox.MAIL_NORMAL_REWARD_INFO_LIST.Add((int) eMAILBOX_TITLE_TYPE.TUTORIAL, MailboxRewardInfo.Create((int) eMAILBOX_TITLE_TYPE.TUTORIAL, "mailbox_reaward_tutorial", 1000, 0, 0, 0, 0, 0, 0, 0, 0));
        Mailbox.MAIL_NORMAL_REWARD_INFO_LIST.Add((int) eMAILBOX_TITLE_TYPE.PVP, MailboxRewardInfo.Create((int) eMAILBOX_TITLE_TYPE.PVP, "mailbox_reaward_pvp", 1000, 0, 0, 1, 5, 1, 0, 0, 0));
        Mailbox.MAIL_NORMAL_REWARD_INFO_LIST.Add((int) eMAILBOX_TITLE_TYPE.STAR_5, MailboxRewardInfo.Create((int) eMAILBOX_TITLE_TYPE.STAR_5, "mailbox_reaward_5star", 2000, 0, 0, 0, 0, 0, 0, 0, 0));
        Mailbox.MAIL_NORMAL_REWARD_INFO_LIST.Add((int) eMAILBOX_TITLE_TYPE.STAR_6, MailboxRewardInfo.Create((int) eMAILBOX_TITLE_TYPE.STAR_6, "mailbox_reward_6star", 3000, 0, 0, 0, 0, 0, 0, 0, 0));
        Mailbox.MAIL_NORMAL_REWARD_INFO_LIST.Add((int) eMAILBOX_TITLE_TYPE.CURSED_MINE, MailboxRewardInfo.Create((int) eMAILBOX_TITLE_TYPE.CURSED_MINE, "mailbox_reward_cursedmine", 1000, 0, 0, 0, 0, 0, 0, 0, 0));
        Mailbox.MAIL_NORMAL_REWARD_INFO_LIST.Add((int) eMAILBOX_TITLE_TYPE.STAGE_CLIMP, MailboxRewardInfo.Create((int) eMAILBOX_TITLE_TYPE.STAGE_CLIMP, "mailbox_reward_stageclimb", 1000, 0, 0, 0, 0, 0, 0, 0, 0));
        Mailbox.MAIL_NORMAL_REWARD_INFO_LIST.Add((int) eMAILBOX_TITLE_TYPE.REINFORCE, MailboxRewardInfo.Create((int) eMAILBOX_TITLE_TYPE.REINFORCE, "mailbox_reward_reinforce", 500, 0, 50, 0, 0, 0, 0, 0, 0));
        Mailbox.MAIL_NORMAL_REWARD_INFO_LIST.Add((int) eMAILBOX_TITLE_TYPE.MONSTERS_ROUND, MailboxRewardInfo.Create((int) eMAILBOX_TITLE_TYPE.MONSTERS_ROUND, "mailbox_reward_monstersround", 2000, 0, 0, 0, 0, 0, 0, 0, 0));
        Mailbox.MAIL_NORMAL_REWARD_INFO_LIST.Add((int) eMAILBOX_TITLE_TYPE.EVENT_DEVIL, MailboxRewardInfo.Create((int) eMAILBOX_TITLE_TYPE.EVENT_DEVIL, "mailbox_reward_devil", 1000, 0, 0, 0, 0, 0, 0, 0, 0));

        Mailbox.MAIL_NORMAL_REWARD_INFO_LIST.Add(300, MailboxRewardInfo.Create(300, string.Empty, 3000, 0, 200, 0, 0, 0, 0, 0, 0));

        Mailbox.MAILBOX_REWARD_LANG_DIC.Add((int) eMAILBOX_TITLE_TYPE.BEGIN, (int) Localization.MAILBOX_REWARD_TITLE_BEGIN);

        Mailbox.MAILBOX_REWARD_LANG_DIC.Add((int) eMAILBOX_TITLE_TYPE.DAILY_MON, (int) Localization.MAILBOX_REWARD_TITLE_DAILY);
        Mailbox.MAILBOX_REWARD_LANG_DIC.Add((int) eMAILBOX_TITLE_TYPE.DAILY_TUE, (int) Localization.MAILBOX_REWARD_TITLE_DAILY);
        Mailbox.MAILBOX_REWARD_LANG_DIC.Add((int) eMAILBOX_TITLE_TYPE.DAILY_WED, (int) Localization.MAILBOX_REWARD_TITLE_DAILY);
        Mailbox.MAILBOX_REWARD_LANG_DIC.Add((int) eMAILBOX_TITLE_TYPE.DAILY_THU, (int) Localization.MAILBOX_REWARD_TITLE_DAILY);
        Mailbox.MAILBOX_REWARD_LANG_DIC.Add((int) eMAILBOX_TITLE_TYPE.DAILY_FRI, (int) Localization.MAILBOX_REWARD_TITLE_DAILY);
        Mailbox.MAILBOX_REWARD_LANG_DIC.Add((int) eMAILBOX_TITLE_TYPE.DAILY_SAT, (int) Localization.MAILBOX_REWARD_TITLE_DAILY);
        Mailbox.MAILBOX_REWARD_LANG_DIC.Add((int) eMAILBOX_TITLE_TYPE.DAILY_SUN, (int) Localization.MAILBOX_REWARD_TITLE_DAILY);

        Mailbox.MAILBOX_REWARD_LANG_DIC.Add((int) eMAILBOX_TITLE_TYPE.REVIVE, (int) Localization.MAILBOX_REWARD_TITLE_REVIVE);
        Mailbox.MAILBOX_REWARD_LANG_DIC.Add((int) eMAILBOX_TITLE_TYPE.TUTORIAL, (int) Localization.MAILBOX_REWARD_TITLE_TUTORIAL);
        Mailbox.MAILBOX_REWARD_LANG_DIC.Add((int) eMAILBOX_TITLE_TYPE.PVP, (int) Localization.MAILBOX_REWARD_TITLE_PVP);
        Mailbox.MAILBOX_REWARD_LANG_DIC.Add((int) eMAILBOX_TITLE_TYPE.STAR_5, (int) Localization.MAILBOX_REWARD_TITLE_STAR_5);
        Mailbox.MAILBOX_REWARD_LANG_DIC.Add((int) eMAILBOX_TITLE_TYPE.STAR_6, (int) Localization.MAILBOX_REWARD_TITLE_STAR_6);
        Mailbox.MAILBOX_REWARD_LANG_DIC.Add((int) eMAILBOX_TITLE_TYPE.CURSED_MINE, (int) Localization.MAILBOX_REWARD_TITLE_CURSED_MINE);
        Mailbox.MAILBOX_REWARD_LANG_DIC.Add((int) eMAILBOX_TITLE_TYPE.STAGE_CLIMP, (int) Localization.MAILBOX_REWARD_TITLE_STAGE_CLIMP);
        Mailbox.MAILBOX_REWARD_LANG_DIC.Add((int) eMAILBOX_TITLE_TYPE.REINFORCE, (int) Localization.MAILBOX_REWARD_TITLE_REINFORCE);
        Mailbox.MAILBOX_REWARD_LANG_DIC.Add((int) eMAILBOX_TITLE_TYPE.MONSTERS_ROUND, (int) Localization.MAILBOX_REWARD_TITLE_MONSTERS_ROUND);
        Mailbox.MAILBOX_REWARD_LANG_DIC.Add((int) eMAILBOX_TITLE_TYPE.EVENT_DEVIL, (int) Localization.MAILBOX_REWARD_TITLE_EVENT_DEVIL);

        Mailbox.MAILBOX_REWARD_LANG_DIC.Add(100, 6);
        Mailbox.MAILBOX_REWARD_LANG_DIC.Add(101, 7);
        Mailbox.MAILBOX_REWARD_LANG_DIC.Add(102, 8);
        Mailbox.MAILBOX_REWARD_LANG_DIC.Add(103, 10);
        Mailbox.MAILBOX_REWARD_LANG_DIC.Add(104, 12);
        Mailbox.MAILBOX_REWARD_LANG_DIC.Add(105, 21);
        Mailbox.MAILBOX_REWARD_LANG_DIC.Add(106, 18);
        Mailbox.MAILBOX_REWARD_LANG_DIC.Add(107, 22);
        Mailbox.MAILBOX_REWARD_LANG_DIC.Add(108, 15);
        Mailbox.MAILBOX_REWARD_LANG_DIC.Add(109, 16);

        Mailbox.MAILBOX_REWARD_LANG_DIC.Add(200, 17);
        Mailbox.MAILBOX_REWARD_LANG_DIC.Add(201, 17);
        Mailbox.MAILBOX_REWARD_LANG_DIC.Add(202, 17);
        Mailbox.MAILBOX_REWARD_LANG_DIC.Add(203, 17);

        Mailbox.MAILBOX_REWARD_LANG_DIC.Add(300, 29);

        Mailbox.MAILBOX_REWARD_LANG_DIC.Add(350, 31);
        Mailbox.MAILBOX_REWARD_LANG_DIC.Add(351, 31);
        Mailbox.MAILBOX_REWARD_LANG_DIC.Add(352, 30);
        Mailbox.MAILBOX_REWARD_LANG_DIC.Add(353, 30);


        Mailbox.MAIL_COUPON_REWARD_INFO_LIST.Clear();

        Mailbox.MAIL_COUPON_REWARD_INFO_LIST.Add(MailboxRewardInfo.Create(0, "coupon_base", 30000, 0, 0, 0, 0, 0, 1, 5, 0));
        Mailbox.MAIL_COUPON_REWARD_INFO_LIST.Add(MailboxRewardInfo.Create(1, "coupon_hung1", 10000, 0, 0, 0, 0, 0, 0, 0, 0));
        Mailbox.MAIL_COUPON_REWARD_INFO_LIST.Add(MailboxRewardInfo.Create(2, "coupon_hung2", 150000, 0, 0, 0, 0, 0, 0, 0, 0));
        Mailbox.MAIL_COUPON_REWARD_INFO_LIST.Add(MailboxRewardInfo.Create(3, "coupon_hung3", 3000, 0, 0, 0, 0, 0, 0, 0, 0));
    }

    private void LoadContentInfo()
    {
        EndContent.CONTENT_INFO.Clear();
        EndContent.CONTENT_INFO.Add(ContentInfo.Create((int) CONTENTS_TYPE.REWARD_RUBY, "contents_reward_win_ruby", 20, 0, 0));
        EndContent.CONTENT_INFO.Add(ContentInfo.Create((int) CONTENTS_TYPE.RESET_ENEMYLIST, "contents_reset_enemylist", 100, 0, 0));
        EndContent.CONTENT_INFO.Add(ContentInfo.Create((int) CONTENTS_TYPE.TICKET, "contents_ticket", 200, 0, 0));
    }
}
