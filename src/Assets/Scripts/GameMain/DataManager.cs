/*
 * Turns the server's delimited text responses into the game's static client state and rebuilds
 * countdowns from the server clock. Fields are split on '|', rows on tab or '<br>', sections on
 * '/', and list items on ':', '-' or '@'. In most lists the first row carries two header values
 * ahead of the first record, and the parser shifts them away before reading. MemberLogin and
 * MemberCreate fill a whole account, LoadServerStartTime re-bases timers when a new server time
 * arrives, and the other loaders fill ranking, record, honor and opponent lists held in
 * StatesCurrent, EndContent, Shop and StatesBuff. Timers are measured against
 * StatesCurrent.SERVER_START_TIME, so that value must be set before any timer loader runs.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using GPresto.Protector.Variables;

/// <summary>
/// Declares no fields of its own; each method reads and writes static state held by other classes,
/// so a call changes shared game state rather than anything in this instance.
/// </summary>
public class DataManager : Singleton<DataManager>
{

    /// <summary>
    /// Re-bases running countdowns on a new server time; data must parse as a DateTime. The empty
    /// strings passed below keep each stored start or end time, and true makes each timer loader
    /// subtract elapsed seconds, so only remaining times change. SERVER_START_TIME is assigned
    /// first because the loaders below measure against it.
    /// </summary>
    public void LoadServerStartTime(string data)
    {
        StatesCurrent.SERVER_START_TIME = DateTime.Parse(data);

        // With isInitLoad true a refresh timer becomes 3600 minus the seconds since its start; a
        // start 1000 s before the server time leaves 2600, and anything past an hour is floored at
        // 0.
        LoadTimeMonsterRefresh(string.Empty, true);
        LoadTimeRelicRefresh(string.Empty, true);
        LoadTimePvpRefresh(string.Empty, true);

        // Shop cooldowns use the same subtraction, starting from each item's table cooldown
        // converted to seconds, and set their ready flag when the result drops below zero.
        LoadTimeCoolRuby(string.Empty, true);
        LoadTimeCoolGold(string.Empty, true);
        LoadTimeCoolSpeed(string.Empty, true);
        LoadTimeCoolStat(string.Empty, true);
        LoadTimeCoolSkill(string.Empty, true);
        LoadTimeCoolTeleport(string.Empty, true);
        LoadTimeCoolDiceTicket(string.Empty, true);

        // Active speed, stat and warp buffs are recomputed from their stored start time and
        // stacked count; an inactive buff is left untouched.
        LoadBuffSpeedForPause();
        LoadBuffStatsForPause();
        LoadBuffWarpForPause();
        SingletonShop<PurchasingManager>.InstancePurchasing.UpdateSubscriptionInfo();

        // League end times are kept and only their remaining seconds are re-measured, which can be
        // negative once the end has passed.
        LoadPvpLeagueDayTime(string.Empty);
        LoadPvpLeagueWeekTime(string.Empty);
        LoadStageLeagueWeekTime(string.Empty);
        LoadCursedLeagueWeekTime(string.Empty);

        // Ticket loaders credit one ticket per full hour since the last fill and may send the
        // refilled count to the server.
        LoadPvpTicketTime(string.Empty);
        LoadRoundTicketTime(string.Empty);
        LoadCursedTicketTime(string.Empty);
        LoadDanteTicketTime(string.Empty);

        // A training slot in state 2 with a monster assigned gets minus its elapsed seconds as
        // remaining time, so 15 minutes since start gives -900; other slots are not touched.
        for (int i = 0; i < StatesCurrent.TRAINING_LIST.Count; i++)
        {
            if (StatesCurrent.TRAINING_LIST[i].GetTrainingStae() == 2 &&
                StatesCurrent.TRAINING_LIST[i].GetMonsterIndex() != -1)
            {
                TimeSpan t = StatesCurrent.SERVER_START_TIME - StatesCurrent.TRAINING_LIST[i].START_TIME;
                StatesCurrent.TRAINING_LIST[i].InitRemainTime(-((int)t.TotalSeconds));
            }
        }

        // A running adventure (state 3 with monsters) gets 1800 minus elapsed seconds, so 600 s
        // elapsed leaves 1200. State 3 is reapplied only while REMAIN_TIME_CONVERT stays positive.
        for (int i = 0; i < StatesCurrent.DUNGEON_LIST.Count; i++)
        {
            if (StatesCurrent.DUNGEON_LIST[i].GetAdventureState() == 3 &&
                !StatesCurrent.DUNGEON_LIST[i].IS_EMPTY_MONSTER)
            {
                TimeSpan t =  StatesCurrent.SERVER_START_TIME - StatesCurrent.DUNGEON_LIST[i].START_TIME;
                StatesCurrent.DUNGEON_LIST[i].InitRemainTime(1800 - ((int)t.TotalSeconds));
                if (StatesCurrent.DUNGEON_LIST[i].REMAIN_TIME_CONVERT > 0)
                {
                    StatesCurrent.DUNGEON_LIST[i].SetAdventureState(3);
                }
            }
        }
    }

    /// <summary>
    /// Expects two integers joined by '-', the first for the main tutorial step and the second for
    /// the special step. Data that does not split into exactly two parts is ignored; a non-numeric
    /// part makes int.Parse throw.
    /// </summary>
    public void LoadTutorialStep(string data)
    {
        string[] values = data.Split('-');
        if (values.Length == 2)
        {
            StatesCurrent.SetTutorialStep(int.Parse(values[0]));
            StatesCurrent.SetTutorialStepSpecial(int.Parse(values[1]));
        }
    }

    /// <summary>
    /// Position i in the '-' list refers to hero i in Monster.DIC_HERO. A value above zero is
    /// passed as the collect state and zero or less is skipped. A string of length 0 or 1 is
    /// ignored entirely.
    /// </summary>
    public void LoadMonsterBook(string data)
    {
        if (data.Length > 1)
        {
            string[] values = data.Split('-');
            for (int i = 0; i < values.Length; i++)
            {
                int stat = int.Parse(values[i]);
                if (stat > 0)
                {
                    Monster.DIC_HERO[i].SetCollectState(stat, false);
                }
            }
        }
    }

    /// <summary>
    /// Same positional layout for relics: only an entry exactly equal to "1" marks DIC_RELIC[i]
    /// collected, and any other value is skipped.
    /// </summary>
    public void LoadRelicsBook(string data)
    {
        if (data.Length > 1)
        {
            string[] values = data.Split('-');
            for (int i = 0; i < values.Length; i++)
            {
                if (values[i].Equals("1"))
                {
                    Relic.DIC_RELIC[i].SetCollectState(false);
                }
            }
        }
    }

    /// <summary>
    /// Entries are ':' separated, one per quest slot, and slots beyond Quest.CURRENT_COUNT are
    /// dropped. "-1" means completed with the reward not yet taken, so the count is set to the
    /// quest's target; any other value becomes the current count and clears completion.
    /// </summary>
    public void LoadDailyQuest(string data)
    {
        if (data.Length > 1)
        {
            string[] values = data.Split(':');

            for (int i = 0; i < values.Length; i++)
            {
                if (Quest.CURRENT_COUNT.Length > i)
                {
                    if (values[i].Equals("-1")) //COMPLETE && NOT RECEIVE
                    {
                        Quest.COMPLETE_STATE[i] = true;
                        if (Quest.QUEST_INFO.Count > i)
                        {
                            // The target is copied only when QUEST_INFO has an entry at this
                            // position; otherwise the count keeps its previous value while
                            // completion is still set.
                            Quest.CURRENT_COUNT[i] = Quest.QUEST_INFO[i].GetCount();
                        }
                    }
                    else
                    {
                        // A non-numeric entry makes TryParse write 0, so that quest's progress is
                        // reset to zero rather than kept.
                        int.TryParse(values[i], out Quest.CURRENT_COUNT[i]);
                        Quest.COMPLETE_STATE[i] = false;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Each ':' entry is "count" or "count-step". The step is written only when the '-' part
    /// exists, so an entry such as "40" updates the count and keeps the previous step. Unparsable
    /// parts become 0 through TryParse, and entries beyond CURRENT_COUNT are dropped.
    /// </summary>
    public void LoadAchievments(string data)
    {
        if (data.Length > 1)
        {
            string[] values = data.Split(':');

            for (int i = 0; i < values.Length; i++)
            {
                if (Achievments.CURRENT_COUNT.Length > i)
                {
                    string[] split = values[i].Split('-');
                    int.TryParse(split[0], out Achievments.CURRENT_COUNT[i]);

                    if (split.Length > 1)
                    {
                        int.TryParse(split[1], out Achievments.CURRENT_STEP[i]);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Rebuilds EndContent.PVP_USER_LIST from rows of '|' fields. Each kept row becomes a
    /// BattleUser with empty monster and relic lists and 25 fresh skills; LoadPvpDetail fills the
    /// team later. isClearAll turns true after the first row is processed, and Split returns at
    /// least one element, so a call that completes returns true.
    /// </summary>
    public bool LoadPvpList(string data)
    {
        bool isClearAll = false;
        string isplit = data.Replace("<br>", "\t");
        string[] systemSplit = isplit.Split('\t');
        int listCount = 0;

        EndContent.PVP_USER_LIST.Clear();
        for (int i = 0; i < systemSplit.Length; i++)
        {
            string[] internalSplit = systemSplit[i].Split('|');
            // Header row: with four or more fields, field 1 says how many fields to pull left by
            // two places, so "h|3|a|b|c" ends with a, b and c at positions 0 to 2. A shorter first
            // row has its first two fields blanked, so the check below skips it.
            if (i == 0)
            {
                if (internalSplit.Length < 4)
                {
                    listCount = 2;
                    internalSplit[0] = string.Empty;
                    internalSplit[1] = string.Empty;
                }
                else
                {
                    listCount = int.Parse(internalSplit[1]);
                    for (int j = 0; j < listCount; j++)
                    {
                        internalSplit[j] = internalSplit[j + 2];
                    }
                }
            }

            // Rows that are empty, or whose field 1 is empty, add no user.
            if (!systemSplit[i].Equals(string.Empty) && !internalSplit[1].Equals(string.Empty))
            {
                bool em = false;
                // Field 6 is a flag that is true only for "Y" or "y".
                if (internalSplit[6].Equals("Y") || internalSplit[6].Equals("y"))
                {
                    em = true;
                }
                else
                {
                    em = false;
                }

                // Field 3 is looked up in CountryConst.CODE and the match's position becomes the
                // country index; when no code matches, the field must itself be a number or
                // int.Parse throws.
                int country = -1;
                for (int k = 0; k < CountryConst.CODE.Length; k++)
                {
                    if (internalSplit[3].Equals(CountryConst.CODE[k]))
                    {
                        country = k;
                        break;
                    }
                }
                if (country == -1)
                {
                    country = int.Parse(internalSplit[3]);
                }

                // An unparsable field 4 falls back to 0, but fields 5, 7 and 8 have no fallback
                // and must be integers.
                int mainstage = 0;
                if (!int.TryParse(internalSplit[4], out mainstage)) { mainstage = 0; }
                EndContent.PVP_USER_LIST.Add(BattleUser.LoadDefaultData(internalSplit[0], internalSplit[1], country, internalSplit[3], mainstage,
                                                                        int.Parse(internalSplit[5]), em, int.Parse(internalSplit[7]), int.Parse(internalSplit[8])));
                int index = EndContent.PVP_USER_LIST.Count - 1;
                // Both lists are emptied right after creation so that the detail load starts from
                // nothing.
                EndContent.PVP_USER_LIST[index].MONSTER_LIST.Clear();
                EndContent.PVP_USER_LIST[index].RELIC_LIST.Clear();

                // Skills are created with ids 0 to 24 in order, so SKILL_LIST[id] holds the skill
                // with that id; the detail loaders index it this way.
                for (int l = 0; l < 25; l++)
                {
                    EndContent.PVP_USER_LIST[index].SKILL_LIST.Add(SkillUser.Create(l));
                }
            }

            isClearAll = true;
        }

        return isClearAll;
    }

    /// <summary>
    /// Same row format, header handling and field rules as LoadPvpList, writing
    /// EndContent.ROUND_USER_LIST instead; LoadRoundDetail fills each opponent's team later.
    /// </summary>
    public bool LoadRoundList(string data)
    {
        bool isClearAll = false;
        string isplit = data.Replace("<br>", "\t");
        string[] systemSplit = isplit.Split('\t');
        int listCount = 0;

        EndContent.ROUND_USER_LIST.Clear();
        for (int i = 0; i < systemSplit.Length; i++)
        {
            string[] internalSplit = systemSplit[i].Split('|');
            // The first row is shifted or blanked exactly as in LoadPvpList.
            if (i == 0)
            {
                if (internalSplit.Length < 4)
                {
                    listCount = 2;
                    internalSplit[0] = string.Empty;
                    internalSplit[1] = string.Empty;
                }
                else
                {
                    listCount = int.Parse(internalSplit[1]);
                    for (int j = 0; j < listCount; j++)
                    {
                        internalSplit[j] = internalSplit[j + 2];
                    }
                }
            }

            // Empty rows and rows with an empty field 1 are skipped here too.
            if (!systemSplit[i].Equals(string.Empty) && !internalSplit[1].Equals(string.Empty))
            {
                bool em = false;
                if (internalSplit[6].Equals("Y") || internalSplit[6].Equals("y"))
                {
                    em = true;
                }
                else
                {
                    em = false;
                }

                // Country lookup and numeric fallback match the PvP list.
                int country = -1;
                for (int k = 0; k < CountryConst.CODE.Length; k++)
                {
                    if (internalSplit[3].Equals(CountryConst.CODE[k]))
                    {
                        country = k;
                        break;
                    }
                }
                if (country == -1)
                {
                    country = int.Parse(internalSplit[3]);
                }

                int mainstage = 0;
                if (!int.TryParse(internalSplit[4], out mainstage)) { mainstage = 0; }
                // Argument order matches the PvP list: fields 0 and 1, country index, raw field 3,
                // stage, field 5, the flag, then fields 7 and 8.
                EndContent.ROUND_USER_LIST.Add(BattleUser.LoadDefaultData(internalSplit[0], internalSplit[1], country, internalSplit[3], mainstage,
                                                                        int.Parse(internalSplit[5]), em, int.Parse(internalSplit[7]), int.Parse(internalSplit[8])));
                int index = EndContent.ROUND_USER_LIST.Count - 1;
                EndContent.ROUND_USER_LIST[index].MONSTER_LIST.Clear();
                EndContent.ROUND_USER_LIST[index].RELIC_LIST.Clear();

                // Fresh skills 0 to 24 keep the list position equal to the skill id for
                // LoadRoundDetail.
                for (int l = 0; l < 25; l++)
                {
                    EndContent.ROUND_USER_LIST[index].SKILL_LIST.Add(SkillUser.Create(l));
                }
            }

            isClearAll = true;
        }

        return isClearAll;
    }

    /// <summary>
    /// Fills the opponent at position index in PVP_USER_LIST from a '/' separated response: section
    /// 1 monsters, 2 relics, 3 equipment, 4 skills, 5 point values. The monster and relic lists are
    /// appended to, not cleared, so they must be empty on entry as LoadPvpList leaves them. Returns
    /// true when any section has a non-empty row.
    /// </summary>
    public bool LoadPvpDetail(int index, string data)
    {
        bool isClearAll = false;

        int existBaseCount = 0;
        existBaseCount = 3 - EndContent.PVP_USER_LIST.Count;

        string systemSplit = data;
        // StatesCurrent.EQUIPMENT_LIST_ENEMY is shared by both detail loaders and cleared here, so
        // it holds only the equipment of the opponent loaded last.
        StatesCurrent.EQUIPMENT_LIST_ENEMY.Clear();
        systemSplit = systemSplit.Replace("<br>", "\t");
        string[] memberSplit = systemSplit.Split('/');
        int listCount = 0;
        int moduleCount = 0;

        // Skills are recreated at default so that only the skills listed in section 4 are applied.
        EndContent.PVP_USER_LIST[index].SKILL_LIST.Clear();
        for (int l = 0; l < 25; l++)
        {
            EndContent.PVP_USER_LIST[index].SKILL_LIST.Add(SkillUser.Create(l));
        }

        // Sections 1 to 4 are parsed in order; section 0 of the response is not read.
        for (int i = 1; i < 5; i++)
        {
            string[] internalSplit = memberSplit[i].Split('\t');
            for (int j = 0; j < internalSplit.Length; j++)
            {
                if (!internalSplit[j].Equals(string.Empty))
                {
                    isClearAll = true;

                    string[] data_split = internalSplit[j].Split('|');
                    if (j == 0)
                    {
                        // On the header row a row count of 0 ends this section at once. The
                        // monster section always shifts eight fields, while the other sections
                        // take the field count from header field 1; that count stays in force for
                        // the later rows of the section.
                        listCount = int.Parse(data_split[0]);
                        if (listCount == 0)
                        {
                            break;
                        }
                        if (i == 1) { moduleCount = 8; }
                        else { moduleCount = int.Parse(data_split[1]); }
                        
                        for (int k = 0; k < moduleCount; k++)
                        {
                            data_split[k] = data_split[k + 2];
                        }
                    }

                    // Empty fields among the first moduleCount are replaced by "-1" so the absence
                    // checks below treat them as missing.
                    for (int k = 0; k < moduleCount; k++)
                    {
                        if (data_split[k].Equals(string.Empty))
                        {
                            data_split[k] = "-1";
                        }
                    }

                    switch (i)
                    {
                        // Monster fields: 0 server index, 1 hero dictionary index, 2 level, 3
                        // awake, 4 tier, 5 to 7 equipment server indices, 8 and 9 evolution
                        // states. A row whose server index is above Monster.GARAGE_OFFSET is a
                        // garage entry and is not added to the team; that break leaves only the
                        // switch.
                        case 1:
                            if (!data_split[1].Equals("-1") && !data_split[1].Equals(string.Empty))
                            {
                                if (int.Parse(data_split[0]) > Monster.GARAGE_OFFSET)
                                {
                                    break;
                                }

                                int equip_0 = -1;
                                int equip_1 = -1;
                                int equip_2 = -1;
                                int evol_state = -1;
                                int evol_state_2 = -1;
                                // Shorter rows keep -1 for equipment and evolution, exactly eight
                                // fields supply equipment only, and longer rows also supply both
                                // evolution states. Any value that fails to parse falls back to
                                // -1.
                                if (data_split.Length < 8) { }
                                else if (data_split.Length == 8)
                                {
                                    if (!int.TryParse(data_split[5], out equip_0)) { equip_0 = -1; }
                                    if (!int.TryParse(data_split[6], out equip_1)) { equip_1 = -1; }
                                    if (!int.TryParse(data_split[7], out equip_2)) { equip_2 = -1; }
                                }
                                else
                                {
                                    if (!int.TryParse(data_split[5], out equip_0)) { equip_0 = -1; }
                                    if (!int.TryParse(data_split[6], out equip_1)) { equip_1 = -1; }
                                    if (!int.TryParse(data_split[7], out equip_2)) { equip_2 = -1; }
                                    if (!int.TryParse(data_split[8], out evol_state)) { evol_state = -1; }
                                    if (!int.TryParse(data_split[9], out evol_state_2)) { evol_state_2 = -1; }
                                }

                                // The server index is passed as both of the first two arguments,
                                // as MemberLogin does for player monsters, and the last three
                                // arguments are fixed at -1.
                                EndContent.PVP_USER_LIST[index].MONSTER_LIST.Add(Monster.DIC_HERO[int.Parse(data_split[1])].CreateToLoad(
                                                                                            int.Parse(data_split[0]),
                                                                                            int.Parse(data_split[0]),
                                                                                            int.Parse(data_split[4]), //tier
                                                                                            int.Parse(data_split[2]), //level
                                                                                            int.Parse(data_split[3]), //awake
                                                                                            equip_0,
                                                                                            equip_1,
                                                                                            equip_2,
                                                                                            evol_state,
                                                                                            evol_state_2,
                                                                                            -1,
                                                                                            -1,
                                                                                            -1));
                            }

                            break;
                        // Field 0 is the relic's server index and field 1 its DIC_RELIC position;
                        // both must be present for the relic to be added.
                        case 2:
                            if (!data_split[0].Equals("-1") && !data_split[1].Equals("-1"))
                            {
                                EndContent.PVP_USER_LIST[index].RELIC_LIST.Add(
                                    Relic.DIC_RELIC[int.Parse(data_split[1])].CreateForUser(int.Parse(data_split[0])));
                            }

                            break;
                        // Enemy equipment takes field 0 as server index, then field 3, -1, field 1
                        // and 0; it is tied to its wearer after parsing finishes.
                        case 3:
                            if (!data_split[0].Equals("-1"))
                            {
                                StatesCurrent.EQUIPMENT_LIST_ENEMY.Add(EquipmentUser.CreateToLoad(int.Parse(data_split[0]), int.Parse(data_split[3]), -1, int.Parse(data_split[1]), 0));
                            }
                            break;
                        // Only rows flagged "Y" in field 2 are applied. Field 0 is both the skill
                        // id and the SKILL_LIST position, and field 3 is the last Load argument.
                        case 4:
                            if (!data_split[0].Equals("-1") && data_split[2].Equals("Y"))
                            {
                                EndContent.PVP_USER_LIST[index].SKILL_LIST[int.Parse(data_split[0])].Load(int.Parse(data_split[0]), true, int.Parse(data_split[3]));
                            }
                            break;
                    }
                }
            }
        }

        // Section 5 holds four '|' values passed to DevilAltar for the enemy; with fewer than four
        // nothing is loaded. The response needs at least six '/' sections for this index to exist.
        string[] point_split = memberSplit[5].Split('|');
        if (point_split.Length > 3)
        {
            DevilAltar.LoadPointEnemy(point_split[0], point_split[1], point_split[2], point_split[3]);
        }

        // Links each equipment slot of each opponent monster to the entry in EQUIPMENT_LIST_ENEMY
        // with the same server index, recording the wearer's server index on it. A slot with no
        // matching entry stays unlinked.
        for (int i = 0; i < EndContent.PVP_USER_LIST[index].MONSTER_LIST.Count; i++)
        {
            for (int j = 0; j < EndContent.PVP_USER_LIST[index].MONSTER_LIST[i].GetEquipmentCount(); j++)
            {
                if (EndContent.PVP_USER_LIST[index].MONSTER_LIST[i].GetEquipmentIndex(j) != -1)
                {
                    for (int k = 0; k < StatesCurrent.EQUIPMENT_LIST_ENEMY.Count; k++)
                    {
                        if (StatesCurrent.EQUIPMENT_LIST_ENEMY[k].GetServerIndex() ==
                            EndContent.PVP_USER_LIST[index].MONSTER_LIST[i].GetEquipmentIndex(j))
                        {
                            StatesCurrent.EQUIPMENT_LIST_ENEMY[k].SetMonsterServerIndex(
                                EndContent.PVP_USER_LIST[index].MONSTER_LIST[i].GetServerIndex());
                            break;
                        }
                    }
                }
            }
        }

        // Stats are refreshed only after all links exist: equipment per monster first, then skills
        // and relics for this opponent index under the PvP menu id.
        for (int i = 0; i < EndContent.PVP_USER_LIST[index].MONSTER_LIST.Count; i++)
        {
            EndContent.PVP_USER_LIST[index].MONSTER_LIST[i].UpdateEnemyStatByEquipment();
        }
        Skill.UpdateEnemyStatAll(index, (int)MenuList.MENU_PVP);
        Relic.UpdateEnemyStatAll(index, (int)MenuList.MENU_PVP);

        return isClearAll;
    }

    /// <summary>
    /// Arena counterpart of LoadPvpDetail with one extra leading section. Section 1 lists,
    /// separated by '@', the server indices of the monsters in the opponent's team, and only those
    /// monsters are added. Sections 2 to 5 are monsters, relics, equipment and skills, section 6
    /// holds the point values, and stats are refreshed under the arena menu id.
    /// </summary>
    public bool LoadRoundDetail(int index, string data)
    {
        bool isClearAll = false;

        int existBaseCount = 0;
        // The PvP counterpart computes the same expression from the PvP list; neither method reads
        // the result afterwards.
        existBaseCount = 3 - EndContent.ROUND_USER_LIST.Count;

        string systemSplit = data;
        // Clears the same shared enemy equipment list that LoadPvpDetail uses.
        StatesCurrent.EQUIPMENT_LIST_ENEMY.Clear();
        systemSplit = systemSplit.Replace("<br>", "\t");
        string[] memberSplit = systemSplit.Split('/');
        int listCount = 0;
        int moduleCount = 0;

        EndContent.ROUND_USER_LIST[index].SKILL_LIST.Clear();
        for (int l = 0; l < 25; l++)
        {
            EndContent.ROUND_USER_LIST[index].SKILL_LIST.Add(SkillUser.Create(l));
        }

        //STAR MONSTER INDEX

        List<int> _starList = new List<int>();
        // Only the first 12 entries are kept. An entry that is not a number is stored as 0 through
        // TryParse, not -1.
        string[] starSplit = memberSplit[1].Split('@');
        int _star = -1;
        for (int m = 0; m < starSplit.Length; m++)
        {
            if (m < 12)
            {
                _star = -1;
                int.TryParse(starSplit[m], out _star);
                _starList.Add(_star);
            }
        }

        // Sections 2 to 5 are parsed in order, and each one's header row is shifted just as in
        // LoadPvpDetail.
        for (int i = 2; i < 6; i++)
        {
            string[] internalSplit = memberSplit[i].Split('\t');
            for (int j = 0; j < internalSplit.Length; j++)
            {
                if (!internalSplit[j].Equals(string.Empty))
                {
                    isClearAll = true;

                    string[] data_split = internalSplit[j].Split('|');
                    if (j == 0)
                    {
                        listCount = int.Parse(data_split[0]);
                        if (listCount == 0)
                        {
                            break;
                        }
                        // Because this loop starts at 2, the field count is read from header field
                        // 1 for every section, monsters included.
                        if (i == 1) { moduleCount = 8; }
                        else { moduleCount = int.Parse(data_split[1]); }
                        
                        for (int k = 0; k < moduleCount; k++)
                        {
                            data_split[k] = data_split[k + 2];
                        }
                    }

                    // Empty leading fields become "-1" here as well, so the absence checks below
                    // work the same way.
                    for (int k = 0; k < moduleCount; k++)
                    {
                        if (data_split[k].Equals(string.Empty))
                        {
                            data_split[k] = "-1";
                        }
                    }

                    switch (i)
                    {
                        case 2:
                            if (!data_split[1].Equals("-1") && !data_split[1].Equals(string.Empty))
                            {
                                if (int.Parse(data_split[0]) > Monster.GARAGE_OFFSET)
                                {
                                    break;
                                }

                                int equip_0 = -1;
                                int equip_1 = -1;
                                int equip_2 = -1;
                                int evol_state = -1;
                                int evol_state_2 = -1;
                                if (data_split.Length < 8) { }
                                else if (data_split.Length == 8)
                                {
                                    if (!int.TryParse(data_split[5], out equip_0)) { equip_0 = -1; }
                                    if (!int.TryParse(data_split[6], out equip_1)) { equip_1 = -1; }
                                    if (!int.TryParse(data_split[7], out equip_2)) { equip_2 = -1; }
                                }
                                else
                                {
                                    if (!int.TryParse(data_split[5], out equip_0)) { equip_0 = -1; }
                                    if (!int.TryParse(data_split[6], out equip_1)) { equip_1 = -1; }
                                    if (!int.TryParse(data_split[7], out equip_2)) { equip_2 = -1; }
                                    if (!int.TryParse(data_split[8], out evol_state)) { evol_state = -1; }
                                    if (!int.TryParse(data_split[9], out evol_state_2)) { evol_state_2 = -1; }
                                }

                                // The row's monster is added only when its server index is in the
                                // star list: with stars 12@40@7, a row with index 40 is kept and
                                // one with 41 is dropped.
                                bool include = false;
                                int index_chek = -1;
                                int.TryParse(data_split[0], out index_chek);
                                for (int l = 0; l < _starList.Count; l++)
                                {
                                    if (_starList[l] == index_chek)
                                    {
                                        include = true;
                                        break;
                                    }
                                }
                                if (include)
                                {
                                    EndContent.ROUND_USER_LIST[index].MONSTER_LIST.Add(Monster.DIC_HERO[int.Parse(data_split[1])].CreateToLoad(
                                                                                                index_chek,
                                                                                                index_chek,
                                                                                                int.Parse(data_split[4]), //tier
                                                                                                int.Parse(data_split[2]), //level
                                                                                                int.Parse(data_split[3]), //awake
                                                                                                equip_0,
                                                                                                equip_1,
                                                                                                equip_2,
                                                                                                evol_state,
                                                                                                evol_state_2,
                                                                                                -1,
                                                                                                -1,
                                                                                                -1));
                                }
                            }

                            break;
                        case 3:
                            // Relic, equipment and skill rows follow the PvP layout exactly, one
                            // section later.
                            if (!data_split[0].Equals("-1") && !data_split[1].Equals("-1"))
                            {
                                EndContent.ROUND_USER_LIST[index].RELIC_LIST.Add(
                                    Relic.DIC_RELIC[int.Parse(data_split[1])].CreateForUser(int.Parse(data_split[0])));
                            }

                            break;
                        case 4:
                            if (!data_split[0].Equals("-1"))
                            {
                                StatesCurrent.EQUIPMENT_LIST_ENEMY.Add(EquipmentUser.CreateToLoad(int.Parse(data_split[0]), int.Parse(data_split[3]), -1, int.Parse(data_split[1]), 0));
                            }
                            break;
                        case 5:
                            if (!data_split[0].Equals("-1") && data_split[2].Equals("Y"))
                            {
                                EndContent.ROUND_USER_LIST[index].SKILL_LIST[int.Parse(data_split[0])].Load(int.Parse(data_split[0]), true, int.Parse(data_split[3]));
                            }
                            break;
                    }
                }
            }
        }

        // Point values sit in section 6 here, one later than in the PvP response.
        string[] point_split = memberSplit[6].Split('|');
        if (point_split.Length > 3)
        {
            DevilAltar.LoadPointEnemy(point_split[0], point_split[1], point_split[2], point_split[3]);
        }

        // Equipment linking and stat refresh mirror LoadPvpDetail but act on the round opponent.
        for (int i = 0; i < EndContent.ROUND_USER_LIST[index].MONSTER_LIST.Count; i++)
        {
            for (int j = 0; j < EndContent.ROUND_USER_LIST[index].MONSTER_LIST[i].GetEquipmentCount(); j++)
            {
                if (EndContent.ROUND_USER_LIST[index].MONSTER_LIST[i].GetEquipmentIndex(j) != -1)
                {
                    for (int k = 0; k < StatesCurrent.EQUIPMENT_LIST_ENEMY.Count; k++)
                    {
                        if (StatesCurrent.EQUIPMENT_LIST_ENEMY[k].GetServerIndex() ==
                            EndContent.ROUND_USER_LIST[index].MONSTER_LIST[i].GetEquipmentIndex(j))
                        {
                            StatesCurrent.EQUIPMENT_LIST_ENEMY[k].SetMonsterServerIndex(
                                EndContent.ROUND_USER_LIST[index].MONSTER_LIST[i].GetServerIndex());
                            break;
                        }
                    }
                }
            }
        }

        for (int i = 0; i < EndContent.ROUND_USER_LIST[index].MONSTER_LIST.Count; i++)
        {
            EndContent.ROUND_USER_LIST[index].MONSTER_LIST[i].UpdateEnemyStatByEquipment();
        }
        Skill.UpdateEnemyStatAll(index, (int)MenuList.MENU_ARENA);
        Relic.UpdateEnemyStatAll(index, (int)MenuList.MENU_ARENA);

        return isClearAll;
    }

    /// <summary>
    /// Parses the leaderboard window around the player. Empty data clears the list and returns
    /// true. Field 0 of the first row is the number of rows to read and field 1 the field count to
    /// shift; each kept row becomes a RankBase, and the row whose field 5 equals the player's game
    /// code sets the player's relative position.
    /// </summary>
    public bool LoadListPvpRankingMy(string data)
    {
        bool isClearAll = false;
        if (data.Length == 0)
        {
            StatesCurrent.RANK_LIST_PVP_MY.Clear();
            return true;
        }
        isClearAll = true;

        string isplit = data.Replace("<br>", "\t");
        string[] systemSplit = isplit.Split('\t');
        int listCount = 0;
        int memberCount = 0;

        int _country = -1;
        int _listCount = 0;
        int _my_pos = 0;
        StatesCurrent.RANK_LIST_PVP_MY.Clear();
        string[] firstSplit = systemSplit[0].Split('|');
        memberCount = int.Parse(firstSplit[0]);
        // Reads memberCount rows by position, so the response must contain at least that many
        // tab-separated rows; the loop index also becomes the entry's first argument.
        for (int i = 0; i < memberCount; i++)
        {
            string[] internalSplit = systemSplit[i].Split('|');
            if (i == 0)
            {
                listCount = int.Parse(internalSplit[1]);
                for (int j = 0; j < listCount; j++)
                {
                    internalSplit[j] = internalSplit[j + 2];
                }
            }

            if (!internalSplit[0].Equals(string.Empty))
            {
                // Field 3 is matched against CountryConst.CODE, and it is parsed as a number while
                // _country is still -1.
                for (int k = 0; k < CountryConst.CODE.Length; k++)
                {
                    if (internalSplit[3].Equals(CountryConst.CODE[k]))
                    {
                        _country = k;
                        break;
                    }
                }
                if (_country == -1)
                {
                    _country = int.Parse(internalSplit[3]);
                }

                // Arguments: row index, fields 0, 1 and 2 as integers, the country index, and
                // field 4 as text.
                StatesCurrent.RANK_LIST_PVP_MY.Add(
                    RankBase.Create(i, int.Parse(internalSplit[0]), int.Parse(internalSplit[1]), int.Parse(internalSplit[2]), _country, internalSplit[4]));
                if (StatesCurrent.PLAYER_GAMECODE.Equals(internalSplit[5]))
                {
                    _my_pos = _listCount;
                }
                _listCount++;
            }
        }
        // Position counts from the bottom: with 50 kept rows and the player at index 9, _my_pos
        // becomes 41 and RANK_PVP_MY_POS 0.82. If the player's code never appears, _my_pos stays 0
        // and the ratio is 1.
        _my_pos = _listCount - _my_pos;
        StatesCurrent.RANK_PVP_MY_POS = ((float)_my_pos / (float)_listCount);

        return isClearAll;
    }

    /// <summary>
    /// Same parsing as LoadListPvpRankingMy, except the list is cleared before the empty check,
    /// rows carry fields 0 and 2 as integers plus field 1 as text, the game code is field 3, and
    /// _country stays -1 because no lookup is done.
    /// </summary>
    public bool LoadListCursedRankingMy(string data)
    {
        StatesCurrent.RANK_LIST_CURSE_MY.Clear();
        if (data.Length == 0)
        {
            return true;
        }

        bool isClearAll = false;
        isClearAll = true;

        string isplit = data.Replace("<br>", "\t");
        string[] systemSplit = isplit.Split('\t');
        int listCount = 0;
        int memberCount = 0;

        int _country = -1;
        int _listCount = 0;
        int _my_pos = 0;
        string[] firstSplit = systemSplit[0].Split('|');
        memberCount = int.Parse(firstSplit[0]);
        for (int i = 0; i < memberCount; i++)
        {
            string[] internalSplit = systemSplit[i].Split('|');
            if (i == 0)
            {
                listCount = int.Parse(internalSplit[1]);
                for (int j = 0; j < listCount; j++)
                {
                    internalSplit[j] = internalSplit[j + 2];
                }
            }

            if (!internalSplit[0].Equals(string.Empty))
            {
                StatesCurrent.RANK_LIST_CURSE_MY.Add(
                    RankBase.Create(i, int.Parse(internalSplit[0]), int.Parse(internalSplit[2]), 0, _country, internalSplit[1]));
                if (StatesCurrent.PLAYER_GAMECODE.Equals(internalSplit[3]))
                {
                    _my_pos = _listCount;
                }
                _listCount++;
            }
        }
        // Same bottom-up ratio as the PvP loader, stored for the cursed ranking.
        _my_pos = _listCount - _my_pos;
        StatesCurrent.RANK_CURSED_MY_POS = ((float)_my_pos / (float)_listCount);

        return isClearAll;
    }

    /// <summary>
    /// Stage ranking uses the cursed layout: fields 0 and 2 as integers, field 1 as text, game code
    /// in field 3, country index -1.
    /// </summary>
    public bool LoadListStageRankingMy(string data)
    {
        StatesCurrent.RANK_LIST_STAGE_MY.Clear();
        if (data.Length == 0)
        {
            return true;
        }

        bool isClearAll = false;
        isClearAll = true;

        string isplit = data.Replace("<br>", "\t");
        string[] systemSplit = isplit.Split('\t');
        int listCount = 0;
        int memberCount = 0;

        int _country = -1;
        int _listCount = 0;
        int _my_pos = 0;
        string[] firstSplit = systemSplit[0].Split('|');
        memberCount = int.Parse(firstSplit[0]);
        for (int i = 0; i < memberCount; i++)
        {
            string[] internalSplit = systemSplit[i].Split('|');
            if (i == 0)
            {
                listCount = int.Parse(internalSplit[1]);
                for (int j = 0; j < listCount; j++)
                {
                    internalSplit[j] = internalSplit[j + 2];
                }
            }

            if (!internalSplit[0].Equals(string.Empty))
            {
                StatesCurrent.RANK_LIST_STAGE_MY.Add(
                    RankBase.Create(i, int.Parse(internalSplit[0]), int.Parse(internalSplit[2]), 0, _country, internalSplit[1]));
                if (StatesCurrent.PLAYER_GAMECODE.Equals(internalSplit[3]))
                {
                    _my_pos = _listCount;
                }
                _listCount++;
            }
        }
        // Same bottom-up ratio, stored for the stage ranking.
        _my_pos = _listCount - _my_pos;
        StatesCurrent.RANK_STAGE_MY_POS = ((float)_my_pos / (float)_listCount);

        return isClearAll;
    }

    /// <summary>
    /// Round ranking uses the PvP layout: three integer fields, a country looked up from field 3,
    /// text from field 4, and the game code in field 5.
    /// </summary>
    public bool LoadListRoundRankingMy(string data)
    {
        bool isClearAll = false;
        if (data.Length == 0)
        {
            StatesCurrent.RANK_LIST_ROUND_MY.Clear();
            return true;
        }
        isClearAll = true;

        string isplit = data.Replace("<br>", "\t");
        string[] systemSplit = isplit.Split('\t');
        int listCount = 0;
        int memberCount = 0;

        int _country = -1;
        int _listCount = 0;
        int _my_pos = 0;
        StatesCurrent.RANK_LIST_ROUND_MY.Clear();
        string[] firstSplit = systemSplit[0].Split('|');
        memberCount = int.Parse(firstSplit[0]);
        for (int i = 0; i < memberCount; i++)
        {
            string[] internalSplit = systemSplit[i].Split('|');
            if (i == 0)
            {
                listCount = int.Parse(internalSplit[1]);
                for (int j = 0; j < listCount; j++)
                {
                    internalSplit[j] = internalSplit[j + 2];
                }
            }

            if (!internalSplit[0].Equals(string.Empty))
            {
                for (int k = 0; k < CountryConst.CODE.Length; k++)
                {
                    if (internalSplit[3].Equals(CountryConst.CODE[k]))
                    {
                        _country = k;
                        break;
                    }
                }
                if (_country == -1)
                {
                    _country = int.Parse(internalSplit[3]);
                }

                StatesCurrent.RANK_LIST_ROUND_MY.Add(
                    RankBase.Create(i, int.Parse(internalSplit[0]), int.Parse(internalSplit[1]), int.Parse(internalSplit[2]), _country, internalSplit[4]));
                if (StatesCurrent.PLAYER_GAMECODE.Equals(internalSplit[5]))
                {
                    _my_pos = _listCount;
                }
                _listCount++;
            }
        }
        // Same bottom-up ratio, stored for the round ranking.
        _my_pos = _listCount - _my_pos;
        StatesCurrent.RANK_ROUND_MY_POS = ((float)_my_pos / (float)_listCount);

        return isClearAll;
    }

    /// <summary>
    /// Dante ranking uses the cursed layout with the game code in field 3 and country index -1.
    /// </summary>
    public bool LoadListDanteRankingMy(string data)
    {
        StatesCurrent.RANK_LIST_DANTE_MY.Clear();
        if (data.Length == 0)
        {
            return true;
        }

        bool isClearAll = false;
        isClearAll = true;

        string isplit = data.Replace("<br>", "\t");
        string[] systemSplit = isplit.Split('\t');
        int listCount = 0;
        int memberCount = 0;

        int _country = -1;
        int _listCount = 0;
        int _my_pos = 0;
        string[] firstSplit = systemSplit[0].Split('|');
        memberCount = int.Parse(firstSplit[0]);
        for (int i = 0; i < memberCount; i++)
        {
            string[] internalSplit = systemSplit[i].Split('|');
            if (i == 0)
            {
                listCount = int.Parse(internalSplit[1]);
                for (int j = 0; j < listCount; j++)
                {
                    internalSplit[j] = internalSplit[j + 2];
                }
            }

            if (!internalSplit[0].Equals(string.Empty))
            {
                StatesCurrent.RANK_LIST_DANTE_MY.Add(
                    RankBase.Create(i, int.Parse(internalSplit[0]), int.Parse(internalSplit[2]), 0, _country, internalSplit[1]));
                if (StatesCurrent.PLAYER_GAMECODE.Equals(internalSplit[3]))
                {
                    _my_pos = _listCount;
                }
                _listCount++;
            }
        }
        // Same bottom-up ratio, stored for the dante ranking.
        _my_pos = _listCount - _my_pos;
        StatesCurrent.RANK_DANTE_MY_POS = ((float)_my_pos / (float)_listCount);

        return isClearAll;
    }

    /// <summary>
    /// Same parsing as LoadListPvpRankingMy for the top entries, without any player position; empty
    /// data clears the list and returns true.
    /// </summary>
    public bool LoadListPvpRankingTop(string data)
    {
        bool isClearAll = false;
        if (data.Length == 0)
        {
            StatesCurrent.RANK_LIST_PVP_TOP.Clear();
            return true;
        }
        isClearAll = true;

        string isplit = data.Replace("<br>", "\t");
        string[] systemSplit = isplit.Split('\t');
        int listCount = 0;
        int memberCount = 0;

        int _country = -1;
        StatesCurrent.RANK_LIST_PVP_TOP.Clear();
        string[] firstSplit = systemSplit[0].Split('|');
        memberCount = int.Parse(firstSplit[0]);
        for (int i = 0; i < memberCount; i++)
        {
            string[] internalSplit = systemSplit[i].Split('|');
            if (i == 0)
            {
                listCount = int.Parse(internalSplit[1]);
                for (int j = 0; j < listCount; j++)
                {
                    internalSplit[j] = internalSplit[j + 2];
                }
            }

            if (!internalSplit[0].Equals(string.Empty))
            {
                for (int k = 0; k < CountryConst.CODE.Length; k++)
                {
                    if (internalSplit[3].Equals(CountryConst.CODE[k]))
                    {
                        _country = k;
                        break;
                    }
                }
                if (_country == -1)
                {
                    _country = int.Parse(internalSplit[3]);
                }

                StatesCurrent.RANK_LIST_PVP_TOP.Add(
                    RankBase.Create(i, int.Parse(internalSplit[0]), int.Parse(internalSplit[1]), int.Parse(internalSplit[2]), _country, internalSplit[4]));
            }
        }

        return isClearAll;
    }

    /// <summary>
    /// Top cursed entries in the cursed layout; the list is cleared first, so empty data leaves it
    /// empty.
    /// </summary>
    public bool LoadListCursedRankingTop(string data)
    {
        StatesCurrent.RANK_LIST_CURSE_TOP.Clear();
        if (data.Length == 0)
        {
            return true;
        }

        bool isClearAll = false;
        isClearAll = true;

        string isplit = data.Replace("<br>", "\t");
        string[] systemSplit = isplit.Split('\t');
        int listCount = 0;
        int memberCount = 0;

        int _country = -1;
        string[] firstSplit = systemSplit[0].Split('|');
        memberCount = int.Parse(firstSplit[0]);
        for (int i = 0; i < memberCount; i++)
        {
            string[] internalSplit = systemSplit[i].Split('|');
            if (i == 0)
            {
                listCount = int.Parse(internalSplit[1]);
                for (int j = 0; j < listCount; j++)
                {
                    internalSplit[j] = internalSplit[j + 2];
                }
            }

            if (!internalSplit[0].Equals(string.Empty))
            {
                StatesCurrent.RANK_LIST_CURSE_TOP.Add(
                    RankBase.Create(i, int.Parse(internalSplit[0]), int.Parse(internalSplit[2]), 0, _country, internalSplit[1]));
            }
        }

        return isClearAll;
    }

    /// <summary>
    /// Top stage entries in the cursed layout, cleared first.
    /// </summary>
    public bool LoadListStageRankingTop(string data)
    {
        StatesCurrent.RANK_LIST_STAGE_TOP.Clear();
        if (data.Length == 0)
        {
            return true;
        }

        bool isClearAll = false;
        isClearAll = true;

        string isplit = data.Replace("<br>", "\t");
        string[] systemSplit = isplit.Split('\t');
        int listCount = 0;
        int memberCount = 0;

        int _country = -1;
        string[] firstSplit = systemSplit[0].Split('|');
        memberCount = int.Parse(firstSplit[0]);
        for (int i = 0; i < memberCount; i++)
        {
            string[] internalSplit = systemSplit[i].Split('|');
            if (i == 0)
            {
                listCount = int.Parse(internalSplit[1]);
                for (int j = 0; j < listCount; j++)
                {
                    internalSplit[j] = internalSplit[j + 2];
                }
            }

            if (!internalSplit[0].Equals(string.Empty))
            {
                StatesCurrent.RANK_LIST_STAGE_TOP.Add(
                    RankBase.Create(i, int.Parse(internalSplit[0]), int.Parse(internalSplit[2]), 0, _country, internalSplit[1]));
            }
        }

        return isClearAll;
    }

    /// <summary>
    /// Top round entries in the PvP layout, including the country lookup on field 3.
    /// </summary>
    public bool LoadListRoundRankingTop(string data)
    {
        bool isClearAll = false;
        if (data.Length == 0)
        {
            StatesCurrent.RANK_LIST_ROUND_TOP.Clear();
            return true;
        }

        isClearAll = true;

        string isplit = data.Replace("<br>", "\t");
        string[] systemSplit = isplit.Split('\t');
        int listCount = 0;
        int memberCount = 0;

        int _country = -1;
        StatesCurrent.RANK_LIST_ROUND_TOP.Clear();
        string[] firstSplit = systemSplit[0].Split('|');
        memberCount = int.Parse(firstSplit[0]);
        for (int i = 0; i < memberCount; i++)
        {
            string[] internalSplit = systemSplit[i].Split('|');
            if (i == 0)
            {
                listCount = int.Parse(internalSplit[1]);
                for (int j = 0; j < listCount; j++)
                {
                    internalSplit[j] = internalSplit[j + 2];
                }
            }

            if (!internalSplit[0].Equals(string.Empty))
            {
                for (int k = 0; k < CountryConst.CODE.Length; k++)
                {
                    if (internalSplit[3].Equals(CountryConst.CODE[k]))
                    {
                        _country = k;
                        break;
                    }
                }
                if (_country == -1)
                {
                    _country = int.Parse(internalSplit[3]);
                }

                StatesCurrent.RANK_LIST_ROUND_TOP.Add(
                    RankBase.Create(i, int.Parse(internalSplit[0]), int.Parse(internalSplit[1]), int.Parse(internalSplit[2]), _country, internalSplit[4]));
            }
        }

        return isClearAll;
    }

    /// <summary>
    /// Top dante entries in the cursed layout, cleared first.
    /// </summary>
    public bool LoadListDanteRankingTop(string data)
    {
        StatesCurrent.RANK_LIST_DANTE_TOP.Clear();
        if (data.Length == 0)
        {
            return true;
        }

        bool isClearAll = false;
        isClearAll = true;

        string isplit = data.Replace("<br>", "\t");
        string[] systemSplit = isplit.Split('\t');
        int listCount = 0;
        int memberCount = 0;

        int _country = -1;
        string[] firstSplit = systemSplit[0].Split('|');
        memberCount = int.Parse(firstSplit[0]);
        for (int i = 0; i < memberCount; i++)
        {
            string[] internalSplit = systemSplit[i].Split('|');
            if (i == 0)
            {
                listCount = int.Parse(internalSplit[1]);
                for (int j = 0; j < listCount; j++)
                {
                    internalSplit[j] = internalSplit[j + 2];
                }
            }

            if (!internalSplit[0].Equals(string.Empty))
            {
                StatesCurrent.RANK_LIST_DANTE_TOP.Add(
                    RankBase.Create(i, int.Parse(internalSplit[0]), int.Parse(internalSplit[2]), 0, _country, internalSplit[1]));
            }
        }

        return isClearAll;
    }

    /// <summary>
    /// Builds the PvP battle history. Per row: field 0 a date kept as yyyy-MM-dd text, fields 1 and
    /// 2 the two nicknames, field 3 a game code and field 5 the result. There is no empty-data
    /// branch, so the first row must start with a numeric row count.
    /// </summary>
    public bool LoadListPvpBattleRecord(string data)
    {
        bool isClearAll = false;
        isClearAll = true;

        string isplit = data.Replace("<br>", "\t");
        string[] systemSplit = isplit.Split('\t');
        int listCount = 0;
        int memberCount = 0;

        StatesCurrent.BATTLE_RECORD_PVP_LIST.Clear();
        string[] firstSplit = systemSplit[0].Split('|');
        memberCount = int.Parse(firstSplit[0]);
        for (int i = 0; i < memberCount; i++)
        {
            string[] internalSplit = systemSplit[i].Split('|');
            if (i == 0)
            {
                listCount = int.Parse(internalSplit[1]);
                for (int j = 0; j < listCount; j++)
                {
                    internalSplit[j] = internalSplit[j + 2];
                }
            }

            if (!internalSplit[0].Equals(string.Empty))
            {
                string _date = DateTime.Parse(internalSplit[0]).ToString("yyyy-MM-dd");
                bool _my;
                bool _vs;
                string _nickname;
                // When field 3 is the player's code, _my is true, the win flag is field 5 equal to
                // "win" and field 2 is shown. Otherwise the flag is inverted and field 1 is shown,
                // so _vs reads as the result from the player's side.
                if (StatesCurrent.PLAYER_GAMECODE.Equals(internalSplit[3]))
                {
                    _my = true;
                    _vs = internalSplit[5].Equals("win");
                    _nickname = internalSplit[2];
                }
                else
                {
                    _my = false;
                    _vs = !internalSplit[5].Equals("win");
                    _nickname = internalSplit[1];
                }

                StatesCurrent.BATTLE_RECORD_PVP_LIST.Add(
                    BattleRecordBase.Create(i, _date, _nickname, _my, _vs, "0", "0"));
            }
        }

        return isClearAll;
    }

    /// <summary>
    /// Keeps only fields 0 and 1 of each row, as text in the last two arguments; date, name and
    /// both flags stay blank or false.
    /// </summary>
    public bool LoadListCursedBattleRecord(string data)
    {
        bool isClearAll = false;
        isClearAll = true;

        string isplit = data.Replace("<br>", "\t");
        string[] systemSplit = isplit.Split('\t');
        int listCount = 0;
        int memberCount = 0;

        StatesCurrent.BATTLE_RECORD_CURSE_LIST.Clear();
        string[] firstSplit = systemSplit[0].Split('|');
        memberCount = int.Parse(firstSplit[0]);
        for (int i = 0; i < memberCount; i++)
        {
            string[] internalSplit = systemSplit[i].Split('|');
            if (i == 0)
            {
                listCount = int.Parse(internalSplit[1]);
                for (int j = 0; j < listCount; j++)
                {
                    internalSplit[j] = internalSplit[j + 2];
                }
            }

            if (!internalSplit[0].Equals(string.Empty))
            {
                StatesCurrent.BATTLE_RECORD_CURSE_LIST.Add(
                    BattleRecordBase.Create(i, string.Empty, string.Empty, false, false, internalSplit[0], internalSplit[1]));
            }
        }

        return isClearAll;
    }

    /// <summary>
    /// Stage records use the same two-field layout as the cursed records.
    /// </summary>
    public bool LoadListStageBattleRecord(string data)
    {
        bool isClearAll = false;
        isClearAll = true;

        string isplit = data.Replace("<br>", "\t");
        string[] systemSplit = isplit.Split('\t');
        int listCount = 0;
        int memberCount = 0;

        StatesCurrent.BATTLE_RECORD_STAGE_LIST.Clear();
        string[] firstSplit = systemSplit[0].Split('|');
        memberCount = int.Parse(firstSplit[0]);
        for (int i = 0; i < memberCount; i++)
        {
            string[] internalSplit = systemSplit[i].Split('|');
            if (i == 0)
            {
                listCount = int.Parse(internalSplit[1]);
                for (int j = 0; j < listCount; j++)
                {
                    internalSplit[j] = internalSplit[j + 2];
                }
            }

            if (!internalSplit[0].Equals(string.Empty))
            {
                StatesCurrent.BATTLE_RECORD_STAGE_LIST.Add(
                    BattleRecordBase.Create(i, string.Empty, string.Empty, false, false, internalSplit[0], internalSplit[1]));
            }
        }

        return isClearAll;
    }

    /// <summary>
    /// Round records use the PvP record layout, with the same side and result handling.
    /// </summary>
    public bool LoadListRoundBattleRecord(string data)
    {
        bool isClearAll = false;
        isClearAll = true;

        string isplit = data.Replace("<br>", "\t");
        string[] systemSplit = isplit.Split('\t');
        int listCount = 0;
        int memberCount = 0;

        StatesCurrent.BATTLE_RECORD_ROUND_LIST.Clear();
        string[] firstSplit = systemSplit[0].Split('|');
        memberCount = int.Parse(firstSplit[0]);
        for (int i = 0; i < memberCount; i++)
        {
            string[] internalSplit = systemSplit[i].Split('|');
            if (i == 0)
            {
                listCount = int.Parse(internalSplit[1]);
                for (int j = 0; j < listCount; j++)
                {
                    internalSplit[j] = internalSplit[j + 2];
                }
            }

            if (!internalSplit[0].Equals(string.Empty))
            {
                string _date = DateTime.Parse(internalSplit[0]).ToString("yyyy-MM-dd");
                bool _my;
                bool _vs;
                string _nickname;
                // As in the PvP records, a row whose field 3 is the player's code keeps field 5 as
                // the result and shows field 2.
                if (StatesCurrent.PLAYER_GAMECODE.Equals(internalSplit[3]))
                {
                    _my = true;
                    _vs = internalSplit[5].Equals("win");
                    _nickname = internalSplit[2];
                }
                else
                {
                    _my = false;
                    _vs = !internalSplit[5].Equals("win");
                    _nickname = internalSplit[1];
                }

                StatesCurrent.BATTLE_RECORD_ROUND_LIST.Add(
                    BattleRecordBase.Create(i, _date, _nickname, _my, _vs, "0", "0"));
            }
        }

        return isClearAll;
    }

    /// <summary>
    /// Field 1 equal to "win" sets the win flag, and field 0 is kept as text; the date and name
    /// stay empty.
    /// </summary>
    public bool LoadListDanteBattleRecord(string data)
    {
        bool isClearAll = false;
        isClearAll = true;

        string isplit = data.Replace("<br>", "\t");
        string[] systemSplit = isplit.Split('\t');
        int listCount = 0;
        int memberCount = 0;

        StatesCurrent.BATTLE_RECORD_DANTE_LIST.Clear();
        string[] firstSplit = systemSplit[0].Split('|');
        memberCount = int.Parse(firstSplit[0]);
        for (int i = 0; i < memberCount; i++)
        {
            string[] internalSplit = systemSplit[i].Split('|');
            if (i == 0)
            {
                listCount = int.Parse(internalSplit[1]);
                for (int j = 0; j < listCount; j++)
                {
                    internalSplit[j] = internalSplit[j + 2];
                }
            }

            if (!internalSplit[0].Equals(string.Empty))
            {
                StatesCurrent.BATTLE_RECORD_DANTE_LIST.Add(
                    BattleRecordBase.Create(i, string.Empty, string.Empty, false, internalSplit[1].Equals("win"), internalSplit[0], "0"));
            }
        }

        return isClearAll;
    }

    /// <summary>
    /// Each row gives an integer field 0 and two text fields; the four honor loaders differ only in
    /// the list they fill.
    /// </summary>
    public bool LoadListPvpHonor(string data)
    {
        bool isClearAll = false;
        isClearAll = true;

        string isplit = data.Replace("<br>", "\t");
        string[] systemSplit = isplit.Split('\t');
        int listCount = 0;
        int memberCount = 0;

        StatesCurrent.HONOR_PVP_LIST.Clear();
        string[] firstSplit = systemSplit[0].Split('|');
        memberCount = int.Parse(firstSplit[0]);
        for (int i = 0; i < memberCount; i++)
        {
            string[] internalSplit = systemSplit[i].Split('|');
            if (i == 0)
            {
                listCount = int.Parse(internalSplit[1]);
                for (int j = 0; j < listCount; j++)
                {
                    internalSplit[j] = internalSplit[j + 2];
                }
            }

            if (!internalSplit[0].Equals(string.Empty))
            {
                StatesCurrent.HONOR_PVP_LIST.Add(
                    HonorBase.Create(i, int.Parse(internalSplit[0]), internalSplit[1], internalSplit[2]));
            }
        }

        return isClearAll;
    }

    /// <summary>
    /// Cursed honors use the same three-field row.
    /// </summary>
    public bool LoadListCursedHonor(string data)
    {
        bool isClearAll = false;
        isClearAll = true;

        string isplit = data.Replace("<br>", "\t");
        string[] systemSplit = isplit.Split('\t');
        int listCount = 0;
        int memberCount = 0;

        StatesCurrent.HONOR_CURSE_LIST.Clear();
        string[] firstSplit = systemSplit[0].Split('|');
        memberCount = int.Parse(firstSplit[0]);
        for (int i = 0; i < memberCount; i++)
        {
            string[] internalSplit = systemSplit[i].Split('|');
            if (i == 0)
            {
                listCount = int.Parse(internalSplit[1]);
                for (int j = 0; j < listCount; j++)
                {
                    internalSplit[j] = internalSplit[j + 2];
                }
            }

            if (!internalSplit[0].Equals(string.Empty))
            {
                StatesCurrent.HONOR_CURSE_LIST.Add(
                    HonorBase.Create(i, int.Parse(internalSplit[0]), internalSplit[1], internalSplit[2]));
            }
        }

        return isClearAll;
    }

    /// <summary>
    /// Stage honors use the same three-field row.
    /// </summary>
    public bool LoadListStageHonor(string data)
    {
        bool isClearAll = false;
        isClearAll = true;

        string isplit = data.Replace("<br>", "\t");
        string[] systemSplit = isplit.Split('\t');
        int listCount = 0;
        int memberCount = 0;

        StatesCurrent.HONOR_STAGE_LIST.Clear();
        string[] firstSplit = systemSplit[0].Split('|');
        memberCount = int.Parse(firstSplit[0]);
        for (int i = 0; i < memberCount; i++)
        {
            string[] internalSplit = systemSplit[i].Split('|');
            if (i == 0)
            {
                listCount = int.Parse(internalSplit[1]);
                for (int j = 0; j < listCount; j++)
                {
                    internalSplit[j] = internalSplit[j + 2];
                }
            }

            if (!internalSplit[0].Equals(string.Empty))
            {
                StatesCurrent.HONOR_STAGE_LIST.Add(
                    HonorBase.Create(i, int.Parse(internalSplit[0]), internalSplit[1], internalSplit[2]));
            }
        }

        return isClearAll;
    }

    /// <summary>
    /// Round honors use the same three-field row.
    /// </summary>
    public bool LoadListRoundHonor(string data)
    {
        bool isClearAll = false;
        isClearAll = true;

        string isplit = data.Replace("<br>", "\t");
        string[] systemSplit = isplit.Split('\t');
        int listCount = 0;
        int memberCount = 0;

        StatesCurrent.HONOR_ROUND_LIST.Clear();
        string[] firstSplit = systemSplit[0].Split('|');
        memberCount = int.Parse(firstSplit[0]);
        for (int i = 0; i < memberCount; i++)
        {
            string[] internalSplit = systemSplit[i].Split('|');
            if (i == 0)
            {
                listCount = int.Parse(internalSplit[1]);
                for (int j = 0; j < listCount; j++)
                {
                    internalSplit[j] = internalSplit[j + 2];
                }
            }

            if (!internalSplit[0].Equals(string.Empty))
            {
                StatesCurrent.HONOR_ROUND_LIST.Add(
                    HonorBase.Create(i, int.Parse(internalSplit[0]), internalSplit[1], internalSplit[2]));
            }
        }

        return isClearAll;
    }

    /// <summary>
    /// Rebuilds the monster summon offer from ':' separated pairs of hero dictionary index and
    /// grade. seq numbers the entries that are actually added, starting at 0.
    /// </summary>
    public void LoadMonsterSummon(string data)
    {
        string[] values = data.Split(':');
        int monsterDicIndex;
        int grade;
        int seq = 0;

        StatesCurrent.SUMMON_MONSTER_LIST.Clear();
        // Steps two positions per iteration; values[i + 1] is read only for an explicit index, so
        // a -1 or -2 pair may have any second value.
        for (int i = 0; i < values.Length; i++, i++)
        {
            monsterDicIndex = int.Parse(values[i]);
            // -1 asks Monster for a generated index and tier, and -2 leaves the slot out without
            // using a seq number. Example: "-1:0:-2:0:5:3" adds seq 0 generated and seq 1 from
            // DIC_HERO[5] at grade 3.
            if (monsterDicIndex == -1)
            {
                StatesCurrent.SUMMON_MONSTER_LIST.Add(
                    Monster.DIC_HERO[Monster.GetSummonIndex()].CreateToSummon(seq, Monster.GetSummonTier(), 0));
                seq++;
            }
            else if (monsterDicIndex == -2)
            {
                continue;
            }
            else
            {
                grade = int.Parse(values[i + 1]);
                StatesCurrent.SUMMON_MONSTER_LIST.Add(
                    Monster.DIC_HERO[monsterDicIndex].CreateToSummon(seq, grade, 0));
                seq++;
            }
        }
    }

    /// <summary>
    /// Rebuilds the relic offer; each ':' entry is a DIC_RELIC position, -1 for a generated relic
    /// and -2 for a slot left out.
    /// </summary>
    public void LoadRelicBuy(string data)
    {
        string[] values = data.Split(':');
        int seq;
        StatesCurrent.SUMMON_RELIC_LIST.Clear();
        for (int i = 0; i < values.Length; i++)
        {
            seq = int.Parse(values[i]);
            if (seq == -1)
            {

                // Only the first slot depends on the tutorial: while it is incomplete and the step
                // is before STEP_MAIN_START_NEW, that relic comes from tier 4; otherwise it uses
                // Relic.GetSummonIndex like the other slots.
                if (i == 0)
                {
                    if (StatesCurrent.IsTutorialAllComplete())
                    {
                        StatesCurrent.SUMMON_RELIC_LIST.Add(Relic.DIC_RELIC[Relic.GetSummonIndex()]);
                    }
                    else
                    {
                        if (StatesCurrent.GetTutorialStep() < (int)TUTORIAL_STEP.STEP_MAIN_START_NEW)
                        {
                            StatesCurrent.SUMMON_RELIC_LIST.Add(Relic.DIC_RELIC[Relic.GetRandomIndexByTier(4)]);
                        }
                        else
                        {
                            StatesCurrent.SUMMON_RELIC_LIST.Add(Relic.DIC_RELIC[Relic.GetSummonIndex()]);
                        }
                    }
                }
                else
                {
                    StatesCurrent.SUMMON_RELIC_LIST.Add(Relic.DIC_RELIC[Relic.GetSummonIndex()]);
                }

            }
            else if (seq == -2)
            {
                continue;
            }
            else
            {
                StatesCurrent.SUMMON_RELIC_LIST.Add(Relic.DIC_RELIC[seq]);
            }
        }
    }

    /// <summary>
    /// "0" sets the list state to "Init". Anything else sets "RefreshOff" and reads up to three ':'
    /// flags, each true only for "Y", with missing positions set to false.
    /// </summary>
    public void LoadPvpIndexList(string data)
    {
        if (data.Equals("0"))
        {
            EndContent.PVP_LIST_GET_STATE = "Init";
        }
        else
        {
            EndContent.PVP_LIST_GET_STATE = "RefreshOff";
            string[] values = data.Split(':');
            for (int i = 0; i < 3; i++)
            {
                if (values.Length > i)
                {
                    EndContent.PVP_MEMBER_PREV_EXIST_STATE[i] = values[i].Equals("Y");
                }
                else
                {
                    EndContent.PVP_MEMBER_PREV_EXIST_STATE[i] = false;
                }
            }
        }

    }

    /// <summary>
    /// Sets the monster refresh countdown to 3600 seconds. Non-empty data replaces the stored start
    /// time; with isInitLoad the seconds since that start are subtracted. The result is floored at
    /// 0, and without isInitLoad the full 3600 is kept.
    /// </summary>
    public void LoadTimeMonsterRefresh(string data, bool isInitLoad = false)
    {
        if (data.Length > 0)
        {
            StatesCurrent.MONSTER_REFRESH_START_TIME = DateTime.Parse(data);
        }

        StatesCurrent.MONSTER_REFRESH_TIME = 3600;
        if (isInitLoad)
        {
            TimeSpan t = StatesCurrent.SERVER_START_TIME - StatesCurrent.MONSTER_REFRESH_START_TIME;
            StatesCurrent.MONSTER_REFRESH_TIME -= ((int)t.TotalSeconds);
        }

        if (StatesCurrent.MONSTER_REFRESH_TIME < 0)
        {
            StatesCurrent.MONSTER_REFRESH_TIME = 0;
        }
    }

    /// <summary>
    /// Same rule as LoadTimeMonsterRefresh for the relic refresh timer.
    /// </summary>
    public void LoadTimeRelicRefresh(string data, bool isInitLoad = false)
    {
        if (data.Length > 0)
        {
            StatesCurrent.RELIC_REFRESH_START_TIME = DateTime.Parse(data);
        }

        StatesCurrent.RELIC_REFRESH_TIME = 3600;
        if (isInitLoad)
        {
            TimeSpan t = StatesCurrent.SERVER_START_TIME - StatesCurrent.RELIC_REFRESH_START_TIME;
            StatesCurrent.RELIC_REFRESH_TIME -= ((int)t.TotalSeconds);
        }

        if (StatesCurrent.RELIC_REFRESH_TIME < 0)
        {
            StatesCurrent.RELIC_REFRESH_TIME = 0;
        }
    }

    /// <summary>
    /// Same rule as LoadTimeMonsterRefresh for the PvP refresh timer.
    /// </summary>
    public void LoadTimePvpRefresh(string data, bool isInitLoad = false)
    {
        if (data.Length > 0)
        {
            StatesCurrent.PVP_REFRESH_START_TIME = DateTime.Parse(data);
        }

        StatesCurrent.PVP_REFRESH_TIME = 3600;
        if (isInitLoad)
        {
            TimeSpan t = StatesCurrent.SERVER_START_TIME - StatesCurrent.PVP_REFRESH_START_TIME;
            StatesCurrent.PVP_REFRESH_TIME -= ((int)t.TotalSeconds);
        }

        if (StatesCurrent.PVP_REFRESH_TIME < 0)
        {
            StatesCurrent.PVP_REFRESH_TIME = 0;
        }
    }

    public void LoadTimeRoundRefresh(string data, bool isInitLoad = false)
    {
    }

    /// <summary>
    /// Cooldown length is the first ruby item's GetCooltime times 60, treating the table value as
    /// minutes. After subtracting elapsed time, a negative result is floored to 0 and marks the
    /// reward ready, while exactly 0 or more leaves it not ready. Example: 30 minutes with 2000 s
    /// elapsed gives -200, stored as 0 and ready.
    /// </summary>
    public void LoadTimeCoolRuby(string data, bool isInitLoad = false)
    {
        if (data.Length > 0)
        {
            Shop.RUBY_COOL_START_TIME = DateTime.Parse(data);
        }

        Shop.COOL_RUBY_TIME = Shop.DIC_RUBY[0].GetCooltime() * 60;
        if (isInitLoad)
        {
            TimeSpan t = StatesCurrent.SERVER_START_TIME - Shop.RUBY_COOL_START_TIME;
            Shop.COOL_RUBY_TIME -= ((int)t.TotalSeconds);
        }

        if (Shop.COOL_RUBY_TIME < 0)
        {
            Shop.COOL_RUBY_TIME = 0;
            Shop.COOL_RUBY_READY = true;
        }
        else
        {
            Shop.COOL_RUBY_READY = false;
        }
    }

    /// <summary>
    /// Gold cooldown, taken from the TYPE_GOLD shop item, with the same minutes-to-seconds
    /// conversion and ready rule.
    /// </summary>
    public void LoadTimeCoolGold(string data, bool isInitLoad = false)
    {
        if (data.Length > 0)
        {
            Shop.GOLD_COOL_START_TIME = DateTime.Parse(data);
        }

        Shop.COOL_GOLD_TIME = Shop.DIC_ITEM[(int)SHOP_REWARD_TYPE.TYPE_GOLD].GetCooltime() * 60;
        if (isInitLoad)
        {
            TimeSpan t = StatesCurrent.SERVER_START_TIME - Shop.GOLD_COOL_START_TIME;
            Shop.COOL_GOLD_TIME -= ((int)t.TotalSeconds);
        }

        if (Shop.COOL_GOLD_TIME < 0)
        {
            Shop.COOL_GOLD_TIME = 0;
            Shop.COOL_GOLD_READY = true;
        }
        else
        {
            Shop.COOL_GOLD_READY = false;
        }
    }

    /// <summary>
    /// Speed cooldown from the TYPE_SPEED item, same rule.
    /// </summary>
    public void LoadTimeCoolSpeed(string data, bool isInitLoad = false)
    {
        if (data.Length > 0)
        {
            Shop.SPEED_COOL_START_TIME = DateTime.Parse(data);
        }

        Shop.COOL_SPEED_TIME = Shop.DIC_ITEM[(int)SHOP_REWARD_TYPE.TYPE_SPEED].GetCooltime() * 60;
        if (isInitLoad)
        {
            TimeSpan t = StatesCurrent.SERVER_START_TIME - Shop.SPEED_COOL_START_TIME;
            Shop.COOL_SPEED_TIME -= ((int)t.TotalSeconds);
        }

        if (Shop.COOL_SPEED_TIME < 0)
        {
            Shop.COOL_SPEED_TIME = 0;
            Shop.COOL_SPEED_READY = true;
        }
        else
        {
            Shop.COOL_SPEED_READY = false;
        }
    }

    /// <summary>
    /// Stats cooldown from the TYPE_STATS item, same rule.
    /// </summary>
    public void LoadTimeCoolStat(string data, bool isInitLoad = false)
    {
        if (data.Length > 0)
        {
            Shop.STATS_COOL_START_TIME = DateTime.Parse(data);
        }

        Shop.COOL_STATS_TIME = Shop.DIC_ITEM[(int)SHOP_REWARD_TYPE.TYPE_STATS].GetCooltime() * 60;
        if (isInitLoad)
        {
            TimeSpan t = StatesCurrent.SERVER_START_TIME - Shop.STATS_COOL_START_TIME;
            Shop.COOL_STATS_TIME -= ((int)t.TotalSeconds);
        }

        if (Shop.COOL_STATS_TIME < 0)
        {
            Shop.COOL_STATS_TIME = 0;
            Shop.COOL_STATS_READY = true;
        }
        else
        {
            Shop.COOL_STATS_READY = false;
        }
    }

    /// <summary>
    /// Skill cooldown from the TYPE_SKILL item, same rule.
    /// </summary>
    public void LoadTimeCoolSkill(string data, bool isInitLoad = false)
    {
        if (data.Length > 0)
        {
            Shop.SKILL_COOL_START_TIME = DateTime.Parse(data);
        }

        Shop.COOL_SKILL_TIME = Shop.DIC_ITEM[(int)SHOP_REWARD_TYPE.TYPE_SKILL].GetCooltime() * 60;
        if (isInitLoad)
        {
            TimeSpan t = StatesCurrent.SERVER_START_TIME - Shop.SKILL_COOL_START_TIME;
            Shop.COOL_SKILL_TIME -= ((int)t.TotalSeconds);
        }

        if (Shop.COOL_SKILL_TIME < 0)
        {
            Shop.COOL_SKILL_TIME = 0;
            Shop.COOL_SKILL_READY = true;
        }
        else
        {
            Shop.COOL_SKILL_READY = false;
        }
    }

    /// <summary>
    /// Teleport cooldown from the TYPE_TELEPORT item, same rule.
    /// </summary>
    public void LoadTimeCoolTeleport(string data, bool isInitLoad = false)
    {
        if (data.Length > 0)
        {
            Shop.TELEPORT_COOL_START_TIME = DateTime.Parse(data);
        }

        Shop.COOL_TELEPORT_TIME = Shop.DIC_ITEM[(int)SHOP_REWARD_TYPE.TYPE_TELEPORT].GetCooltime() * 60;
        if (isInitLoad)
        {
            TimeSpan t = StatesCurrent.SERVER_START_TIME - Shop.TELEPORT_COOL_START_TIME;
            Shop.COOL_TELEPORT_TIME -= ((int)t.TotalSeconds);
        }

        if (Shop.COOL_TELEPORT_TIME < 0)
        {
            Shop.COOL_TELEPORT_TIME = 0;
            Shop.COOL_TELEPORT_READY = true;
        }
        else
        {
            Shop.COOL_TELEPORT_READY = false;
        }
    }

    /// <summary>
    /// The dice ticket cooldown is a fixed 3600 seconds rather than a table value; otherwise the
    /// same rule applies.
    /// </summary>
    public void LoadTimeCoolDiceTicket(string data, bool isInitLoad = false)
    {
        if (data.Length > 0)
        {
            Shop.DICE_TICKET_COOL_START_TIME = DateTime.Parse(data);
        }

        Shop.COOL_DICE_TICKET_TIME = 3600;
        if (isInitLoad)
        {
            TimeSpan t = StatesCurrent.SERVER_START_TIME - Shop.DICE_TICKET_COOL_START_TIME;
            Shop.COOL_DICE_TICKET_TIME -= ((int)t.TotalSeconds);
        }

        if (Shop.COOL_DICE_TICKET_TIME < 0)
        {
            Shop.COOL_DICE_TICKET_TIME = 0;
            Shop.COOL_DICE_TICKET_READY = true;
        }
        else
        {
            Shop.COOL_DICE_TICKET_READY = false;
        }
    }

    /// <summary>
    /// Applies or restores the speed buff. A dicIndex of -1 finds the first category 1 item in
    /// Shop.DIC_ITEM whose multiply equals buffKind, and if none matches nothing changes. On init,
    /// remaining seconds are duration minutes × 60 × stacked count minus elapsed, so 30 minutes × 2
    /// stacks with 1000 s elapsed gives 2600; otherwise a purchase extends or replaces the buff.
    /// </summary>
    public void LoadBuffSpeed(int dicIndex, string buffKind, string timeData, string count, int type, bool isInitLoad = false)
    {
        int index = -1;
        int kind = int.Parse(buffKind);
        int acc_count = int.Parse(count);

        if (dicIndex == -1)
        {
            for (int i = 0; i < Shop.DIC_ITEM.Count; i++)
            {
                if (Shop.DIC_ITEM[i].GetCategory() == 1 && Shop.DIC_ITEM[i].GetMultiply() == kind)
                {
                    index = i;
                    break;
                }
            }
        }
        else
        {
            index = dicIndex;
        }

        if (index != -1)
        {
            if (timeData.Length > 0)
            {
                StatesBuff.SPEED_START_TIME = DateTime.Parse(timeData);
            }

            if (isInitLoad)
            {
                // On init SPEED_SEQ stores the dictionary position itself, which
                // LoadBuffSpeedForPause later uses to index DIC_ITEM.
                StatesBuff.SPEED_SEQ = index;
                StatesBuff.SPEED_GRADE = kind;
                StatesBuff.SetSpeedAccumulateCount(acc_count);
                StatesBuff.SPEED_REMAIN_TIME = Shop.DIC_ITEM[index].GetDuration() * 60 * StatesBuff.GetSpeedAccumulateCount();

                TimeSpan t = StatesCurrent.SERVER_START_TIME - StatesBuff.SPEED_START_TIME;
                StatesBuff.SPEED_REMAIN_TIME -= ((int)t.TotalSeconds);
            }
            else
            {
                int acc_addCount = 1;
                int add_time = 0;
                // type 0 adds one item duration, and the monthly item counts as 4 stacks; type 3
                // forces item 5 and adds 14 durations as 14 stacks. Any other type adds no time
                // and one stack.
                switch (type)
                {
                    case 0:
                        if (Shop.DIC_ITEM[index].GetSeq() == (int)SHOP_EVENT_TYPE.TYPE_MONTH)
                        {
                            acc_addCount = 4;
                        }
                        add_time = Shop.DIC_ITEM[index].GetDuration() * 60;
                        break;
                    case 3:
                        acc_addCount = 14;
                        index = 5;
                        add_time = Shop.DIC_ITEM[index].GetDuration() * 60 * acc_addCount;
                        break;
                }

                // When the grade matches the active buff, negative leftovers are cleared to 0
                // before adding, so an expired buff restarts from the new time. A different grade
                // replaces the active buff entirely.
                if (Shop.DIC_ITEM[index].GetMultiply() == StatesBuff.SPEED_GRADE)
                {
                    if (StatesBuff.SPEED_REMAIN_TIME < 0)
                    {
                        StatesBuff.SPEED_REMAIN_TIME = 0;
                    }
                    if (StatesBuff.GetSpeedAccumulateCount() < 0)
                    {
                        StatesBuff.SetSpeedAccumulateCount(0);
                    }

                    StatesBuff.SPEED_REMAIN_TIME += add_time;
                    StatesBuff.AddSpeedAccumulateCount(acc_addCount);
                }
                else
                {
                    StatesBuff.SPEED_SEQ = Shop.DIC_ITEM[index].GetSeq();
                    StatesBuff.SPEED_GRADE = Shop.DIC_ITEM[index].GetMultiply();
                    StatesBuff.SPEED_REMAIN_TIME = add_time;
                    StatesBuff.SetSpeedAccumulateCount(acc_addCount);
                }
            }


            // A negative remainder means the buff has run out: it is reset to no item, grade 100,
            // disabled and zero stacks.
            if (StatesBuff.SPEED_REMAIN_TIME < 0)
            {
                StatesBuff.SPEED_SEQ = -1;
                StatesBuff.SPEED_REMAIN_TIME = 0;
                StatesBuff.SPEED_GRADE = 100;
                StatesBuff.ENABLE_SPEED = false;
                StatesBuff.SetSpeedAccumulateCount(0);
            }
            else
            {
                StatesBuff.ENABLE_SPEED = true;
            }
        }
    }

    /// <summary>
    /// Stat buff counterpart of LoadBuffSpeed: it searches category 2 items, keeps the count in
    /// STATS_ACCUMULATE_COUNT, forces item 7 for type 3, and adds a single stack for type 0.
    /// </summary>
    public void LoadBuffStats(int dicIndex, string buffKind, string timeData, string count, int type, bool isInitLoad = false)
    {
        int index = -1;
        int kind = int.Parse(buffKind);
        int acc_count = int.Parse(count);

        if (dicIndex == -1)
        {
            for (int i = 0; i < Shop.DIC_ITEM.Count; i++)
            {
                if (Shop.DIC_ITEM[i].GetCategory() == 2 && Shop.DIC_ITEM[i].GetMultiply() == kind)
                {
                    index = i;
                    break;
                }
            }
        }
        else
        {
            index = dicIndex;
        }

        if (index != -1)
        {
            if (timeData.Length > 0)
            {
                StatesBuff.STATS_START_TIME = DateTime.Parse(timeData);
            }

            if (isInitLoad)
            {
                StatesBuff.STATS_SEQ = index;
                StatesBuff.STATS_GRADE = kind;
                StatesBuff.STATS_ACCUMULATE_COUNT = acc_count;
                StatesBuff.STATS_REMAIN_TIME = Shop.DIC_ITEM[index].GetDuration() * 60 * StatesBuff.STATS_ACCUMULATE_COUNT;

                TimeSpan t = StatesCurrent.SERVER_START_TIME - StatesBuff.STATS_START_TIME;
                StatesBuff.STATS_REMAIN_TIME -= ((int)t.TotalSeconds);
            }
            else
            {
                int acc_addCount = 1;
                int add_time = 0;
                switch (type)
                {
                    case 0:
                        add_time = Shop.DIC_ITEM[index].GetDuration() * 60;
                        break;
                    case 3:
                        acc_addCount = 14;
                        index = 7;
                        add_time = Shop.DIC_ITEM[index].GetDuration() * 60 * acc_addCount;
                        break;
                }

                // Same extend-or-replace rule as the speed buff, compared on STATS_GRADE.
                if (Shop.DIC_ITEM[index].GetMultiply() == StatesBuff.STATS_GRADE)
                {
                    if (StatesBuff.STATS_REMAIN_TIME < 0)
                    {
                        StatesBuff.STATS_REMAIN_TIME = 0;
                    }
                    if (StatesBuff.STATS_ACCUMULATE_COUNT < 0)
                    {
                        StatesBuff.STATS_ACCUMULATE_COUNT = 0;
                    }

                    StatesBuff.STATS_REMAIN_TIME += add_time;
                    StatesBuff.STATS_ACCUMULATE_COUNT += acc_addCount;
                }
                else
                {
                    StatesBuff.STATS_SEQ = Shop.DIC_ITEM[index].GetSeq();
                    StatesBuff.STATS_GRADE = Shop.DIC_ITEM[index].GetMultiply();
                    StatesBuff.STATS_REMAIN_TIME = add_time;
                    StatesBuff.STATS_ACCUMULATE_COUNT = acc_addCount;
                }
            }


            // An expired stat buff is reset to no item, grade 100, disabled and zero stacks.
            if (StatesBuff.STATS_REMAIN_TIME < 0)
            {
                StatesBuff.STATS_SEQ = -1;
                StatesBuff.STATS_REMAIN_TIME = 0;
                StatesBuff.STATS_GRADE = 100;
                StatesBuff.ENABLE_STATS = false;
                StatesBuff.STATS_ACCUMULATE_COUNT = 0;
            }
            else
            {
                StatesBuff.ENABLE_STATS = true;
            }
        }
    }

    /// <summary>
    /// The warp buff uses DIC_PERIOD entry 1 with fixed week-long stacks of 604800 seconds. On
    /// init, remaining time is stacks × 604800 minus elapsed seconds. On purchase the same stored
    /// seq adds one week and one stack at grade 40, while a different seq starts a single fresh
    /// week; buffKind is stored as the grade only on init.
    /// </summary>
    public void LoadBuffWarp(string buffKind, string timeData, string count, bool isInitLoad = false)
    {
        int index = -1;
        int kind = int.Parse(buffKind);
        int acc_count = int.Parse(count);

        index = 1;

        if (index != -1)
        {
            if (timeData.Length > 0)
            {
                StatesBuff.WARP_START_TIME = DateTime.Parse(timeData);
            }

            if (isInitLoad)
            {
                StatesBuff.WARP_SEQ = index;
                StatesBuff.WARP_GRADE = kind;
                StatesBuff.WARP_ACCUMULATE_COUNT = acc_count;
                StatesBuff.WARP_REMAIN_TIME = 604800 * StatesBuff.WARP_ACCUMULATE_COUNT;

                TimeSpan t = StatesCurrent.SERVER_START_TIME - StatesBuff.WARP_START_TIME;
                StatesBuff.WARP_REMAIN_TIME -= ((int)t.TotalSeconds);
            }
            else
            {
                if (Shop.DIC_PERIOD[index].GetSeq() == StatesBuff.WARP_SEQ)
                {
                    if (StatesBuff.WARP_REMAIN_TIME < 0)
                    {
                        StatesBuff.WARP_REMAIN_TIME = 0;
                    }
                    if (StatesBuff.WARP_ACCUMULATE_COUNT < 0)
                    {
                        StatesBuff.WARP_ACCUMULATE_COUNT = 0;
                    }

                    StatesBuff.WARP_GRADE = 40;
                    StatesBuff.WARP_REMAIN_TIME += 604800;
                    StatesBuff.WARP_ACCUMULATE_COUNT++;
                }
                else
                {
                    StatesBuff.WARP_SEQ = Shop.DIC_PERIOD[index].GetSeq();
                    StatesBuff.WARP_GRADE = 40;
                    StatesBuff.WARP_REMAIN_TIME = 604800;
                    StatesBuff.WARP_ACCUMULATE_COUNT = 1;
                }
            }


            // An expired warp is reset to no item, grade 0, disabled and zero stacks.
            if (StatesBuff.WARP_REMAIN_TIME < 0)
            {
                StatesBuff.WARP_SEQ = -1;
                StatesBuff.WARP_REMAIN_TIME = 0;
                StatesBuff.WARP_GRADE = 0;
                StatesBuff.ENABLE_WARP = false;
                StatesBuff.WARP_ACCUMULATE_COUNT = 0;
            }
            else
            {
                StatesBuff.ENABLE_WARP = true;
            }
        }
    }

    public void LoadBuffSoul(string buffKind, string timeData, string count, bool isInitLoad = false)
    {
    }

    /// <summary>
    /// Recomputes the speed buff after SERVER_START_TIME moves, using the same duration × stacks
    /// minus elapsed formula as the initial load; it is skipped when no buff is active.
    /// </summary>
    public void LoadBuffSpeedForPause()
    {
        if (StatesBuff.SPEED_SEQ != -1 && StatesBuff.ENABLE_SPEED)
        {
            StatesBuff.SPEED_REMAIN_TIME = Shop.DIC_ITEM[StatesBuff.SPEED_SEQ].GetDuration() * 60 * StatesBuff.GetSpeedAccumulateCount();
            TimeSpan t = StatesCurrent.SERVER_START_TIME - StatesBuff.SPEED_START_TIME;
            StatesBuff.SPEED_REMAIN_TIME -= ((int)t.TotalSeconds);

            if (StatesBuff.SPEED_REMAIN_TIME < 0)
            {
                StatesBuff.SPEED_SEQ = -1;
                StatesBuff.SPEED_REMAIN_TIME = 0;
                StatesBuff.SPEED_GRADE = 100;
                StatesBuff.ENABLE_SPEED = false;
                StatesBuff.SetSpeedAccumulateCount(0);
            }
            else
            {
                StatesBuff.ENABLE_SPEED = true;
            }
        }
    }

    /// <summary>
    /// Stat buff version of the same recomputation.
    /// </summary>
    public void LoadBuffStatsForPause()
    {
        if (StatesBuff.STATS_SEQ != -1 && StatesBuff.ENABLE_STATS)
        {
            StatesBuff.STATS_REMAIN_TIME = Shop.DIC_ITEM[StatesBuff.STATS_SEQ].GetDuration() * 60 * StatesBuff.STATS_ACCUMULATE_COUNT;
            TimeSpan t = StatesCurrent.SERVER_START_TIME - StatesBuff.STATS_START_TIME;
            StatesBuff.STATS_REMAIN_TIME -= ((int)t.TotalSeconds);

            if (StatesBuff.STATS_REMAIN_TIME < 0)
            {
                StatesBuff.STATS_SEQ = -1;
                StatesBuff.STATS_REMAIN_TIME = 0;
                StatesBuff.STATS_GRADE = 100;
                StatesBuff.ENABLE_STATS = false;
                StatesBuff.STATS_ACCUMULATE_COUNT = 0;
            }
            else
            {
                StatesBuff.ENABLE_STATS = true;
            }
        }
    }

    /// <summary>
    /// Warp version of the same recomputation, using the fixed one-week stack length.
    /// </summary>
    public void LoadBuffWarpForPause()
    {
        if (StatesBuff.WARP_SEQ != -1 && StatesBuff.ENABLE_WARP)
        {
            StatesBuff.WARP_REMAIN_TIME = 604800 * StatesBuff.WARP_ACCUMULATE_COUNT;
            TimeSpan t = StatesCurrent.SERVER_START_TIME - StatesBuff.WARP_START_TIME;
            StatesBuff.WARP_REMAIN_TIME -= ((int)t.TotalSeconds);

            if (StatesBuff.WARP_REMAIN_TIME < 0)
            {
                StatesBuff.WARP_SEQ = -1;
                StatesBuff.WARP_REMAIN_TIME = 0;
                StatesBuff.WARP_GRADE = 0;
                StatesBuff.ENABLE_WARP = false;
                StatesBuff.WARP_ACCUMULATE_COUNT = 0;
            }
            else
            {
                StatesBuff.ENABLE_WARP = true;
            }
        }
    }

    public void LoadBuffSoulForPause()
    {
    }

    /// <summary>
    /// Remaining seconds until the stored day-league end, measured from SERVER_START_TIME; negative
    /// once the end has passed. Non-empty data replaces the stored end time first.
    /// </summary>
    public void LoadPvpLeagueDayTime(string data)
    {
        if (data.Length > 0)
        {
            EndContent.LEAGUE_DAY_PVP_END_TIME = DateTime.Parse(data);
        }

        EndContent.LEAGUE_DAY_REMAIN_TIME = 86400;
        EndContent.LEAGUE_DAY_REMAIN_TIME = (int)(EndContent.LEAGUE_DAY_PVP_END_TIME - StatesCurrent.SERVER_START_TIME).TotalSeconds;
    }

    /// <summary>
    /// Same calculation for the weekly PvP league end.
    /// </summary>
    public void LoadPvpLeagueWeekTime(string data)
    {
        if (data.Length > 0)
        {
            EndContent.LEAGUE_WEEK_PVP_END_TIME = DateTime.Parse(data);
        }

        EndContent.LEAGUE_WEEK_PVP_REMAIN_TIME = 604800;
        EndContent.LEAGUE_WEEK_PVP_REMAIN_TIME = (int)(EndContent.LEAGUE_WEEK_PVP_END_TIME - StatesCurrent.SERVER_START_TIME).TotalSeconds;
    }

    /// <summary>
    /// Same calculation for the weekly cursed league end.
    /// </summary>
    public void LoadCursedLeagueWeekTime(string data)
    {
        if (data.Length > 0)
        {
            EndContent.LEAGUE_WEEK_CURSED_END_TIME = DateTime.Parse(data);
        }

        EndContent.LEAGUE_WEEK_CURSED_REMAIN_TIME = 604800;
        EndContent.LEAGUE_WEEK_CURSED_REMAIN_TIME = (int)(EndContent.LEAGUE_WEEK_CURSED_END_TIME - StatesCurrent.SERVER_START_TIME).TotalSeconds;
    }

    /// <summary>
    /// Same calculation for the weekly stage league end.
    /// </summary>
    public void LoadStageLeagueWeekTime(string data)
    {
        if (data.Length > 0)
        {
            EndContent.LEAGUE_WEEK_STAGE_END_TIME = DateTime.Parse(data);
        }

        EndContent.LEAGUE_WEEK_STAGE_REMAIN_TIME = 604800;
        EndContent.LEAGUE_WEEK_STAGE_REMAIN_TIME = (int)(EndContent.LEAGUE_WEEK_STAGE_END_TIME - StatesCurrent.SERVER_START_TIME).TotalSeconds;
    }

    /// <summary>
    /// Refills one PvP ticket per full hour since the last fill time. Example: 7500 s elapsed gives
    /// fillCount 2 and remainder 300, so two tickets are added and the next fill is 3300 s away. At
    /// or above PVP_TICKET_MAX the count is clamped and the countdown is 0.
    /// </summary>
    public void LoadPvpTicketTime(string data)
    {
        if (data.Length > 0)
        {
            EndContent.TICKET_LAST_FILL_PVP_TIME = DateTime.Parse(data);
        }

        EndContent.FILL_PVP_TICKET_REMAIN_TIME = 3600;
        TimeSpan t = StatesCurrent.SERVER_START_TIME - EndContent.TICKET_LAST_FILL_PVP_TIME;
        int fillCount = ((int)t.TotalSeconds) / 3600;
        int modulusTime = ((int)t.TotalSeconds) % 3600;

        if (fillCount > 0)
        {
            EndContent.SetPvpTicket(EndContent.PVP_TICKET + fillCount);
        }

        if (EndContent.PVP_TICKET >= EndContent.PVP_TICKET_MAX)
        {
            EndContent.SetPvpTicket(EndContent.PVP_TICKET_MAX);
            EndContent.FILL_PVP_TICKET_REMAIN_TIME = 0;
        }
        else
        {
            if (modulusTime > 0)
            {
                EndContent.FILL_PVP_TICKET_REMAIN_TIME -= modulusTime;
            }
        }

        // The server call comes after the clamp, so it reports the clamped count, and it is made
        // only when at least one hour was credited.
        if (fillCount > 0)
        {
            Singleton<ServerManager>.Instance.Start_Co_API_PVP_TICKET_FILL(EndContent.PVP_TICKET.ToString());
        }
    }

    /// <summary>
    /// Round ticket version of the same hourly refill, using the round setters and
    /// ROUND_TICKET_MAX.
    /// </summary>
    public void LoadRoundTicketTime(string data)
    {
        if (data.Length > 0)
        {
            EndContent.TICKET_LAST_FILL_ROUND_TIME = DateTime.Parse(data);
        }

        EndContent.FILL_ROUND_TICKET_REMAIN_TIME = 3600;
        TimeSpan t = StatesCurrent.SERVER_START_TIME - EndContent.TICKET_LAST_FILL_ROUND_TIME;
        int fillCount = ((int)t.TotalSeconds) / 3600;
        int modulusTime = ((int)t.TotalSeconds) % 3600;

        if (fillCount > 0)
        {
            EndContent.SetRoundTicket(EndContent.ROUND_TICKET + fillCount);
        }

        if (EndContent.ROUND_TICKET >= EndContent.ROUND_TICKET_MAX)
        {
            EndContent.SetRoundTicket(EndContent.ROUND_TICKET_MAX);
            EndContent.FILL_ROUND_TICKET_REMAIN_TIME = 0;
        }
        else
        {
            if (modulusTime > 0)
            {
                EndContent.FILL_ROUND_TICKET_REMAIN_TIME -= modulusTime;
            }
        }

        if (fillCount > 0)
        {
            Singleton<ServerManager>.Instance.Start_Co_API_ROUND_TICKET_FILL(EndContent.ROUND_TICKET.ToString());
        }
    }

    /// <summary>
    /// Cursed ticket version of the same hourly refill; it writes EndContent.CURSED_TICKET directly
    /// instead of through a setter.
    /// </summary>
    public void LoadCursedTicketTime(string data)
    {
        if (data.Length > 0)
        {
            EndContent.TICKET_LAST_FILL_CURSED_TIME = DateTime.Parse(data);
        }

        EndContent.FILL_CURSED_TICKET_REMAIN_TIME = 3600;
        TimeSpan t = StatesCurrent.SERVER_START_TIME - EndContent.TICKET_LAST_FILL_CURSED_TIME;
        int fillCount = ((int)t.TotalSeconds) / 3600;
        int modulusTime = ((int)t.TotalSeconds) % 3600;

        if (fillCount > 0)
        {
            EndContent.CURSED_TICKET += fillCount;
        }

        if (EndContent.CURSED_TICKET >= EndContent.CURSED_TICKET_MAX)
        {
            EndContent.CURSED_TICKET = EndContent.CURSED_TICKET_MAX;
            EndContent.FILL_CURSED_TICKET_REMAIN_TIME = 0;
        }
        else
        {
            if (modulusTime > 0)
            {
                EndContent.FILL_CURSED_TICKET_REMAIN_TIME -= modulusTime;
            }
        }

        if (fillCount > 0)
        {
            Singleton<ServerManager>.Instance.Start_Co_API_CURSED_TICKET_FILL(EndContent.CURSED_TICKET.ToString());
        }
    }

    /// <summary>
    /// Dante ticket version of the same hourly refill, also writing the field directly.
    /// </summary>
    public void LoadDanteTicketTime(string data)
    {
        if (data.Length > 0)
        {
            EndContent.TICKET_LAST_FILL_DANTE_TIME = DateTime.Parse(data);
        }

        EndContent.FILL_DANTE_TICKET_REMAIN_TIME = 3600;
        TimeSpan t = StatesCurrent.SERVER_START_TIME - EndContent.TICKET_LAST_FILL_DANTE_TIME;
        int fillCount = ((int)t.TotalSeconds) / 3600;
        int modulusTime = ((int)t.TotalSeconds) % 3600;

        if (fillCount > 0)
        {
            EndContent.DANTE_TICKET += fillCount;
        }

        if (EndContent.DANTE_TICKET >= EndContent.DANTE_TICKET_MAX)
        {
            EndContent.DANTE_TICKET = EndContent.DANTE_TICKET_MAX;
            EndContent.FILL_DANTE_TICKET_REMAIN_TIME = 0;
        }
        else
        {
            if (modulusTime > 0)
            {
                EndContent.FILL_DANTE_TICKET_REMAIN_TIME -= modulusTime;
            }
        }

        if (fillCount > 0)
        {
            Singleton<ServerManager>.Instance.Start_Co_API_DANTE_TICKET_FILL(EndContent.DANTE_TICKET.ToString());
        }
    }

    /// <summary>
    /// Leaves COUNTRY_INDEX unchanged when the code is not in CountryConst.CODE.
    /// </summary>
    public void LoadCountryIndex(string country)
    {
        for (int i = 0; i < CountryConst.CODE.Length; i++)
        {
            if (country.Equals(CountryConst.CODE[i]))
            {
                StatesCurrent.COUNTRY_INDEX = i;
                break;
            }
        }
    }

    /// <summary>
    /// Restores the arena team slots from '@' separated server indices. Every slot is reset, then
    /// filled in order, and extra values are ignored. If any slot ends with ServerIndex -1, the
    /// whole team is reset, so one missing member discards the team.
    /// </summary>
    public void LoadRoundTeam(string data)
    {
        string[] values = data.Split('@');

        int tmp_index = -1;
        for (int i = 0; i < StatesCurrent.ROUND_LIST.Length; i++)
        {
            StatesCurrent.ROUND_LIST[i].Reset();
        }
        for (int i = 0; i < values.Length; i++)
        {
            if (i < StatesCurrent.ROUND_LIST.Length)
            {
                tmp_index = -1;
                // A non-numeric value becomes 0 through TryParse, not -1.
                int.TryParse(values[i], out tmp_index);
                StatesCurrent.ROUND_LIST[i].SetServerIndex(tmp_index);
            }
        }

        //INVALID ROUND BATTLE TEAM DATA
        bool isInvalid = false;
        for(int i = 0; i < StatesCurrent.ROUND_LIST.Length; i++)
        {
            if (StatesCurrent.ROUND_LIST[i].ServerIndex == -1)
            {
                isInvalid = true;
                break;
            }
        }

        if (isInvalid)
        {
            for (int i = 0; i < StatesCurrent.ROUND_LIST.Length; i++)
            {
                StatesCurrent.ROUND_LIST[i].Reset();
            }
        }
    }

    /// <summary>
    /// Requires more than four '@' values, and shorter data leaves Booty.REWARD_TYPE as it was.
    /// Values beyond the array length are dropped, and non-numeric values become 0.
    /// </summary>
    public void LoadBootyType(string data)
    {
        string[] values = data.Split('@');

        int tmp_index = -1;
        if (values.Length > 4)
        {
            for (int i = 0; i < values.Length; i++)
            {
                if (i < Booty.REWARD_TYPE.Length)
                {
                    tmp_index = -1;
                    int.TryParse(values[i], out tmp_index);
                    Booty.REWARD_TYPE[i] = tmp_index;
                }
            }
        }
    }

    /// <summary>
    /// Sets up a new account from the '|' creation response plus the two chosen starting hero
    /// indices. Fields: 0 game code, 1 session key, 2 server time, 3 and 4 PvP league ends, 5
    /// country code, 6 server end time, 7 to 10 stage league and climbing, 11 and 12 cursed league,
    /// 14 kill count, 15 and 16 cursed ticket and fill time, 17 rebirth time, 18 PvP league count,
    /// optional 19 round league count.
    /// </summary>
    public void MemberCreate(string data, int mons_1, int mons_2)
    {
        string[] values = data.Split('|');
        StatesCurrent.PLAYER_GAMECODE = values[0];
        StatesCurrent.PLAYER_SESSION_KEY = values[1];
        // Server time is set before the league loaders below because they measure against it.
        StatesCurrent.SERVER_START_TIME = DateTime.Parse(values[2]);

        LoadPvpLeagueDayTime(values[3]);
        LoadPvpLeagueWeekTime(values[4]);

        StatesCurrent.COUNTRY = values[5];
        StatesCurrent.SERVER_END_TIME = DateTime.Parse(values[6]);
        int.TryParse(values[7], out EndContent.LEAGUE_COUNT_STAGE);
        LoadStageLeagueWeekTime(values[8]);
        StatesCurrent.SetStageClimbing(values[9], values[10]);

        int.TryParse(values[11], out EndContent.LEAGUE_COUNT_CURSED);
        LoadCursedLeagueWeekTime(values[12]);

        // Parsed as ulong, then converted to GPULong; an unparsable value stores 0.
        ulong _t = 0;
        ulong.TryParse(values[14], out _t);
        StatesCurrent.TOP_CURSED_KILL_COUNT = (GPULong)_t;

        int.TryParse(values[15], out EndContent.CURSED_TICKET);
        // A failed DateTime.TryParse stores DateTime.MinValue.
        DateTime.TryParse(values[16], out EndContent.TICKET_LAST_FILL_CURSED_TIME);

        DateTime.TryParse(values[17], out StatesCurrent.LAST_REBIRTH_TIME);

        int.TryParse(values[18], out EndContent.LEAGUE_COUNT_PVP);

        if (values.Length > 19)
        {
            int.TryParse(values[19], out EndContent.LEAGUE_COUNT_ROUND);
        }

        LoadCountryIndex(StatesCurrent.COUNTRY);

        StatesCurrent.IS_NEW_USER = true;

        // Starting capacities: 6 monsters, 2 mines, 1 training slot and 6 relics; the mine and
        // training lists below are created to these sizes.
        StatesCurrent.SetMaxMonsterList(6);
        StatesCurrent.SetMaxMineList(2);
        StatesCurrent.SetMaxTrainingList(1);
        StatesCurrent.SetMaxRelicList(6);

        StatesResources.LoadGold(5000ul);
        StatesResources.LoadRuby(500ul);
        StatesResources.LoadIron(10ul);

        // The two starters get server indices 0 and 1 at tier 1, level 1 and awake 0. Both are
        // marked collected at state 1, and only the second call passes true.
        StatesCurrent.MONSTER_LIST.Add(Monster.DIC_HERO[mons_1].CreateToLoad(0, 0, 1, 1, 0, -1, -1, -1, -1, -1, -1, -1, -1));
        StatesCurrent.MONSTER_LIST.Add(Monster.DIC_HERO[mons_2].CreateToLoad(1, 1, 1, 1, 0, -1, -1, -1, -1, -1, -1, -1, -1));
        Monster.DIC_HERO[mons_1].SetCollectState(1, false);
        Monster.DIC_HERO[mons_2].SetCollectState(1, true);

        for (int i = 0; i < StatesCurrent.GetMaxMineList(); i++)
        {
            StatesCurrent.MINE_LIST.Add(MineBase.Create(false, i));
        }

        for (int i = 0; i < StatesCurrent.GetMaxTrainingList(); i++)
        {
            StatesCurrent.TRAINING_LIST.Add(TrainingBase.Create(false, i));
        }

        // Creates 25 skills with ids 0 to 24 and one dungeon entry per adventure definition, as
        // MemberLogin does.
        for (int l = 0; l < 25; l++)
        {
            StatesCurrent.SKILL_LIST.Add(SkillUser.Create(l));
        }

        for (int i = 0; i < Dungeon.DUNGEON_ADVENTURE_INFO.Count; i++)
        {
            StatesCurrent.DUNGEON_LIST.Add(DungeonBase.Create(i));
        }

        // The -1 markers make the loaders generate three monster summons and three relic offers.
        Singleton<DataManager>.Instance.LoadMonsterSummon("-1:0:-1:0:-1:0");
        Singleton<DataManager>.Instance.LoadRelicBuy("-1:-1:-1");
        Achievments.InitMonsterAndMine(2, 2);

        StatesCurrent.UpdateIdeleSpeed();
        // Records "new" on the device only if no creation marker exists yet.
        SaveUserCreateTime("new");
    }

    /// <summary>
    /// Loads a full account from the login response. '/' sections by position: 0 session, 1
    /// profile, 2 monsters, 3 mines, 4 relics, 5 equipment, 6 training, 7 dungeons, 8 skills, 9
    /// mail, 11 league ends, 12 league data, 13 arena, 14 bests, 15 rank; section 10 is ignored.
    /// Afterwards it repairs links between monsters, dungeons, mines, training slots and equipment,
    /// then rebuilds stats. Section 0 must come first because later timers measure against its
    /// server time.
    /// </summary>
    public void MemberLogin(string data)
    {
        //LOAD INITIAL DATA
        int listCount = 0;
        int memberCount = 0;

        string[] systemSplit = data.Split('/');

        // Skills and dungeon entries are appended before parsing so sections 7 and 8 can index
        // them by id; both lists need to be empty on entry for positions to equal ids.
        for (int l = 0; l < 25; l++)
        {
            StatesCurrent.SKILL_LIST.Add(SkillUser.Create(l));
        }

        for (int i = 0; i < Dungeon.DUNGEON_ADVENTURE_INFO.Count; i++)
        {
            StatesCurrent.DUNGEON_LIST.Add(DungeonBase.Create(i));
        }

        for (int j = 0; j < systemSplit.Length; j++)
        {
            systemSplit[j] = systemSplit[j].Replace("<br>", "\t");

            string[] splitNext = systemSplit[j].Split('\t');
            for (int i = 0; i < splitNext.Length; i++)
            {
                string[] isplit = splitNext[i].Split('|');
                // Header row: field 0 is the row count and field 1 the field count. A row count of
                // 0 skips the whole section, and the fields are shifted left by two, so
                // "2|3|a|b|c" leaves a, b and c at 0 to 2.
                if (i == 0)
                {
                    listCount = int.Parse(isplit[0]);
                    if (listCount == 0)
                    {
                        break;
                    }

                    memberCount = int.Parse(isplit[1]);
                    for (int l = 0; l < memberCount; l++)
                    {
                        isplit[l] = isplit[l + 2];
                    }
                }

                // Rows past the declared count, such as a trailing empty row, end the section.
                if (listCount <= i)
                {
                    break;
                }

                switch (j)
                {
                    case 0:
                        StatesCurrent.SERVER_START_TIME = DateTime.Parse(isplit[0]);
                        StatesCurrent.PLAYER_SESSION_KEY = isplit[1];
                        break;
                    // Profile row. Field 11 defaults to 0 when empty. Fields: 0 country, 3 game
                    // code, 5 main stage, 12 nickname, 13 leader monster, 14 rebirth count, 16
                    // highest stage, 18 and 19 PvP wins and losses, 20 to 23 gold, soul, ruby and
                    // iron.
                    case 1:
                        if (isplit[11].Equals(string.Empty))
                        {
                            isplit[11] = 0.ToString();
                        }
                        StatesCurrent.LoadDefaultData(isplit[0], isplit[3], int.Parse(isplit[5]),
                                                      int.Parse(isplit[11]),
                                                      isplit[12], int.Parse(isplit[13]), 
                                                      int.Parse(isplit[14]), ulong.Parse(isplit[15]),
                                                      int.Parse(isplit[16]), int.Parse(isplit[18]), int.Parse(isplit[19]));

                        StatesCurrent.COUNTRY = isplit[0];
                        LoadCountryIndex(StatesCurrent.COUNTRY);
                        StatesCurrent.PLAYER_GAMECODE = isplit[3];
                        StatesCurrent.MAIN_STAGE = (GPInt)int.Parse(isplit[5]);
                        StatesCurrent.SetNickName(isplit[12], "-1", false, x => { });
                        StatesCurrent.SetLeaderMonsterIndex(int.Parse(isplit[13]), false);
                        StatesCurrent.REBIRTH_COUNT = int.Parse(isplit[14]);

                        StatesCurrent.MAX_ARRIVAL_STAGE = int.Parse(isplit[16]);
                        StatesCurrent.PVP_WIN_COUNT = int.Parse(isplit[18]);
                        StatesCurrent.PVP_LOSE_COUNT = int.Parse(isplit[19]);

                        StatesResources.LoadGold(ulong.Parse(isplit[20]));
                        StatesResources.LoadSoul(ulong.Parse(isplit[21]));
                        StatesResources.LoadRuby(ulong.Parse(isplit[22]));
                        StatesResources.LoadIron(ulong.Parse(isplit[23]));

                        StatesCurrent.OPT_PUSH = isplit[24].Equals("Y");
                        StatesCurrent.TERM_SERVER_OK = isplit[27].Equals("Y");

                        // From field 28 on, fixed positions feed the refresh timers, tutorial,
                        // books, rewards, quests, summons and shop cooldowns.
                        LoadTimeMonsterRefresh(isplit[28], true);
                        LoadTimeRelicRefresh(isplit[29], true);

                        LoadTutorialStep(isplit[30]);

                        LoadMonsterBook(isplit[31]);
                        LoadRelicsBook(isplit[32]);

                        // Field 34 is a compact date passed through NeedDailyReward; the other
                        // five are "Y" flags.
                        StatesCurrent.LoadSubDataReward((isplit[33].Equals("Y")), NeedDailyReward(isplit[34]), 
                            (isplit[35].Equals("Y")), (isplit[36].Equals("Y")), (isplit[37].Equals("Y")), (isplit[38].Equals("Y")));

                        LoadDailyQuest(isplit[39]);
                        LoadAchievments(isplit[40]);

                        StatesCurrent.BATTLE_POWER = (GPInt)int.Parse(isplit[41]);
                        EndContent.SetPvpTicket(int.Parse(isplit[42]));

                        LoadMonsterSummon(isplit[43]);
                        LoadRelicBuy(isplit[44]);

                        LoadTimeCoolStat(isplit[45], true);
                        LoadTimeCoolSpeed(isplit[46], true);
                        LoadTimeCoolRuby(isplit[47], true);
                        LoadTimeCoolGold(isplit[48], true);
                        LoadTimeCoolSkill(isplit[49], true);

                        // Fields 50 to 55 are kind, start time and stack count for the speed and
                        // stat buffs; -1 makes each loader find the shop item by kind.
                        LoadBuffSpeed(-1, isplit[50], isplit[51], isplit[52], 0, true);
                        LoadBuffStats(-1, isplit[53], isplit[54], isplit[55], 0, true);

                        LoadPvpTicketTime(isplit[56]);

                        LoadTimePvpRefresh(isplit[57], true);
                        LoadPvpIndexList(isplit[58]);

                        Shop.ONCE_STARTER = isplit[59].Equals("Y");

                        StatesCurrent.LoadEndPvpHistory(int.Parse(isplit[60]), int.Parse(isplit[61]), int.Parse(isplit[62]));
                        StatesCurrent.SERVER_END_TIME = DateTime.Parse(isplit[63]);

                        // The cursed ticket count is loaded before LoadCursedTicketTime so the
                        // hourly refill adds to it.
                        int.TryParse(isplit[64], out EndContent.CURSED_TICKET);
                        LoadCursedTicketTime(isplit[65]);
                        
                        DateTime.TryParse(isplit[66], out StatesCurrent.LAST_REBIRTH_TIME);
                        Shop.ONCE_FACE1811 = isplit[67].Equals("Y");
                        Shop.ONCE_WEST = isplit[68].Equals("Y");

                        // The remaining groups are optional: each is read only when the row
                        // reaches its last field, so a shorter profile row still loads and leaves
                        // the missing values as they were.
                        if (isplit.Length > 71)
                        {
                            LoadBuffWarp(isplit[69], isplit[70], isplit[71], true);
                        }

                        if (isplit.Length > 74)
                        {
                            LoadBuffSoul(isplit[72], isplit[73], isplit[74], true);
                        }

                        if (isplit.Length > 75)
                        {
                            LoadTimeCoolTeleport(isplit[75], true);
                        }

                        if (isplit.Length > 79)
                        {
                            DevilAltar.LoadPointPlayer(isplit[76], isplit[77], isplit[78], isplit[79]);
                        }

                        if (isplit.Length > 81)
                        {
                            // Fields 80 and 81 hold the periodic reward start date and claimed
                            // count used by UpdateNeedPeriodReward.
                            SetNeedPeriodReward(isplit[80], isplit[81]);
                        }

                        if (isplit.Length > 87)
                        {
                            StatesCurrent.LoadSubDataReward_Add1(isplit[82].Equals("Y"), isplit[83].Equals("Y"),
                                                                 isplit[84].Equals("Y"), isplit[85].Equals("Y"),
                                                                 isplit[86].Equals("Y"), isplit[87].Equals("Y"));
                        }

                        // A kill count that fails to parse becomes 0.
                        if (isplit.Length > 89)
                        {
                            int pointInt = 0;
                            int.TryParse(isplit[88], out pointInt);
                            Booty.SetKillCount(pointInt);
                            LoadBootyType(isplit[89]);
                        }

                        // From field 90 on, each value is applied only when it parses, so a bad
                        // value keeps the previous setting.
                        if (isplit.Length > 90)
                        {
                            int pointInt = 0;
                            if (int.TryParse(isplit[90], out pointInt))
                            {
                                EndContent.CURRENT_DANTE_STAGE_INDEX = pointInt;
                            }
                        }
                        if (isplit.Length > 91)
                        {
                            int pointInt = 0;
                            if (int.TryParse(isplit[91], out pointInt))
                            {
                                EndContent.SetDanteTicket(pointInt);
                            }
                        }
                        // Field 92 is read after field 91 so the dante refill adds to the freshly
                        // set ticket count.
                        if (isplit.Length > 92)
                        {
                            LoadDanteTicketTime(isplit[92]);
                        }
                        if (isplit.Length > 93)
                        {
                            int pointInt = 0;
                            if (int.TryParse(isplit[93], out pointInt))
                            {
                                GameVariables.DICE_SELECTED_POS = pointInt;
                            }
                        }
                        if (isplit.Length > 94)
                        {
                            int pointInt = 0;
                            if (int.TryParse(isplit[94], out pointInt))
                            {
                                StatesResources.LoadDiceTicket((ulong)pointInt);
                            }
                        }
                        if (isplit.Length > 95)
                        {
                            LoadTimeCoolDiceTicket(isplit[95], true);
                        }

                        if (isplit.Length > 96)
                        {
                            Shop.ONCE_FACE1902 = isplit[96].Equals("Y");
                        }
                        break;
                    // Monster capacity comes from the row count: (listCount - 6) / 2 + 6 with
                    // integer division, so 10 rows give 8 slots and 7 rows give 6.
                    case 2:
                        if (i == 0)
                        {
                            StatesCurrent.SetMaxMonsterList((listCount - 6) / 2 + 6);
                        }
                        // Rows with an empty dictionary index are skipped, and empty fields become
                        // "-1" before parsing.
                        if (!isplit[1].Equals(string.Empty))
                        {
                            for (int m = 0; m < memberCount; m++)
                            {
                                if (isplit[m].Equals(string.Empty))
                                {
                                    isplit[m] = "-1";
                                }
                            }

                            // Server indices above Monster.GARAGE_OFFSET go to GARAGE_LIST, the
                            // rest to MONSTER_LIST. Both pass field 0 as server index, then 4
                            // tier, 2 level, 3 awake, 5 to 7 equipment, then 14, 15, 9, 11 and 12.
                            if (int.Parse(isplit[0]) > Monster.GARAGE_OFFSET)
                            {
                                StatesCurrent.GARAGE_LIST.Add(Monster.DIC_HERO[int.Parse(isplit[1])].CreateToLoad(
                                                                int.Parse(isplit[0]),
                                                                int.Parse(isplit[0]),
                                                                int.Parse(isplit[4]), //tier
                                                                int.Parse(isplit[2]), //level
                                                                int.Parse(isplit[3]), //awake
                                                                int.Parse(isplit[5]),
                                                                int.Parse(isplit[6]),
                                                                int.Parse(isplit[7]),
                                                                int.Parse(isplit[14]),
                                                                int.Parse(isplit[15]),
                                                                int.Parse(isplit[9]),
                                                                int.Parse(isplit[11]),
                                                                int.Parse(isplit[12])));
                            }
                            else
                            {
                                StatesCurrent.MONSTER_LIST.Add(Monster.DIC_HERO[int.Parse(isplit[1])].CreateToLoad(
                                                                int.Parse(isplit[0]),
                                                                int.Parse(isplit[0]),
                                                                int.Parse(isplit[4]), //tier
                                                                int.Parse(isplit[2]), //level
                                                                int.Parse(isplit[3]), //awake
                                                                int.Parse(isplit[5]),
                                                                int.Parse(isplit[6]),
                                                                int.Parse(isplit[7]),
                                                                int.Parse(isplit[14]),
                                                                int.Parse(isplit[15]),
                                                                int.Parse(isplit[9]),
                                                                int.Parse(isplit[11]),
                                                                int.Parse(isplit[12])));
                            }
                            // Each loaded monster, garage included, marks its hero collected with
                            // its tier as the state.
                            Monster.DIC_HERO[int.Parse(isplit[1])].SetCollectState(int.Parse(isplit[4]), false);
                        }
                        break;
                    // Mine capacity equals the row count, and fields are passed to
                    // MineBase.CreateToLoad in the order 0, 4, 5, 1, 2, 3.
                    case 3:
                        if (i == 0)
                        {
                            StatesCurrent.SetMaxMineList(listCount);
                        }
                        if (!isplit[0].Equals(string.Empty))
                        {
                            for (int m = 0; m < memberCount; m++)
                            {
                                if (isplit[m].Equals(string.Empty))
                                {
                                    isplit[m] = "-1";
                                }
                            }

                            StatesCurrent.MINE_LIST.Add(MineBase.CreateToLoad(int.Parse(isplit[0]), int.Parse(isplit[4]), int.Parse(isplit[5]), int.Parse(isplit[1]), int.Parse(isplit[2]), int.Parse(isplit[3])));
                        }
                        break;
                    // Relic capacity equals the row count, and each relic also marks its
                    // dictionary entry collected.
                    case 4:
                        if (i == 0)
                        {
                            StatesCurrent.SetMaxRelicList(listCount);
                        }
                        if (!isplit[0].Equals(string.Empty) && !isplit[1].Equals(string.Empty))
                        {
                            StatesCurrent.RELIC_LIST.Add(
                                Relic.DIC_RELIC[int.Parse(isplit[1])].CreateForUser(int.Parse(isplit[0])));
                            Relic.DIC_RELIC[int.Parse(isplit[1])].SetCollectState(false);
                        }
                        break;
                    // Equipment takes field 0 as server index, then fields 4, -1, 1 and 3 in
                    // CreateToLoad order; it is tied to a wearer after parsing.
                    case 5:
                        if (!isplit[0].Equals(string.Empty))
                        {
                            for (int m = 0; m < memberCount; m++)
                            {
                                if (isplit[m].Equals(string.Empty))
                                {
                                    isplit[m] = "-1";
                                }
                            }

                            StatesCurrent.EQUIPMENT_LIST_USER.Add(
                                EquipmentUser.CreateToLoad(int.Parse(isplit[0]),
                                                           int.Parse(isplit[4]),
                                                           -1,
                                                           int.Parse(isplit[1]), int.Parse(isplit[3])));
                        }
                        break;
                    // Field 0 is the slot number and must equal the slot's position in
                    // TRAINING_LIST, since the lines below look the slot up by it. A running slot
                    // (field 2 "Y" with a monster) gets minus its elapsed seconds as remaining
                    // time, and field 4 "Y" marks it completed by ruby.
                    case 6:
                        if (i == 0)
                        {
                            StatesCurrent.SetMaxTrainingList(listCount);
                        }
                        if (!isplit[0].Equals(string.Empty))
                        {
                            if (isplit[1].Equals(string.Empty))
                            {
                                isplit[1] = "-1";
                            }

                            StatesCurrent.TRAINING_LIST.Add(TrainingBase.CreateToLoad(int.Parse(isplit[0]), int.Parse(isplit[1])));
                            if (isplit[2].Equals("Y") && StatesCurrent.TRAINING_LIST[int.Parse(isplit[0])].GetMonsterIndex() != -1)
                            {
                                StatesCurrent.TRAINING_LIST[int.Parse(isplit[0])].START_TIME = DateTime.Parse(isplit[3]);

                                TimeSpan t = StatesCurrent.SERVER_START_TIME - StatesCurrent.TRAINING_LIST[int.Parse(isplit[0])].START_TIME;
                                StatesCurrent.TRAINING_LIST[int.Parse(isplit[0])].InitRemainTime(-((int)t.TotalSeconds));
                            }
                            if (isplit[4].Equals("Y"))
                            {
                                StatesCurrent.TRAINING_LIST[int.Parse(isplit[0])].TrainingCompletByRuby(true);
                            }
                        }
                        break;
                    // Updates the pre-created dungeon at position field 0. Field 2 "Y" becomes 1,
                    // else 0, and empty fields 3 to 5 become -1. A running adventure (field 6 "Y")
                    // gets 1800 minus elapsed seconds, so 2000 s elapsed gives -200.
                    case 7:
                        if (!isplit[0].Equals(string.Empty))
                        {
                            if(isplit[2].Equals("Y")) { isplit[2] = 1.ToString(); }
                            else { isplit[2] = 0.ToString(); }

                            if (isplit[3].Equals(string.Empty))
                            {
                                isplit[3] = "-1";
                            }
                            if (isplit[4].Equals(string.Empty))
                            {
                                isplit[4] = "-1";
                            }
                            if (isplit[5].Equals(string.Empty))
                            {
                                isplit[5] = "-1";
                            }
                            Debug.Log("DungeonBase [" + isplit[0] + "][" + isplit[2] + "][" + isplit[3] + "][" + isplit[4] + "][" + isplit[5] + "]");
                            StatesCurrent.DUNGEON_LIST[int.Parse(isplit[0])].Load(int.Parse(isplit[0]),
                                                           int.Parse(isplit[2]), int.Parse(isplit[3]),
                                                           int.Parse(isplit[4]), int.Parse(isplit[5]));

                            if (isplit[6].Equals("Y") && !StatesCurrent.DUNGEON_LIST[int.Parse(isplit[0])].IS_EMPTY_MONSTER)
                            {
                                StatesCurrent.DUNGEON_LIST[int.Parse(isplit[0])].START_TIME =
                                    DateTime.Parse(isplit[7]);

                                TimeSpan t = StatesCurrent.SERVER_START_TIME - StatesCurrent.DUNGEON_LIST[int.Parse(isplit[0])].START_TIME;
                                StatesCurrent.DUNGEON_LIST[int.Parse(isplit[0])].InitRemainTime(
                                    1800 - ((int)t.TotalSeconds));
                                // With time left it stays in state 3; with time up and field 8 "N"
                                // it completes with false. Field 8 "Y" completes it with true
                                // below, whatever the timing.
                                if (StatesCurrent.DUNGEON_LIST[int.Parse(isplit[0])].REMAIN_TIME_CONVERT > 0)
                                {
                                    StatesCurrent.DUNGEON_LIST[int.Parse(isplit[0])].SetAdventureState(3);
                                }
                                else
                                {
                                    if (isplit[8].Equals("N"))
                                    {
                                        StatesCurrent.DUNGEON_LIST[int.Parse(isplit[0])].AdventureCompletByRuby(false);
                                    }                                                                       
                                }
                            }

                            if (isplit[8].Equals("Y"))
                            {
                                StatesCurrent.DUNGEON_LIST[int.Parse(isplit[0])].AdventureCompletByRuby(true);
                            }
                        }
                        break;
                    // Only owned skills (field 2 "Y") are loaded, and field 0 doubles as the
                    // SKILL_LIST position.
                    case 8:
                        if (!isplit[0].Equals(string.Empty) && isplit[2].Equals("Y"))
                        {
                            StatesCurrent.SKILL_LIST[int.Parse(isplit[0])].Load(int.Parse(isplit[0]), true, int.Parse(isplit[3]));
                        }
                        break;
                    // Any count above zero sets the new-mail icon.
                    case 9:
                        if (!isplit[0].Equals(string.Empty))
                        {
                            StatesCurrent.NEW_ICON_MAIL = int.Parse(isplit[0]) > 0;
                        }
                        break;
                    case 10:
                        break;
                    // League day and week end times, read only when field 0 is not empty.
                    case 11:
                        if (!isplit[0].Equals(string.Empty))
                        {
                            LoadPvpLeagueDayTime(isplit[0]);
                            LoadPvpLeagueWeekTime(isplit[1]);
                        }
                        break;
                    // League counts and end times for stage, cursed and PvP, stage climbing and
                    // the kill count, the same values MemberCreate reads but at different
                    // positions; field 6 is not read.
                    case 12:
                        int.TryParse(isplit[0], out EndContent.LEAGUE_COUNT_STAGE);
                        LoadStageLeagueWeekTime(isplit[1]);
                        StatesCurrent.SetStageClimbing(isplit[2], isplit[3]);

                        int.TryParse(isplit[4], out EndContent.LEAGUE_COUNT_CURSED);
                        LoadCursedLeagueWeekTime(isplit[5]);

                        ulong _t = 0;
                        ulong.TryParse(isplit[7], out _t);
                        StatesCurrent.TOP_CURSED_KILL_COUNT = (GPULong)_t;

                        int.TryParse(isplit[8], out EndContent.LEAGUE_COUNT_PVP);

                        if (isplit.Length > 9)
                        {
                            int.TryParse(isplit[9], out EndContent.LEAGUE_COUNT_ROUND);
                        }

                        break;
                    // Fields 0 and 1 are arena wins and losses, 2 to 4 history, 5 the ticket
                    // count, 6 the last fill time and 7 the '@' team list. The ticket count is set
                    // before LoadRoundTicketTime so the refill adds to it.
                    case 13:
                        //ROUND - PoolRank & Tickets
                        int.TryParse(isplit[0], out StatesCurrent.ROUND_WIN_COUNT);
                        int.TryParse(isplit[1], out StatesCurrent.ROUND_LOSE_COUNT);
                        StatesCurrent.LoadEndRoundHistory(int.Parse(isplit[2]), int.Parse(isplit[3]), int.Parse(isplit[4]));

                        EndContent.SetRoundTicket(int.Parse(isplit[5]));
                        LoadRoundTicketTime(isplit[6]);

                        LoadRoundTeam(isplit[7]);

                        break;
                    // With fewer than two fields both bests are stored as 0.
                    case 14:
                        int best_stage = 0;
                        ulong best_cursed_kill = 0;
                        if (isplit.Length > 1)
                        {
                            int.TryParse(isplit[0], out best_stage);
                            ulong.TryParse(isplit[1], out best_cursed_kill);
                        }
                        StatesCurrent.BEST_TOP_STAGE_CLIMBING = (GPInt)best_stage;
                        StatesCurrent.BEST_TOP_CURSED_KILL_COUNT = (GPULong)best_cursed_kill;
                        break;
                    // An unparsable or empty rank stores 0.
                    case 15:
                        int best_rank = 0;
                        if (isplit.Length > 0)
                        {
                            if (!int.TryParse(isplit[0], out best_rank))
                            {
                                best_rank = 0;
                            }
                            StatesCurrent.DANTE_RANK = best_rank;
                        }
                        break;
                }
            }
        }

        // Membership repair: each monster's dungeon index is cleared, then set from the three
        // monster slots of each dungeon. Slots for which GetMonsterListIndex returns -1 are
        // ignored.
        int MONSTER_INDEX;

        //DUNGEON: SET MONSTER IS IN DUNGEON
        for (int i = 0; i < StatesCurrent.MONSTER_LIST.Count; i++)
        {
            StatesCurrent.MONSTER_LIST[i].SetBelongDungeonIndex(-1);
        }
        MONSTER_INDEX = -1;
        for (int i = 0; i < StatesCurrent.DUNGEON_LIST.Count; i++)
        {
            for (int j = 0; j < 3; j++)
            {
                if (StatesCurrent.DUNGEON_LIST[i].MonsterIndex[j] != -1)
                {
                    MONSTER_INDEX = StatesCurrent.GetMonsterListIndex(StatesCurrent.DUNGEON_LIST[i].MonsterIndex[j]);
                    if (MONSTER_INDEX != -1)
                    {
                        StatesCurrent.MONSTER_LIST[MONSTER_INDEX].SetBelongDungeonIndex(StatesCurrent.DUNGEON_LIST[i].Index);
                    }
                }
            }
        }

        //MINE: SET MONSTER IS IN MINE
        for (int i = 0; i < StatesCurrent.MONSTER_LIST.Count; i++)
        {
            // Mine membership is rebuilt the same way from each mine's three monster slots.
            StatesCurrent.MONSTER_LIST[i].SetBelongMineIndex(-1);
        }
        MONSTER_INDEX = -1;
        for (int i = 0; i < StatesCurrent.MINE_LIST.Count; i++)
        {
            for (int j = 0; j < 3; j++)
            {
                if (StatesCurrent.MINE_LIST[i].MonsterIndex[j] != -1)
                {
                    MONSTER_INDEX = StatesCurrent.GetMonsterListIndex(StatesCurrent.MINE_LIST[i].MonsterIndex[j]);
                    if (MONSTER_INDEX != -1)
                    {
                        StatesCurrent.MONSTER_LIST[MONSTER_INDEX].SetBelongMineIndex(StatesCurrent.MINE_LIST[i].Index);
                    }
                }
            }
        }

        // A training slot for which GetMonsterListIndex returns -1 is emptied and set to state 0.
        for (int i = 0; i < StatesCurrent.TRAINING_LIST.Count; i++)
        {
            if (StatesCurrent.GetMonsterListIndex(StatesCurrent.TRAINING_LIST[i].GetMonsterIndex()) == -1)
            {
                StatesCurrent.TRAINING_LIST[i].SetMonsterIndex(-1, false);
                StatesCurrent.TRAINING_LIST[i].SetTrainingState(0);
            }
        }

        // When two slots hold the same monster, the earlier slot keeps it and each later duplicate
        // is emptied.
        for (int i = 0; i < StatesCurrent.TRAINING_LIST.Count; i++)
        {
            if (StatesCurrent.TRAINING_LIST[i].GetMonsterIndex() != -1)
            {
                for (int j = 0; j < StatesCurrent.TRAINING_LIST.Count; j++)
                {
                    if (i != j)
                    {
                        if (StatesCurrent.TRAINING_LIST[i].GetMonsterIndex() ==
                        StatesCurrent.TRAINING_LIST[j].GetMonsterIndex())
                        {
                            StatesCurrent.TRAINING_LIST[j].SetMonsterIndex(-1, false);
                            StatesCurrent.TRAINING_LIST[j].SetTrainingState(0);
                        }
                    }
                }
            }

        }

        //TRAINING: SET MONSTER IS IN TRAINING
        for (int i = 0; i < StatesCurrent.MONSTER_LIST.Count; i++)
        {
            // A monster whose training index points at a slot holding some other monster loses
            // that index. The stored index must be a valid TRAINING_LIST position.
            if (StatesCurrent.MONSTER_LIST[i].GetBelongTrainningIndex() != -1)
            {
                if (StatesCurrent.TRAINING_LIST[StatesCurrent.MONSTER_LIST[i].GetBelongTrainningIndex()].GetMonsterIndex() !=
                    StatesCurrent.MONSTER_LIST[i].GetServerIndex())
                {
                    StatesCurrent.MONSTER_LIST[i].SetBelongTrinningIndex(-1);
                }
            }
        }

        for (int i = 0; i < StatesCurrent.MONSTER_LIST.Count; i++)
        {
            // If several monsters claim the same slot, the first in MONSTER_LIST keeps it.
            if (StatesCurrent.MONSTER_LIST[i].GetBelongTrainningIndex() != -1)
            {
                for (int j = 0; j < StatesCurrent.MONSTER_LIST.Count; j++)
                {
                    if (i != j)
                    {
                        if (StatesCurrent.MONSTER_LIST[i].GetBelongTrainningIndex() ==
                        StatesCurrent.MONSTER_LIST[j].GetBelongTrainningIndex())
                        {
                            StatesCurrent.MONSTER_LIST[j].SetBelongTrinningIndex(-1);
                        }
                    }
                }
            }
        }

        // Garage monsters get the same two checks against the training slots.
        for (int i = 0; i < StatesCurrent.GARAGE_LIST.Count; i++)
        {
            if (StatesCurrent.GARAGE_LIST[i].GetBelongTrainningIndex() != -1)
            {
                if (StatesCurrent.TRAINING_LIST[StatesCurrent.GARAGE_LIST[i].GetBelongTrainningIndex()].GetMonsterIndex() !=
                    StatesCurrent.GARAGE_LIST[i].GetServerIndex())
                {
                    StatesCurrent.GARAGE_LIST[i].SetBelongTrinningIndex(-1);
                }
            }
        }

        for (int i = 0; i < StatesCurrent.GARAGE_LIST.Count; i++)
        {
            if (StatesCurrent.GARAGE_LIST[i].GetBelongTrainningIndex() != -1)
            {
                for (int j = 0; j < StatesCurrent.GARAGE_LIST.Count; j++)
                {
                    if (i != j)
                    {
                        if (StatesCurrent.GARAGE_LIST[i].GetBelongTrainningIndex() ==
                        StatesCurrent.GARAGE_LIST[j].GetBelongTrainningIndex())
                        {
                            StatesCurrent.GARAGE_LIST[j].SetBelongTrinningIndex(-1);
                        }
                    }
                }
            }
        }

        //모듈 정리
        int EQUIPMENT_INDEX = -1;
        // If one equipment server index appears in several slots, the first in monster and slot
        // order keeps it and every later copy is set to -1. Duplicates are cleared only within
        // MONSTER_LIST here; the garage pass below is separate.
        for (int i = 0; i < StatesCurrent.MONSTER_LIST.Count; i++)
        {
            for (int j = 0; j < StatesCurrent.MONSTER_LIST[i].GetEquipmentCount(); j++)
            {
                if (StatesCurrent.MONSTER_LIST[i].GetEquipmentIndex(j) != -1)
                {
                    EQUIPMENT_INDEX = StatesCurrent.MONSTER_LIST[i].GetEquipmentIndex(j);

                    for (int k = 0; k < StatesCurrent.MONSTER_LIST.Count; k++)
                    {
                        for (int l = 0; l < StatesCurrent.MONSTER_LIST[k].GetEquipmentCount(); l++)
                        {
                            if (StatesCurrent.MONSTER_LIST[k].GetEquipmentIndex(l) == EQUIPMENT_INDEX)
                            {
                                if (i != k || j != l)
                                {
                                    StatesCurrent.MONSTER_LIST[k].SetEquipmentIndex(l, -1);
                                }
                            }
                        }
                    }
                }
            }
        }

        // Each remaining reference is tied to the owned equipment with that server index, which
        // records the wearer; a reference with no owned equipment is cleared.
        bool check_yn = false;
        for (int i = 0; i < StatesCurrent.MONSTER_LIST.Count; i++)
        {
            for (int j = 0; j < StatesCurrent.MONSTER_LIST[i].GetEquipmentCount(); j++)
            {
                if (StatesCurrent.MONSTER_LIST[i].GetEquipmentIndex(j) != -1)
                {
                    check_yn = false;
                    for (int k = 0; k < StatesCurrent.EQUIPMENT_LIST_USER.Count; k++)
                    {
                        if (StatesCurrent.EQUIPMENT_LIST_USER[k].GetServerIndex() ==
                            StatesCurrent.MONSTER_LIST[i].GetEquipmentIndex(j))
                        {
                            StatesCurrent.EQUIPMENT_LIST_USER[k].SetMonsterServerIndex(StatesCurrent.MONSTER_LIST[i].GetServerIndex());
                            check_yn = true;
                            break;
                        }
                    }
                    if (!check_yn)
                    {
                        StatesCurrent.MONSTER_LIST[i].SetEquipmentIndex(j, -1);
                    }
                }
            }
        }

        // Same duplicate clearing within GARAGE_LIST.
        EQUIPMENT_INDEX = -1;
        for (int i = 0; i < StatesCurrent.GARAGE_LIST.Count; i++)
        {
            for (int j = 0; j < StatesCurrent.GARAGE_LIST[i].GetEquipmentCount(); j++)
            {
                if (StatesCurrent.GARAGE_LIST[i].GetEquipmentIndex(j) != -1)
                {
                    EQUIPMENT_INDEX = StatesCurrent.GARAGE_LIST[i].GetEquipmentIndex(j);

                    for (int k = 0; k < StatesCurrent.GARAGE_LIST.Count; k++)
                    {
                        for (int l = 0; l < StatesCurrent.GARAGE_LIST[k].GetEquipmentCount(); l++)
                        {
                            if (StatesCurrent.GARAGE_LIST[k].GetEquipmentIndex(l) == EQUIPMENT_INDEX)
                            {
                                if (i != k || j != l)
                                {
                                    StatesCurrent.GARAGE_LIST[k].SetEquipmentIndex(l, -1);
                                }
                            }
                        }
                    }
                }
            }
        }

        // Same equipment linking for garage monsters.
        check_yn = false;
        for (int i = 0; i < StatesCurrent.GARAGE_LIST.Count; i++)
        {
            for (int j = 0; j < StatesCurrent.GARAGE_LIST[i].GetEquipmentCount(); j++)
            {
                if (StatesCurrent.GARAGE_LIST[i].GetEquipmentIndex(j) != -1)
                {
                    check_yn = false;
                    for (int k = 0; k < StatesCurrent.EQUIPMENT_LIST_USER.Count; k++)
                    {
                        if (StatesCurrent.EQUIPMENT_LIST_USER[k].GetServerIndex() ==
                            StatesCurrent.GARAGE_LIST[i].GetEquipmentIndex(j))
                        {
                            StatesCurrent.EQUIPMENT_LIST_USER[k].SetMonsterServerIndex(StatesCurrent.GARAGE_LIST[i].GetServerIndex());
                            check_yn = true;
                            break;
                        }
                    }
                    if (!check_yn)
                    {
                        StatesCurrent.GARAGE_LIST[i].SetEquipmentIndex(j, -1);
                    }
                }
            }
        }

        // Stats are rebuilt only after every link is fixed: equipment first, then skills and
        // relics, then UpdatePassive2 with two values computed once for all monsters, then the
        // current stat.
        for (int i = 0; i < StatesCurrent.MONSTER_LIST.Count; i++)
        {
            StatesCurrent.MONSTER_LIST[i].UpdatePlayerStatByEquipment();
        }
        Skill.UpdatePlayerStatAll();
        Relic.UpdatePlayerStatAll();

        bool exist = Monster.ExistSunwukongNZhubajieNShawujing();
        int pixy_count = Monster.GetPixyCount();
        for (int i = 0; i < StatesCurrent.MONSTER_LIST.Count; i++)
        {
            StatesCurrent.MONSTER_LIST[i].UpdatePassive2(exist, pixy_count);
            StatesCurrent.MONSTER_LIST[i].UpdateCurrentStat();
        }

        // Mine income is computed from the monsters' final stats, then each mine's revenue.
        StatesCurrent.UpdateGainMineGoldByMonster();

        for (int i = 0; i < StatesCurrent.MINE_LIST.Count; i++)
        {
            StatesCurrent.MINE_LIST[i].SetRevenueGold();
        }

        // IS_NEW_USER is cleared before the idle speed update, unlike MemberCreate, which leaves
        // it true.
        StatesCurrent.IS_NEW_USER = false;
        StatesCurrent.UpdateIdeleSpeed();

        Mine.UpdateAverageStat();
        StatesCurrent.UpdateRoundBattlePoint();

        // Marks the device "old" only on first run.
        SaveUserCreateTime("old");
    }

    /// <summary>
    /// While the previous claimed count is between 0 and 6, the periodic reward window is open:
    /// remaining time is one week, 604800 s, minus the seconds since the start date. Outside that
    /// range the flag is cleared and the remaining time keeps its last value.
    /// </summary>
    public void UpdatePeriodDailyCoolTime()
    {
        if (Mailbox.MAILBOX_REWARD_SUB_DAILY_COUNT_PREV > -1 && Mailbox.MAILBOX_REWARD_SUB_DAILY_COUNT_PREV < 7)
        {
            StatesBuff.RUBY_IRON_REMAIN_TIME = 604800;

            TimeSpan _ts = StatesCurrent.SERVER_START_TIME - StatesBuff.RUBY_IRON_START_TIME;
            StatesBuff.RUBY_IRON_REMAIN_TIME -= ((int)_ts.TotalSeconds);

            StatesBuff.ENABLE_RUBY_IRON = true;
        }
        else
        {
            StatesBuff.ENABLE_RUBY_IRON = false;
        }
    }

    /// <summary>
    /// Reads data as a compact date: four year digits, then two for month and two for day. Returns
    /// false when the server's year, month or day is greater than the stored one, each compared on
    /// its own, and true otherwise. A string shorter than eight characters makes Substring throw.
    /// </summary>
    private bool NeedDailyReward(string data)
    {
        int y_ = int.Parse(data.Substring(0, 4));
        int m_ = int.Parse(data.Substring(4, 2));
        int d_ = int.Parse(data.Substring(6, 2));

        return !(StatesCurrent.SERVER_START_TIME.Year > y_ || StatesCurrent.SERVER_START_TIME.Month > m_ || StatesCurrent.SERVER_START_TIME.Day > d_);
    }

    /// <summary>
    /// An unparsable count becomes 0, not -1, because TryParse writes its out value; an unparsable
    /// date becomes DateTime.MinValue.
    /// </summary>
    public void SetNeedPeriodReward(string date, string count)
    {
        int tmp_value = -1;
        
        int.TryParse(count, out tmp_value);
        DateTime.TryParse(date, out StatesBuff.RUBY_IRON_START_TIME);
        Mailbox.MAILBOX_REWARD_SUB_DAILY_COUNT_PREV = tmp_value;
    }

    /// <summary>
    /// Works out how many periodic rewards are owed: days between the start date and the server
    /// date, ignoring time of day, plus one, minus the count already claimed. A start on day D, a
    /// server date of D+3 and 2 claimed give 3 + 1 - 2 = 2. With nothing owed or no record (count
    /// -1), MAILBOX_REWARD_SUB_DAILY is true and the owed count is left unchanged.
    /// </summary>
    public void UpdateNeedPeriodReward()
    {
        int _tmp_period = 0;
        bool _check = false;
        Mailbox.MAILBOX_REWARD_SUB_DAILY_EXPIRED = false;
        if (Mailbox.MAILBOX_REWARD_SUB_DAILY_COUNT_PREV > -1)
        {
            DateTime _dt_start_new = new DateTime(StatesBuff.RUBY_IRON_START_TIME.Year, StatesBuff.RUBY_IRON_START_TIME.Month, StatesBuff.RUBY_IRON_START_TIME.Day);

            DateTime _dt_server_new = new DateTime(StatesCurrent.SERVER_START_TIME.Year, StatesCurrent.SERVER_START_TIME.Month, StatesCurrent.SERVER_START_TIME.Day);
            TimeSpan _ts = _dt_server_new - _dt_start_new;
            _tmp_period = (int)_ts.TotalDays;
            _tmp_period += 1;
            _tmp_period -= Mailbox.MAILBOX_REWARD_SUB_DAILY_COUNT_PREV;

            // With the subscription flag set, the owed count stands and nothing expires. Otherwise
            // the period is marked expired and the count becomes the days left in the current week
            // of claims: 0 when fewer than 7 were claimed, else 7 - claimed % 7, so 9 claimed
            // gives 5.
            if (_tmp_period > 0)
            {
                _check = false;

                if(StatesBuff.ENABLE_RUBY_IRON_SUBSCRIP_BY_GOOGLE)
                {
                    Mailbox.MAILBOX_REWARD_SUB_DAILY_EXPIRED = false;
                }
                else
                {
                    Mailbox.MAILBOX_REWARD_SUB_DAILY_EXPIRED = true;
                    if(Mailbox.MAILBOX_REWARD_SUB_DAILY_COUNT_PREV / 7 == 0)
                    {
                        _tmp_period = 0;
                    }
                    else 
                    { 
                        _tmp_period = 7 - (Mailbox.MAILBOX_REWARD_SUB_DAILY_COUNT_PREV % 7);
                    }
                }

                Mailbox.MAILBOX_REWARD_SUB_DAILY_COUNT = _tmp_period;
            }
            else
            {
                _check = true;
            }
        }
        else
        {
            _check = true;
        }

        Mailbox.MAILBOX_REWARD_SUB_DAILY = _check;
    }

    /// <summary>
    /// Stores the first value passed on this device under PREFS_USER_CREATE_NEW, and this method
    /// never overwrites it. On later calls a stored "old" clears NEED_DAILY_REVIEW_LOCAL; a stored
    /// "new" leaves that flag alone.
    /// </summary>
    public void SaveUserCreateTime(string data)
    {
        if (PlayerPrefs.HasKey("PREFS_USER_CREATE_NEW"))
        {
            if(PlayerPrefs.GetString("PREFS_USER_CREATE_NEW").Equals("old"))
            {
                StatesCurrent.NEED_DAILY_REVIEW_LOCAL = false;
            }
        }
        else
        {
            PlayerPrefs.SetString("PREFS_USER_CREATE_NEW", data);
            PlayerPrefs.Save();
        }
    }
}
