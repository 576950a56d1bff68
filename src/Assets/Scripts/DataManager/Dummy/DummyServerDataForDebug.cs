/*
 * Saves player progress into Unity PlayerPrefs and rebuilds the StatesCurrent and StatesResources
 * state from it at startup. InitLocalDataLoadForTest runs the whole load. It first wipes stored
 * keys when the version marker differs, then calls one private Load method per area in a fixed
 * order, and finishes with derived stat updates and refresh timers. Game code calls the public
 * Save methods after each change, and several of them are aliases that rewrite a whole list. Lists
 * are kept as text, one record per line with fields joined by '|', and times are kept as six
 * '|'-separated date parts that the loaders parse back into DateTime values.
 */
using GPresto.Protector.Variables;
using System;
using UnityEngine;

public class DummyServerDataForDebug : Singleton<DummyServerDataForDebug>
{
    /// <summary>
    /// Every constant below is a PlayerPrefs key whose text matches its name; changing a value
    /// makes data already stored under the old key unreachable.
    /// </summary>
    private const string VERSION = "VERSION";
    private const string CASH_FOR_DEBUG = "CASH_FOR_DEBUG";
    private const string RUBY = "RUBY";
    private const string GOLD = "GOLD";
    private const string IRON = "IRON";
    private const string SOUL = "SOUL";
    private const string STAGE_NUM = "STAGE_NUM";
    private const string MONSTER_LIST = "MONSTER_LIST";
    private const string MONSTER_LIST_MAX_COUNT = "MONSTER_LIST_MAX_COUNT";
    private const string MINE_LIST = "MINE_LIST";
    private const string MINE_TIME_LIST = "MINE_TIME_LIST";
    private const string MINE_LIST_MAX_COUNT = "MINE_LIST_MAX_COUNT";
    private const string RELIC_LIST = "RELIC_LIST";
    private const string RELIC_LIST_MAX_COUNT = "RELIC_LIST_MAX_COUNT";
    private const string TRAINING_LIST = "TRAINING_LIST";
    private const string TRAINING_TIME_LIST = "TRAINING_TIME_LIST";
    private const string TRAINING_LIST_MAX_COUNT = "TRAINING_LIST_MAX_COUNT";
    private const string EQUIPMENT_LIST = "EQUIPMENT_LIST";
    private const string SKILL_LIST = "SKILL_LIST";
    private const string SKILL_TIME_LIST = "SKILL_TIME_LIST";
    private const string REFRESH_TIME_MONSTER = "REFRESH_TIME_MONSTER";
    private const string REFRESH_REMAIN_TIME_MONSTER = "REFRESH_REMAIN_TIME_MONSTER";
    private const string REFRESH_TIME_RELIC = "REFRESH_TIME_RELIC";
    private const string REFRESH_REMAIN_TIME_RELIC = "REFRESH_REMAIN_TIME_RELIC";
    private const string REBIRTH_COUNT = "REBIRTH_COUNT";
    private const string TUTORIAL_STEP = "TUTORIAL_STEP";
    private const string TEMP_SAVE = "TEMP_SAVE";

    public DummyServerDataForDebug()
    {
    }

    /// <summary>
    /// Returns true on every path. Load order matters: equipment is loaded before monsters
    /// recompute stats from it, mines before their gold revenue is set, and refresh times come
    /// last. The loaders branch on StatesCurrent.IS_NEW_USER, which this method reads only through
    /// them and never sets.
    /// </summary>
    public bool InitLocalDataLoadForTest()
    {
        // A stored marker other than "V100", for example "V099", clears every key; a missing
        // marker clears them too, so a first run starts from empty prefs.
        if (PlayerPrefs.HasKey(DummyServerDataForDebug.VERSION))
        {
            if (!PlayerPrefs.GetString(DummyServerDataForDebug.VERSION).Equals("V100"))
            {
                PlayerPrefs.DeleteAll();
            }
        }
        else
        {
            PlayerPrefs.DeleteAll();
        }
        // The marker is rewritten after any wipe so the next start keeps the data saved from now
        // on.
        PlayerPrefs.SetString(DummyServerDataForDebug.VERSION, "V100");

        bool bnewUser = true;

        LoadDefaultData();
        LoadStage();
        LoadResource();
        LoadMonster();
        LoadMine();
        LoadTraining();
        LoadSkill();
        LoadDugeon();
        LoadRelic();
        LoadEquipmentList();
        LoadRebirthCount();
        LoadTutorialState();
        LoadCash();

        // Runs after LoadEquipmentList so each monster's stats include the equipment list just
        // rebuilt.
        for (int i = 0; i < StatesCurrent.MONSTER_LIST.Count; ++i)
        {
            StatesCurrent.MONSTER_LIST[i].UpdatePlayerStatByEquipment();
        }

        // Revenue is derived only after LoadMine has created every mine.
        for (int i = 0; i < StatesCurrent.MINE_LIST.Count; ++i)
        {
            StatesCurrent.MINE_LIST[i].SetRevenueGold();
        }

        LoadRefreshTime();

        // These calls replace the slot limits read by LoadMonster and LoadRelic with 149; the
        // monster limit key is not rewritten here, only the monster list through SaveAddMonster.
        StatesCurrent.SetMaxMonsterList(149);
        StatesCurrent.SetMaxRelicList(149);
        
        // Writes the monster list once after the full load, so the stored text matches the freshly
        // built objects.
        SaveAddMonster();

        return bnewUser;
    }

    private void LoadDefaultData()
    {
    }

    public void SaveRebirthCount()
    {

        PlayerPrefs.SetInt(DummyServerDataForDebug.REBIRTH_COUNT, StatesCurrent.REBIRTH_COUNT);
        PlayerPrefs.Save();
    }

    public void SaveTutorialState()
    {
        // Stored as "<step>-<special>", so step 3 with special 1 gives "3-1"; LoadTutorialState
        // hands this string to DataManager.LoadTutorialStep for parsing.
        PlayerPrefs.SetString(DummyServerDataForDebug.TUTORIAL_STEP, StatesCurrent.GetTutorialStep().ToString() + "-" + StatesCurrent.GetTutorialStepSpecial());
        PlayerPrefs.Save();
    }

    private void LoadRebirthCount()
    {
        // When the key is missing, the in-memory REBIRTH_COUNT is left unchanged.
        if (PlayerPrefs.HasKey(DummyServerDataForDebug.REBIRTH_COUNT))
        {
            StatesCurrent.REBIRTH_COUNT = PlayerPrefs.GetInt(DummyServerDataForDebug.REBIRTH_COUNT);
        }
    }

    private void LoadTutorialState()
    {
        if (PlayerPrefs.HasKey(DummyServerDataForDebug.TUTORIAL_STEP))
        {
            Singleton<DataManager>.Instance.LoadTutorialStep(PlayerPrefs.GetString(DummyServerDataForDebug.TUTORIAL_STEP));
        }
    }

    public void SaveStage()
    {
        PlayerPrefs.SetInt(DummyServerDataForDebug.STAGE_NUM, StatesCurrent.MAIN_STAGE);
        PlayerPrefs.Save();
    }

    private void LoadStage()
    {
        if (PlayerPrefs.HasKey(DummyServerDataForDebug.STAGE_NUM))
        {
            // PlayerPrefs holds a plain int, and the cast turns it back into the GPInt type that
            // the stage field uses.
            StatesCurrent.MAIN_STAGE = (GPInt)PlayerPrefs.GetInt(DummyServerDataForDebug.STAGE_NUM);
        }
    }

    public void SaveCash()
    {
        // Stored as text because PlayerPrefs has no 64-bit integer type. Unlike the other savers,
        // this one does not call PlayerPrefs.Save, so the value reaches disk with the next Save
        // call elsewhere or when Unity writes prefs itself.
        PlayerPrefs.SetString(DummyServerDataForDebug.CASH_FOR_DEBUG, StatesResources.CASH_FOR_DEBUG.ToString());
    }

    private void LoadCash()
    {
        if (PlayerPrefs.HasKey(DummyServerDataForDebug.CASH_FOR_DEBUG))
        {
            // ulong.Parse throws on text that is not an unsigned whole number.
            StatesResources.CASH_FOR_DEBUG = ulong.Parse(PlayerPrefs.GetString(DummyServerDataForDebug.CASH_FOR_DEBUG));
        }
    }

    /// <summary>
    /// resType picks one resource: 0 is gold, 1 ruby, 2 soul and 3 iron. Any other value writes
    /// nothing but still flushes prefs.
    /// </summary>
    public void SaveResource(int resType, int saveType = 0)
    {
        if (resType == 0)
        {
            PlayerPrefs.SetString(DummyServerDataForDebug.GOLD, StatesResources.GOLD.ToString());
        }
        else if (resType == 1)
        {
            PlayerPrefs.SetString(DummyServerDataForDebug.RUBY, StatesResources.RUBY.ToString());
        }       
        else if (resType == 3)
        {
            PlayerPrefs.SetString(DummyServerDataForDebug.IRON, StatesResources.IRON.ToString());
        }       
        else if (resType == 2)
        {
            PlayerPrefs.SetString(DummyServerDataForDebug.SOUL, StatesResources.SOUL.ToString());
        }      

        PlayerPrefs.Save();
    }

    private void LoadResource()
    {
        if (PlayerPrefs.HasKey(DummyServerDataForDebug.GOLD))
        {
            // Each resource is read only when its key exists, so a missing key keeps the in-memory
            // value. The stored text is parsed as ulong and wrapped in GPULong.
            StatesResources.GOLD = (GPULong)ulong.Parse(PlayerPrefs.GetString(DummyServerDataForDebug.GOLD));
        }

        if (PlayerPrefs.HasKey(DummyServerDataForDebug.RUBY))
        {
            StatesResources.RUBY = (GPULong)ulong.Parse(PlayerPrefs.GetString(DummyServerDataForDebug.RUBY));
        }

        if (PlayerPrefs.HasKey(DummyServerDataForDebug.IRON))
        {
            StatesResources.IRON = (GPULong)ulong.Parse(PlayerPrefs.GetString(DummyServerDataForDebug.IRON));
        }

        if (PlayerPrefs.HasKey(DummyServerDataForDebug.SOUL))
        {
            StatesResources.SOUL = (GPULong)ulong.Parse(PlayerPrefs.GetString(DummyServerDataForDebug.SOUL));
        }
    }

    /// <summary>
    /// The add, remove and update entry points all rewrite the entire monster list.
    /// </summary>
    public void SaveAddMonster()
    {
        SaveMonster();
    }

    public void SaveRemoveMonster()
    {
        SaveMonster();
    }

    public void SaveUpdateMonster()
    {
        SaveMonster();
    }

    /// <summary>
    /// Writes one line per monster with eleven '|'-separated fields in this order: dictionary
    /// index, server index, grade, gold level, soul level, three equipment indices, then mine,
    /// training and dungeon indices. A record with dictionary index 3 and nothing assigned looks
    /// like "3|0|1|1|0|-1|-1|-1|-1|-1|-1". LoadMonster reads fields by position, so the order here
    /// and there must change together.
    /// </summary>
    private void SaveMonster()
    {
        int monsterCountMax = StatesCurrent.MONSTER_LIST.Count;
        string valueList = string.Empty;
        for (int i = 0; i < monsterCountMax; ++i)
        {
            valueList += StatesCurrent.MONSTER_LIST[i].GetMonsterDicIndex(); valueList += "|";
            valueList += StatesCurrent.MONSTER_LIST[i].GetServerIndex(); valueList += "|";
            valueList += StatesCurrent.MONSTER_LIST[i].GetMonsterGrade(); valueList += "|";
            valueList += StatesCurrent.MONSTER_LIST[i].CURRENT_GOLD_LV; valueList += "|";
            valueList += StatesCurrent.MONSTER_LIST[i].CURRENT_SOUL_LV; valueList += "|";
            valueList += StatesCurrent.MONSTER_LIST[i].GetEquipmentIndex(0); valueList += "|";
            valueList += StatesCurrent.MONSTER_LIST[i].GetEquipmentIndex(1); valueList += "|";
            valueList += StatesCurrent.MONSTER_LIST[i].GetEquipmentIndex(2); valueList += "|";
            valueList += StatesCurrent.MONSTER_LIST[i].GetBelongMineIndex(); valueList += "|";
            valueList += StatesCurrent.MONSTER_LIST[i].GetBelongTrainningIndex(); valueList += "|";
            valueList += StatesCurrent.MONSTER_LIST[i].GetBelongDungeonIndex();

            // Leaving out the newline after the last record keeps Split('\n') from producing an
            // empty trailing entry.
            if (i != monsterCountMax - 1)
                valueList += "\n";
        }

        PlayerPrefs.SetString(DummyServerDataForDebug.MONSTER_LIST, valueList);
        PlayerPrefs.Save();
    }

    public void SaveMonsterSlot()
    {
        PlayerPrefs.SetInt(DummyServerDataForDebug.MONSTER_LIST_MAX_COUNT, StatesCurrent.GetMaxMonsterList());
        PlayerPrefs.Save();
    }

    /// <summary>
    /// New users get a six-slot limit and two starting heroes, chosen by GetRandomIndexDicHero with
    /// arguments 1 and 2. Returning users rebuild each monster from its saved line.
    /// </summary>
    private void LoadMonster()
    {
        StatesCurrent.MONSTER_LIST.Clear();

        if (StatesCurrent.IS_NEW_USER)
        {
            // The six-slot limit is saved at once so later loads can read it back.
            StatesCurrent.SetMaxMonsterList(6);
            SaveMonsterSlot();

            int indexDicHeroPawn = Monster.GetRandomIndexDicHero(1);
            StatesCurrent.MONSTER_LIST.Add(Monster.DIC_HERO[indexDicHeroPawn].CreateToLoad(0, 0, 1, 1, 0, -1, -1, -1, -1, -1, -1, -1, -1));
            Monster.DIC_HERO[indexDicHeroPawn].SetCollectState(1, false);

            int indexDicHeroRook = Monster.GetRandomIndexDicHero(2);
            StatesCurrent.MONSTER_LIST.Add(Monster.DIC_HERO[indexDicHeroRook].CreateToLoad(1, 1, 1, 1, 0, -1, -1, -1, -1, -1, -1, -1, -1));
            Monster.DIC_HERO[indexDicHeroRook].SetCollectState(1, false);

            // The first hero in the list becomes leader, then the two-hero list is written so the
            // next load takes the returning-user path with data present.
            StatesCurrent.SetLeaderMonsterIndex(0, true);
            SaveAddMonster();
        }
        else
        {
            // GetInt returns 0 when the key was never written.
            StatesCurrent.SetMaxMonsterList(PlayerPrefs.GetInt(DummyServerDataForDebug.MONSTER_LIST_MAX_COUNT));

            string[] copysValues = PlayerPrefs.GetString(DummyServerDataForDebug.MONSTER_LIST).Split('\n');
            for (int i = 0; i < copysValues.Length; ++i)
            {
                string[] signalCharacterValues = copysValues[i].Split('|');
                // Field 0 selects the DIC_HERO template. The list position i, not the stored
                // server index, is passed first, then fields 1 to 7, then two -1 values, then
                // fields 8 to 10.
                StatesCurrent.MONSTER_LIST.Add(Monster.DIC_HERO[int.Parse(signalCharacterValues[0])].CreateToLoad(i, int.Parse(signalCharacterValues[1]), int.Parse(signalCharacterValues[2]), int.Parse(signalCharacterValues[3]), int.Parse(signalCharacterValues[4]), int.Parse(signalCharacterValues[5]), int.Parse(signalCharacterValues[6]), int.Parse(signalCharacterValues[7]), -1, -1, int.Parse(signalCharacterValues[8]), int.Parse(signalCharacterValues[9]), int.Parse(signalCharacterValues[10])));
                // Field 2, the saved grade, is passed to SetCollectState on that dictionary entry.
                Monster.DIC_HERO[int.Parse(signalCharacterValues[0])].SetCollectState(int.Parse(signalCharacterValues[2]), false);
            }
        }
    }

    /// <summary>
    /// Both mine entry points rewrite the whole mine list; start times are kept separately by
    /// SaveMineTime.
    /// </summary>
    public void SaveUpdateMine()
    {
        SaveMine();
    }

    public void SaveAddMine()
    {
        SaveMine();
    }

    /// <summary>
    /// Each start time is written as six numeric parts that LoadMineTime passes straight to the
    /// DateTime constructor. Line i must belong to MINE_LIST[i], because the loader matches lines
    /// to mines by position.
    /// </summary>
    public void SaveMineTime()
    {
        string valueList = string.Empty;

        for (int i = 0; i < StatesCurrent.MINE_LIST.Count; ++i)
        {
            valueList += StatesCurrent.MINE_LIST[i].START_TIME.ToString("yyyy|MM|dd|HH|mm|ss");

            // The separator test uses the slot limit rather than the list count, so no newline
            // follows the entry at GetMaxMineList() - 1.
            if (i != StatesCurrent.GetMaxMineList() - 1)
                valueList += "\n";
        }

        PlayerPrefs.SetString(DummyServerDataForDebug.MINE_TIME_LIST, valueList);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Iterates up to GetMaxMineList(), so MINE_LIST must hold at least that many entries. Each
    /// line has six fields (index, gold level, soul level, three monster indices) and ends with
    /// '|'. Splitting a line therefore yields seven parts with an empty last one, which LoadMine
    /// ignores. The slot limit is stored alongside.
    /// </summary>
    private void SaveMine()
    {
        string valueList = string.Empty;

        for (int i = 0; i < StatesCurrent.GetMaxMineList(); ++i)
        {
            valueList += StatesCurrent.MINE_LIST[i].Index; valueList += "|";
            valueList += StatesCurrent.MINE_LIST[i].CURRENT_GOLD_LV; valueList += "|";
            valueList += StatesCurrent.MINE_LIST[i].CURRENT_SOUL_LV; valueList += "|";
            valueList += StatesCurrent.MINE_LIST[i].MonsterIndex[0]; valueList += "|";
            valueList += StatesCurrent.MINE_LIST[i].MonsterIndex[1]; valueList += "|";
            valueList += StatesCurrent.MINE_LIST[i].MonsterIndex[2]; valueList += "|";

            if (i != StatesCurrent.GetMaxMineList() - 1)
                valueList += "\n";
        }

        PlayerPrefs.SetString(DummyServerDataForDebug.MINE_LIST, valueList);
        PlayerPrefs.SetInt(DummyServerDataForDebug.MINE_LIST_MAX_COUNT, StatesCurrent.GetMaxMineList());
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Must run after LoadMine has filled MINE_LIST, because line i sets the timer of MINE_LIST[i].
    /// </summary>
    private void LoadMineTime()
    {
        string[] copysValues = PlayerPrefs.GetString(DummyServerDataForDebug.MINE_TIME_LIST).Split('\n');
        DateTime currentTime = DateTime.Now;
        for (int i = 0; i < copysValues.Length; ++i)
        {
            string[] signalCharacterValues = copysValues[i].Split('|');
            DateTime startTime = new DateTime(int.Parse(signalCharacterValues[0]), int.Parse(signalCharacterValues[1]), int.Parse(signalCharacterValues[2]), int.Parse(signalCharacterValues[3]), int.Parse(signalCharacterValues[4]), int.Parse(signalCharacterValues[5]));

            TimeSpan timeSpan = currentTime - startTime;
            // Remaining time is 26 minus the whole seconds elapsed since the start. A mine started
            // 10 seconds ago gets 16, and one started a minute ago gets -34. InitRemainTime also
            // receives the start time itself.
            int resultTime = 26 - (int)timeSpan.TotalSeconds;

            StatesCurrent.MINE_LIST[i].InitRemainTime(resultTime, startTime);
        }
    }
    /// <summary>
    /// New users get 49 mines built by MineBase.Create(false, i), and both the list and the start
    /// times are saved at once so the next load finds matching data. Returning users restore the
    /// limit, parse each line's first six fields, then restore timers.
    /// </summary>
    private void LoadMine()
    {
        StatesCurrent.MINE_LIST.Clear();

        if (StatesCurrent.IS_NEW_USER)
        {
            StatesCurrent.SetMaxMineList(49);

            for (int i = 0; i < StatesCurrent.GetMaxMineList(); ++i)
            {
                StatesCurrent.MINE_LIST.Add(MineBase.Create(false, i));
            }

            SaveAddMine();
            SaveMineTime();
        }
        else
        {
            StatesCurrent.SetMaxMineList(PlayerPrefs.GetInt(DummyServerDataForDebug.MINE_LIST_MAX_COUNT));

            string[] copysValues = PlayerPrefs.GetString(DummyServerDataForDebug.MINE_LIST).Split('\n');
            for (int i = 0; i < copysValues.Length; ++i)
            {
                string[] signalCharacterValues = copysValues[i].Split('|');

                StatesCurrent.MINE_LIST.Add(MineBase.CreateToLoad(int.Parse(signalCharacterValues[0]), int.Parse(signalCharacterValues[1]),
                    int.Parse(signalCharacterValues[2]), int.Parse(signalCharacterValues[3]), int.Parse(signalCharacterValues[4]), int.Parse(signalCharacterValues[5])));
            }

            LoadMineTime();
        }
    }

    /// <summary>
    /// Both relic entry points rewrite the whole relic list.
    /// </summary>
    public void SaveAddRelic()
    {
        SaveRelic();
    }

    public void SaveRemoveRelic()
    {
        SaveRelic();
    }

    public void SaveRelicSlot()
    {
        PlayerPrefs.SetInt(DummyServerDataForDebug.RELIC_LIST_MAX_COUNT, StatesCurrent.GetMaxRelicList());
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Stores only each relic's sequence number, one per line; an empty list is saved as an empty
    /// string.
    /// </summary>
    private void SaveRelic()
    {        
        int relicCountMax = StatesCurrent.RELIC_LIST.Count;
        string valueList = string.Empty;
        for (int i = 0; i < relicCountMax; ++i)
        {
            valueList += StatesCurrent.RELIC_LIST[i].GetSeq();

            if (i != relicCountMax - 1)
                valueList += "\n";
        }

        PlayerPrefs.SetString(DummyServerDataForDebug.RELIC_LIST, valueList);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// The slot limit defaults to 3 when none was ever saved.
    /// </summary>
    private void LoadRelic()
    {
        if (PlayerPrefs.HasKey(DummyServerDataForDebug.RELIC_LIST_MAX_COUNT))
        {
            StatesCurrent.SetMaxRelicList(PlayerPrefs.GetInt(DummyServerDataForDebug.RELIC_LIST_MAX_COUNT));
        }
        else
        {
            StatesCurrent.SetMaxRelicList(3);
        }

        if (PlayerPrefs.HasKey(DummyServerDataForDebug.RELIC_LIST))
        {
            string[] copysValues = PlayerPrefs.GetString(DummyServerDataForDebug.RELIC_LIST).Split('\n');
            for (int i = 0; i < copysValues.Length; ++i)
            {
                // Splitting an empty saved string yields one empty element, and this check stops
                // reading there.
                if (copysValues[i].Length == 0)
                    break;

                // The saved number indexes DIC_RELIC; that entry creates the user relic with
                // argument -1 and is then marked through SetCollectState(false).
                StatesCurrent.RELIC_LIST.Add(Relic.DIC_RELIC[int.Parse(copysValues[i])].CreateForUser(-1));
                Relic.DIC_RELIC[int.Parse(copysValues[i])].SetCollectState(false);
            }

            // Player stats from relics are recomputed once, after the whole list is rebuilt.
            Relic.UpdatePlayerStatAll();
        }
    }
    
    /// <summary>
    /// Both training entry points rewrite the whole training list; start times go through
    /// SaveTrainingTime.
    /// </summary>
    public void SaveUpdateTraining()
    {
        SaveTraining();
    }

    public void SaveAddTraining()
    {
        SaveTraining();
    }

    /// <summary>
    /// Uses the same time format and position rule as SaveMineTime: line i holds the start of
    /// TRAINING_LIST[i].
    /// </summary>
    public void SaveTrainingTime()
    {
        string valueList = string.Empty;

        for (int i = 0; i < StatesCurrent.TRAINING_LIST.Count; ++i)
        {
            valueList += StatesCurrent.TRAINING_LIST[i].START_TIME.ToString("yyyy|MM|dd|HH|mm|ss");

            if (i != StatesCurrent.GetMaxTrainingList() - 1)
                valueList += "\n";
        }

        PlayerPrefs.SetString(DummyServerDataForDebug.TRAINING_TIME_LIST, valueList);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Two fields per line, the slot index and the assigned monster index, which LoadTraining reads
    /// back by position. The slot limit is saved with the list.
    /// </summary>
    private void SaveTraining()
    {
        string valueList = string.Empty;

        for (int i = 0; i < StatesCurrent.TRAINING_LIST.Count; ++i)
        {
            valueList += StatesCurrent.TRAINING_LIST[i].Index; valueList += "|";
            valueList += StatesCurrent.TRAINING_LIST[i].GetMonsterIndex();

            if (i != StatesCurrent.GetMaxTrainingList() - 1)
                valueList += "\n";
        }

        PlayerPrefs.SetString(DummyServerDataForDebug.TRAINING_LIST, valueList);
        PlayerPrefs.SetInt(DummyServerDataForDebug.TRAINING_LIST_MAX_COUNT, StatesCurrent.GetMaxTrainingList());
        PlayerPrefs.Save();
    }

    /// <summary>
    /// The new-user path never writes training times, so the key can be missing. GetString then
    /// returns an empty string, whose single empty entry hits the break below and leaves every
    /// timer untouched.
    /// </summary>
    private void LoadTrainingTime()
    {
        string[] copysValues = PlayerPrefs.GetString(DummyServerDataForDebug.TRAINING_TIME_LIST).Split('\n');
        DateTime currentTime = DateTime.Now;
        for (int i = 0; i < copysValues.Length; ++i)
        {
            if (copysValues[i].Length == 0)
                break;

            string[] signalCharacterValues = copysValues[i].Split('|');
            DateTime startTime = new DateTime(int.Parse(signalCharacterValues[0]), int.Parse(signalCharacterValues[1]), int.Parse(signalCharacterValues[2]), int.Parse(signalCharacterValues[3]), int.Parse(signalCharacterValues[4]), int.Parse(signalCharacterValues[5]));

            TimeSpan timeSpan = currentTime - startTime;
            // Remaining time is the negated elapsed seconds, so a slot started 30 seconds ago gets
            // -30.
            int resultTime = -(int)timeSpan.TotalSeconds;

            StatesCurrent.TRAINING_LIST[i].SetRemainTime(resultTime);
        }
    }

    /// <summary>
    /// New users get 29 slots from TrainingBase.Create(false, i), saved right away. Returning users
    /// restore the limit, then the entries, then their timers; timers come last because they are
    /// set by list position.
    /// </summary>
    private void LoadTraining()
    {
        StatesCurrent.TRAINING_LIST.Clear();

        if (StatesCurrent.IS_NEW_USER)
        {
            StatesCurrent.SetMaxTrainingList(29);

            for (int i = 0; i < StatesCurrent.GetMaxTrainingList(); ++i)
            {
                StatesCurrent.TRAINING_LIST.Add(TrainingBase.Create(false, i));
            }

            SaveAddTraining();
        }
        else
        {
            // A missing limit key reads as 0.
            StatesCurrent.SetMaxTrainingList(PlayerPrefs.GetInt(DummyServerDataForDebug.TRAINING_LIST_MAX_COUNT));

            string[] copysValues = PlayerPrefs.GetString(DummyServerDataForDebug.TRAINING_LIST).Split('\n');
            for (int i = 0; i < copysValues.Length; ++i)
            {
                if (copysValues[i].Length == 0)
                    break;

                string[] signalCharacterValues = copysValues[i].Split('|');

                StatesCurrent.TRAINING_LIST.Add(TrainingBase.CreateToLoad(int.Parse(signalCharacterValues[0]), int.Parse(signalCharacterValues[1])));
            }

            LoadTrainingTime();
        }
    }

    /// <summary>
    /// All three equipment entry points rewrite the full equipment list.
    /// </summary>
    public void SaveAddEquipment()
    {
        SaveEquipment();
    }

    public void SaveUpdateEquipment()
    {
        SaveEquipment();
    }

    public void SaveInsertEquipment()
    {
        SaveEquipment();
    }

    /// <summary>
    /// Five fields per line: equipment type, server index, owning monster's server index, level and
    /// upgrade count. LoadEquipmentList reads them in this order.
    /// </summary>
    private void SaveEquipment()
    {
        string valueList = string.Empty;

        for (int i = 0; i < StatesCurrent.EQUIPMENT_LIST_USER.Count; ++i)
        {
            valueList += StatesCurrent.EQUIPMENT_LIST_USER[i].GetEquipmentType(); valueList += "|";
            valueList += StatesCurrent.EQUIPMENT_LIST_USER[i].GetServerIndex(); valueList += "|";
            valueList += StatesCurrent.EQUIPMENT_LIST_USER[i].GetMonsterServerIndex(); valueList += "|";
            valueList += StatesCurrent.EQUIPMENT_LIST_USER[i].GetLevel(); valueList += "|";
            valueList += StatesCurrent.EQUIPMENT_LIST_USER[i].GetUpgradeCount();

            if (i != StatesCurrent.EQUIPMENT_LIST_USER.Count - 1)
                valueList += "\n";
        }

        PlayerPrefs.SetString(DummyServerDataForDebug.EQUIPMENT_LIST, valueList);
        PlayerPrefs.Save();
    }

    private void LoadEquipmentList()
    {
        StatesCurrent.EQUIPMENT_LIST_USER.Clear();

        // New users start with no equipment.
        if (StatesCurrent.IS_NEW_USER)
        {
        }
        else
        {
            string[] copysValues = PlayerPrefs.GetString(DummyServerDataForDebug.EQUIPMENT_LIST).Split('\n');
            for (int i = 0; i < copysValues.Length; ++i)
            {
                // An empty line ends reading, which covers a list saved while empty.
                if (copysValues[i].Length == 0)
                    break;

                string[] signalCharacterValues = copysValues[i].Split('|');
                StatesCurrent.EQUIPMENT_LIST_USER.Add(EquipmentUser.CreateToLoad(int.Parse(signalCharacterValues[0]), int.Parse(signalCharacterValues[1]), int.Parse(signalCharacterValues[2]), int.Parse(signalCharacterValues[3]), int.Parse(signalCharacterValues[4])));
            }
        }
    }

    public void SaveUpdateSkill()
    {
        SaveSkill();
    }

    /// <summary>
    /// One level per line, in SKILL_LIST order, so line i holds the level of skill i.
    /// </summary>
    private void SaveSkill()
    {
        string valueList = string.Empty;

        for (int i = 0; i < StatesCurrent.SKILL_LIST.Count; ++i)
        {
            valueList += StatesCurrent.SKILL_LIST[i].GetLevel();

            if (i != StatesCurrent.SKILL_LIST.Count - 1)
                valueList += "\n";
        }

        PlayerPrefs.SetString(DummyServerDataForDebug.SKILL_LIST, valueList);
        PlayerPrefs.Save();
    }

    public void SaveSkillCoolTime()
    {
    }

    /// <summary>
    /// Always builds 25 skills. New users keep the default entries from SkillUser.Create. Returning
    /// users also start from those defaults and, when levels were saved, replace each entry. The
    /// saved string needs at least one line per skill, or the lookup into levelValues fails.
    /// </summary>
    private void LoadSkill()
    {
        StatesCurrent.SKILL_LIST.Clear();

        if (StatesCurrent.IS_NEW_USER)
        {
            for (int i = 0; i < 25; ++i)
            {                
                StatesCurrent.SKILL_LIST.Add(SkillUser.Create(i));
            }

            Skill.UpdatePlayerStatAll();
        }
        else
        {
            {
                StatesCurrent.SKILL_LIST.Add(SkillUser.Create(0));
            }

            for (int i = 1; i < 25; ++i)
            {               
                StatesCurrent.SKILL_LIST.Add(SkillUser.Create(i));
            }

            if (PlayerPrefs.HasKey(DummyServerDataForDebug.SKILL_LIST))
            {
                string[] levelValues = PlayerPrefs.GetString(DummyServerDataForDebug.SKILL_LIST).Split('\n');
                for (int i = 0; i < StatesCurrent.SKILL_LIST.Count; ++i)
                {
                    int level = int.Parse(levelValues[i]);
                    // A level of 0 passes false as the second argument: a saved "0" gives
                    // CreateToLoad(i, false, 0), while "4" gives CreateToLoad(i, true, 4).
                    StatesCurrent.SKILL_LIST[i] = SkillUser.CreateToLoad(i, level > 0, level);
                }

                Skill.UpdatePlayerStatAll();
            }
        }
    }
    /// <summary>
    /// Both branches create one DungeonBase per DUNGEON_ADVENTURE_INFO entry; no dungeon data is
    /// read from prefs.
    /// </summary>
    private void LoadDugeon()
    {
        StatesCurrent.DUNGEON_LIST.Clear();

        if (StatesCurrent.IS_NEW_USER)
        {
            for (int i = 0; i < Dungeon.DUNGEON_ADVENTURE_INFO.Count; ++i)
            {
                StatesCurrent.DUNGEON_LIST.Add(DungeonBase.Create(i));
            }
        }
        else
        {
            for (int i = 0; i < Dungeon.DUNGEON_ADVENTURE_INFO.Count; ++i)
            {
                StatesCurrent.DUNGEON_LIST.Add(DungeonBase.Create(i));
            }
        }
    }

    /// <summary>
    /// Saves each timer as a start time plus a count of remaining seconds. LoadRefreshTime later
    /// subtracts the seconds elapsed since that start time.
    /// </summary>
    public void SaveRefreshTime()
    {
        PlayerPrefs.SetString(DummyServerDataForDebug.REFRESH_TIME_MONSTER, StatesCurrent.MONSTER_REFRESH_START_TIME.ToString("yyyy|MM|dd|HH|mm|ss"));
        PlayerPrefs.SetString(DummyServerDataForDebug.REFRESH_TIME_RELIC, StatesCurrent.RELIC_REFRESH_START_TIME.ToString("yyyy|MM|dd|HH|mm|ss"));

        PlayerPrefs.SetInt(DummyServerDataForDebug.REFRESH_REMAIN_TIME_MONSTER, StatesCurrent.MONSTER_REFRESH_TIME);
        PlayerPrefs.SetInt(DummyServerDataForDebug.REFRESH_REMAIN_TIME_RELIC, StatesCurrent.RELIC_REFRESH_TIME);

        PlayerPrefs.Save();
    }

    private void LoadRefreshTime()
    {
        // New users get start times one day in the past. The remaining-second values saved with
        // them are whatever StatesCurrent already holds.
        if (StatesCurrent.IS_NEW_USER)
        {
            StatesCurrent.MONSTER_REFRESH_START_TIME = DateTime.Now.AddDays(-1);
            StatesCurrent.RELIC_REFRESH_START_TIME = DateTime.Now.AddDays(-1);

            SaveRefreshTime();
        }
        else
        {
            // Splits the six parts written by SaveRefreshTime and rebuilds the start time from
            // them.
            string[] MonsterValues = PlayerPrefs.GetString(DummyServerDataForDebug.REFRESH_TIME_MONSTER).Split('|');
            StatesCurrent.MONSTER_REFRESH_TIME = PlayerPrefs.GetInt(DummyServerDataForDebug.REFRESH_REMAIN_TIME_MONSTER);
            StatesCurrent.MONSTER_REFRESH_START_TIME = new DateTime(int.Parse(MonsterValues[0]), int.Parse(MonsterValues[1]), int.Parse(MonsterValues[2]), int.Parse(MonsterValues[3]), int.Parse(MonsterValues[4]), int.Parse(MonsterValues[5]));

            TimeSpan timeSpanMonster = DateTime.Now - StatesCurrent.MONSTER_REFRESH_START_TIME;
            // Remaining seconds shrink by the whole seconds since the saved start and are clamped
            // at 0. For example, 600 saved with 250 seconds elapsed gives 350, and with 900
            // seconds elapsed gives 0.
            StatesCurrent.MONSTER_REFRESH_TIME = StatesCurrent.MONSTER_REFRESH_TIME - (int)timeSpanMonster.TotalSeconds;            
            if (StatesCurrent.MONSTER_REFRESH_TIME < 0)
                StatesCurrent.MONSTER_REFRESH_TIME = 0;

            string[] RelicValues = PlayerPrefs.GetString(DummyServerDataForDebug.REFRESH_TIME_RELIC).Split('|');
            StatesCurrent.RELIC_REFRESH_TIME = PlayerPrefs.GetInt(DummyServerDataForDebug.REFRESH_REMAIN_TIME_RELIC);
            StatesCurrent.RELIC_REFRESH_START_TIME = new DateTime(int.Parse(RelicValues[0]), int.Parse(RelicValues[1]), int.Parse(RelicValues[2]), int.Parse(RelicValues[3]), int.Parse(RelicValues[4]), int.Parse(RelicValues[5]));

            TimeSpan timeSpanRelic = DateTime.Now - StatesCurrent.RELIC_REFRESH_START_TIME;
            // The relic timer follows the same rule as the monster timer above.
            StatesCurrent.RELIC_REFRESH_TIME = StatesCurrent.RELIC_REFRESH_TIME - (int)timeSpanRelic.TotalSeconds;            
            if (StatesCurrent.RELIC_REFRESH_TIME < 0)
                StatesCurrent.RELIC_REFRESH_TIME = 0;
        }
    }
}
