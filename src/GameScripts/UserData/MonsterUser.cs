/*
 * Holds one owned monster's state and derives its displayed stats, battle scores and level-up
 * costs from it. That state covers server, list and dictionary indices, star grade, gold and soul
 * levels, five equipment slots and mine/training/dungeon assignments. Base stats come from
 * Formula, picked by star grade: below 5 uses the Normal family, 5 to 7 use their own, and
 * anything higher reuses the 5 family. Each base stat is computed twice, once with the current
 * gold level and once with gold level fixed at 1. Percent bonuses from equipment, relics, skills
 * and altar points, then passive skills, are layered into view values. Gold and soul level-ups
 * spend costs cached in a LevelUp struct that must be refreshed whenever levels or resources
 * change.
 */
using GPresto.Protector.Variables;
using UnityEngine;

/// <summary>
/// Plain data holder with no Unity base class; a new instance has every stat at zero and every
/// string null until UpdateCurrentStat or the equipment update methods run.
/// </summary>
public class MonsterUser
{
    #region VARIABLE
    #region serverData
    private int SERVER_INDEX;           //UP 에서 할당 받은 서버 번호
    private int MONSTER_DIC_INDEX;      
    private int MONSTER_LIST_INDEX;
    private int CURRENT_STAR;           // 현재 몬스터의 등급
    #endregion

    #region localData
    private int BELONG_MINE_INDEX;
    private int BELONG_TRAINNING_INDEX;
    private int BELONG_DUNGEON_INDEX;
    /// <summary>
    /// Five equipment slots holding equipment server indices; -1 marks an empty slot and is skipped
    /// when item bonuses are summed. Slot arguments outside 0..4 throw IndexOutOfRangeException.
    /// </summary>
    private int[] CURRENT_ITEMS = { -1, -1, -1, -1, -1 };
    /// <summary>
    /// Gold level starts at 1, and 1 is also the value that ResetGoldLevel restores. The *_BASE_END
    /// stats always use gold level 1 instead of this value.
    /// </summary>
    public GPInt CURRENT_GOLD_LV = 1;
    /// <summary>
    /// Soul level starts at 0; unlike the gold level, the *_BASE_END stats do use it.
    /// </summary>
    public GPInt CURRENT_SOUL_LV = 0;
    public int CURRENT_CONDITION;
    /// <summary>
    /// Running total of soul paid for soul levels; SoulLevelUp and SoulLevelUpNoUpdate add to it,
    /// and CopyForMoveSlot carries it over.
    /// </summary>
    private GPULong SPENT_SOUL = 0;
    public bool isExtendGoldButton;
    public bool isExtendSoulButton;
    #endregion

    #region loadData
    /// <summary>
    /// Passive-1 bonus fields are percentages filled by SetMonsterGrade, which sets at most one of
    /// them per call, from BASE_PSKILL1_TYPE.
    /// </summary>
    private int PASSIVE1_ATK_UP;
    private int PASSIVE1_HP_UP;
    private int PASSIVE1_MAGIC_UP;
    private int PASSIVE1_CRITICAL_UP;
    private int PASSIVE1_SPECIALIST_PROXIMITY;
    private int PASSIVE1_SPECIALIST_RANGED;
    private int PASSIVE1_DEFENSE_PROXIMITY;
    private int PASSIVE1_DEFENSE_RANGED;
    private int PASSIVE1_ATTACK_SPEED_UP;
    private int PASSIVE1_SKILL_DEFENSE;
    private int PASSIVE1_SKILL_CONCENTRATION;
    /// <summary>
    /// Passive-2 percentages set by UpdatePassive2 for particular dictionary indices; the
    /// *_BY_MAGIC pair converts a share of magic into attack or HP.
    /// </summary>
    private int PASSIVE2_ATK_UP;
    private int PASSIVE2_HP_UP;
    private int PASSIVE2_MAGIC_UP;
    private int PASSIVE2_HP_UP_BY_MAGIC;
    private int PASSIVE2_ATK_UP_BY_MAGIC;
    private int PASSIVE2_DEFENSE;
    #endregion

    #region stat
    /// <summary>
    /// String forms of the three view stats, produced by CommonUtil.GetDigitToAlphabetic at the end
    /// of UpdateViewStat; they stay null until that method first runs.
    /// </summary>
    private string STR_ATK_VIEW;
    private string STR_HP_VIEW;
    private string STR_MAGIC_VIEW;
    /// <summary>
    /// Final displayed stats: base with gold level, then equipment/relic/skill/altar percent, then
    /// passive-1, then passive-2, each layer multiplying the previous result.
    /// </summary>
    private ulong ATK_VIEW;
    private ulong HP_VIEW;
    private ulong MAGIC_VIEW;
    /// <summary>
    /// Sum of attack, battle HP and magic at gold level 1 plus non-passive percent bonuses; written
    /// only by UpdateBattleScore.
    /// </summary>
    private ulong BATTLE_POWER_END;
    private ulong BATTLE_POWER_NORMAL;
    #endregion

    #region stat current stage
    /// <summary>
    /// Summed equipment percentages per stat, rebuilt from zero by UpdatePlayerStatByEquipment or
    /// UpdateEnemyStatByEquipment and read by every percent-bonus calculation.
    /// </summary>
    private int ATK_ITEM;
    private int HP_ITEM;
    private int MAGIC_ITEM;

    /// <summary>
    /// Base stats using the current gold level, set by SetCurrentStat*; they feed UpdateViewStat
    /// and GetStatAtkStage.
    /// </summary>
    private ulong ATK_BASE;
    private ulong HP_BASE;
    private ulong MAGIC_BASE;
    /// <summary>
    /// Base stats with gold level forced to 1 but the current star and soul level; they feed
    /// UpdateBattleScore and the non-normal branch of GetStatAtkStage.
    /// </summary>
    private ulong ATK_BASE_END;
    private ulong HP_BASE_END;
    private ulong MAGIC_BASE_END;
    private GPULong ATK_STAGE;
    private GPULong HP_STAGE;
    private GPULong MAGIC_STAGE;

    private int CRITICAL_RATE_STAGE;
    private int CRITICAL_DAMAGE_STAGE;

    #endregion

    #region unused    
    private ulong ATK_END;
    private ulong HP_END;
    private ulong MAGIC_END;
    private int CRITICAL_RATE_END;
    private int CRITICAL_DAMAGE_END;
    private int SORTING_VALUE;
    #endregion
    #endregion
    public MonsterUser() { }

    /// <summary>
    /// Builds a fresh instance for a new slot: the dictionary index, levels, grade, equipment
    /// slots, spent soul and training index are carried over. The list and server indices come from
    /// the arguments, and mine and dungeon assignments reset to -1. Item percent fields, passive-2
    /// values, sorting value and the public flags and condition are not copied, so they start at
    /// defaults.
    /// </summary>
    public MonsterUser CopyForMoveSlot(int addListIndex, int addServerIndex)
    {
        MonsterUser copyMonster = new MonsterUser();

        // Must run before SetMonsterGrade, which reads Monster.DIC_HERO with this index.
        copyMonster.SetMonsterDicIndex(this.MONSTER_DIC_INDEX);
        copyMonster.SetMonsterListIndex(addListIndex);
        copyMonster.SetServerIndex(addServerIndex);
        
        // Levels are assigned before SetMonsterGrade because that call rebuilds the cost caches
        // from CURRENT_GOLD_LV and CURRENT_SOUL_LV.
        copyMonster.CURRENT_GOLD_LV = CURRENT_GOLD_LV;
        copyMonster.CURRENT_SOUL_LV = CURRENT_SOUL_LV;

        copyMonster.SetMonsterGrade(this.CURRENT_STAR);

        for (int i = 0; i < this.CURRENT_ITEMS.Length; i++)
        {
            // LoadEquipmentIndex only writes the slot, so no equipment lookup, recompute or save
            // runs per slot; ATK_ITEM and related fields stay zero in the copy until an equipment
            // update method is called.
            copyMonster.LoadEquipmentIndex(i, this.CURRENT_ITEMS[i]);
        }
        
        copyMonster.SetSpentSoul(this.SPENT_SOUL);

        // Each SetBelong* call saves through the debug singleton, so a copy triggers several
        // SaveUpdateMonster calls, one of them from SetMonsterGrade.
        copyMonster.SetBelongMineIndex();
        copyMonster.SetBelongTrinningIndex(this.BELONG_TRAINNING_INDEX);
        copyMonster.SetBelongDungeonIndex();

        // Run last, so that the base, view and battle values reflect the grade and levels set
        // above.
        copyMonster.UpdateCurrentStat();

        return copyMonster;
    }

    public void SetMonsterDicIndex(int index)
    {
        this.MONSTER_DIC_INDEX = index;
    }

    public void SetMonsterListIndex(int index)
    {
        this.MONSTER_LIST_INDEX = index;
    }

    public void SetServerIndex(int index)
    {
        this.SERVER_INDEX = index;
    }

    /// <summary>
    /// Sets the star grade and rebuilds both level-up cost caches, which triggers
    /// Monster.UpdateAllMonsterLvUpGold through the gold cache. From grade 3 up it also records the
    /// passive-1 percentage. It does not recompute stats, so callers need UpdateCurrentStat
    /// afterwards.
    /// </summary>
    public void SetMonsterGrade(int grade)
    {
        this.CURRENT_STAR = grade;

        UpdateGoldLevelState();
        UpdateSoulLevelState();
        // Grades 0 to 2 write no passive field. For grade 3 and up, exactly one field matching
        // BASE_PSKILL1_TYPE is assigned, and a type outside 0..10 assigns none. Other passive-1
        // fields are not zeroed here.
        if (CURRENT_STAR > 2)
        {
            switch (Monster.DIC_HERO[GetMonsterDicIndex()].BASE_PSKILL1_TYPE)
            {
                case 0: // 공격력 
                    this.PASSIVE1_ATK_UP = Monster.DIC_HERO[GetMonsterDicIndex()].BASE_PSKILL1_PERCENT;
                    break;
                case 1: // 체력
                    this.PASSIVE1_HP_UP = Monster.DIC_HERO[GetMonsterDicIndex()].BASE_PSKILL1_PERCENT;
                    break;
                case 2: // 마력
                    this.PASSIVE1_MAGIC_UP = Monster.DIC_HERO[GetMonsterDicIndex()].BASE_PSKILL1_PERCENT;
                    break;
                case 3: // 치명 확률
                    this.PASSIVE1_CRITICAL_UP = Monster.DIC_HERO[GetMonsterDicIndex()].BASE_PSKILL1_PERCENT;
                    break;
                case 4: // 근접 명중
                    this.PASSIVE1_SPECIALIST_PROXIMITY = Monster.DIC_HERO[GetMonsterDicIndex()].BASE_PSKILL1_PERCENT;
                    break;
                case 5: // 원거리 명중 
                    this.PASSIVE1_SPECIALIST_RANGED = Monster.DIC_HERO[GetMonsterDicIndex()].BASE_PSKILL1_PERCENT;
                    break;
                case 6: // 근접 회피
                    this.PASSIVE1_DEFENSE_PROXIMITY = Monster.DIC_HERO[GetMonsterDicIndex()].BASE_PSKILL1_PERCENT;
                    break;
                case 7: // 원거리 회피
                    this.PASSIVE1_DEFENSE_RANGED = Monster.DIC_HERO[GetMonsterDicIndex()].BASE_PSKILL1_PERCENT;
                    break;
                case 8: // 전투 속도
                    this.PASSIVE1_ATTACK_SPEED_UP = Monster.DIC_HERO[GetMonsterDicIndex()].BASE_PSKILL1_PERCENT;
                    break;
                case 9: // 스킬 대항
                    this.PASSIVE1_SKILL_DEFENSE = Monster.DIC_HERO[GetMonsterDicIndex()].BASE_PSKILL1_PERCENT;
                    break;
                case 10: // 스킬 집중
                    this.PASSIVE1_SKILL_CONCENTRATION = Monster.DIC_HERO[GetMonsterDicIndex()].BASE_PSKILL1_PERCENT;
                    break;
            }
        }
        // Saves after every grade change, including the one CopyForMoveSlot makes.
        Singleton<DummyServerDataForDebug>.Instance.SaveUpdateMonster(); 
    }

    public void SetSortingValue(int value)
    {
        this.SORTING_VALUE = value;
    }

    public void AddSortingValue(int value)
    {
        this.SORTING_VALUE += value;
    }

    /// <summary>
    /// Recomputes the passive-2 percentages; exist and pixyCount come from the caller's view of the
    /// team. It only changes fields, so UpdateCurrentStat or an equipment update must follow for
    /// the view stats to change.
    /// </summary>
    public void UpdatePassive2(bool exist, int pixyCount)
    {
        // The five fields are cleared first, so a monster that no longer qualifies loses its old
        // bonus; PASSIVE2_DEFENSE is not touched.
        this.PASSIVE2_ATK_UP = 0;
        this.PASSIVE2_HP_UP = 0;
        this.PASSIVE2_MAGIC_UP = 0;
        this.PASSIVE2_HP_UP_BY_MAGIC = 0;
        this.PASSIVE2_ATK_UP_BY_MAGIC = 0;
  
        // Only grades 5 and above get passive-2; lower grades keep the zeros set above.
        if (CURRENT_STAR > 4)
        {
            switch (GetMonsterDicIndex())
            {
                case 19: // 마나 추출 - 공격력 상승
                    this.PASSIVE2_ATK_UP_BY_MAGIC =  Monster.DIC_HERO[GetMonsterDicIndex()].BASE_PSKILL2_PERCENT;
                    break;
                case 20: // 마력 흡수 - 체력 상승
                    this.PASSIVE2_HP_UP_BY_MAGIC = Monster.DIC_HERO[GetMonsterDicIndex()].BASE_PSKILL2_PERCENT;

                    break;
                case 21: // 속성 결속 - 일족
                    if (exist)
                    {
                        this.PASSIVE2_ATK_UP = Monster.DIC_HERO[GetMonsterDicIndex()].BASE_PSKILL2_PERCENT;
                        this.PASSIVE2_HP_UP = Monster.DIC_HERO[GetMonsterDicIndex()].BASE_PSKILL2_PERCENT;
                        this.PASSIVE2_MAGIC_UP = Monster.DIC_HERO[GetMonsterDicIndex()].BASE_PSKILL2_PERCENT;
                    }

                    break;
                case 22: // 속성 결속 - 얼음
                    if (exist)
                    {
                        this.PASSIVE2_ATK_UP = Monster.DIC_HERO[GetMonsterDicIndex()].BASE_PSKILL2_PERCENT;
                        this.PASSIVE2_HP_UP = Monster.DIC_HERO[GetMonsterDicIndex()].BASE_PSKILL2_PERCENT;
                        this.PASSIVE2_MAGIC_UP = Monster.DIC_HERO[GetMonsterDicIndex()].BASE_PSKILL2_PERCENT;
                    }

                    break;
                case 23: // 속성 결속 - 화염
                    if (exist)
                    {
                        this.PASSIVE2_ATK_UP = Monster.DIC_HERO[GetMonsterDicIndex()].BASE_PSKILL2_PERCENT;
                        this.PASSIVE2_HP_UP = Monster.DIC_HERO[GetMonsterDicIndex()].BASE_PSKILL2_PERCENT;
                        this.PASSIVE2_MAGIC_UP = Monster.DIC_HERO[GetMonsterDicIndex()].BASE_PSKILL2_PERCENT;
                    }

                    break;
                // Scales by pixyCount and caps at 200 percent. With BASE_PSKILL2_PERCENT 30: 5
                // pixies gives 150 percent, and 8 gives 240, which is capped to 200. A count of 0
                // or less leaves all three at zero.
                case 53:// 아르담 요정
                    if (pixyCount > 0)
                    {
                        int percent = Monster.DIC_HERO[GetMonsterDicIndex()].BASE_PSKILL2_PERCENT * pixyCount;
                        if (percent > 200)
                            percent = 200;
                        this.PASSIVE2_ATK_UP = percent;
                        this.PASSIVE2_HP_UP = percent;
                        this.PASSIVE2_MAGIC_UP = percent;
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// The default -1 means "not assigned"; CopyForMoveSlot relies on it to clear the mine and
    /// dungeon assignments.
    /// </summary>
    public void SetBelongMineIndex(int index = -1)
    {
        this.BELONG_MINE_INDEX = index;
        Singleton<DummyServerDataForDebug>.Instance.SaveUpdateMonster();
    }

    public void SetBelongTrinningIndex(int index = -1)
    {
        this.BELONG_TRAINNING_INDEX = index;
        Singleton<DummyServerDataForDebug>.Instance.SaveUpdateMonster();
    }
    
    public void SetBelongDungeonIndex(int index = -1)
    {
        this.BELONG_DUNGEON_INDEX = index;
        Singleton<DummyServerDataForDebug>.Instance.SaveUpdateMonster();
    }

    public void SetSpentSoul(ulong spentSoul)
    {
        this.SPENT_SOUL = spentSoul;
    }

    /// <summary>
    /// Raw slot write with no recompute and no save, meant for bulk loading; follow it with an
    /// equipment update before reading stats.
    /// </summary>
    public void LoadEquipmentIndex(int slotIndex, int equipmentIndex)
    {
        this.CURRENT_ITEMS[slotIndex] = equipmentIndex;
    }

    /// <summary>
    /// Slot write for live changes: recomputes item bonuses from the player's equipment list, then
    /// saves both the monster and the equipment.
    /// </summary>
    public void SetEquipmentIndex(int slotIndex, int equipmentIndex)
    {
        this.CURRENT_ITEMS[slotIndex] = equipmentIndex;
        UpdatePlayerStatByEquipment();

        Singleton<DummyServerDataForDebug>.Instance.SaveUpdateMonster();
        Singleton<DummyServerDataForDebug>.Instance.SaveInsertEquipment();
    }
    
    /// <summary>
    /// Rebuilds ATK_ITEM, HP_ITEM and MAGIC_ITEM from the equipped slots using
    /// StatesCurrent.EQUIPMENT_LIST_USER. It then refreshes the view stats and battle score from
    /// the already stored base stats.
    /// </summary>
    public void UpdatePlayerStatByEquipment()
    {
        this.ATK_ITEM = 0;
        this.MAGIC_ITEM = 0;
        this.HP_ITEM = 0; 
        for (int i = 0; i < CURRENT_ITEMS.Length; i++)
        {
            // Empty slots are skipped; every other slot is looked up by server index.
            if (CURRENT_ITEMS[i] != -1)
            {
                int equipmentIndex = -1;
                // Linear search by server index; the cost is slots times list length. A slot whose
                // index is not in the list contributes nothing.
                for (int j = 0; j < StatesCurrent.EQUIPMENT_LIST_USER.Count; j++)
                {
                    if (StatesCurrent.EQUIPMENT_LIST_USER[j].GetServerIndex() == CURRENT_ITEMS[i])
                    {
                        equipmentIndex = j;
                        break;
                    }
                }

                if (equipmentIndex != -1)
                {
                    // Type 0 adds to attack, 1 to HP and 2 to magic; any other type is ignored.
                    // The percent comes from Equipment.DIC_EQUIPMENT keyed by the item's level, so
                    // two attack items with 10 and 15 percent give ATK_ITEM 25.
                    if (StatesCurrent.EQUIPMENT_LIST_USER[equipmentIndex].GetEquipmentType() == 0)
                    {
                        ATK_ITEM += Equipment.DIC_EQUIPMENT[StatesCurrent.EQUIPMENT_LIST_USER[equipmentIndex].GetLevel()].PERCENT;
                    }
                    else if (StatesCurrent.EQUIPMENT_LIST_USER[equipmentIndex].GetEquipmentType() == 2)
                    {
                        MAGIC_ITEM += Equipment.DIC_EQUIPMENT[StatesCurrent.EQUIPMENT_LIST_USER[equipmentIndex].GetLevel()].PERCENT;
                    }
                    else if (StatesCurrent.EQUIPMENT_LIST_USER[equipmentIndex].GetEquipmentType() == 1)
                    {
                        HP_ITEM += Equipment.DIC_EQUIPMENT[StatesCurrent.EQUIPMENT_LIST_USER[equipmentIndex].GetLevel()].PERCENT;
                    }
                }
            }
        }

        // Uses the stored *_BASE and *_BASE_END values, so these must already be current, for
        // example from an earlier UpdateCurrentStat.
        UpdateViewStat();
        UpdateBattleScore();
    }

    /// <summary>
    /// Same as UpdatePlayerStatByEquipment but looks items up in
    /// StatesCurrent.EQUIPMENT_LIST_ENEMY. The relic, skill and altar terms that UpdateViewStat
    /// adds are still the _PLAYER ones.
    /// </summary>
    public void UpdateEnemyStatByEquipment()
    {
        this.ATK_ITEM = 0;
        this.MAGIC_ITEM = 0;
        this.HP_ITEM = 0;
        for (int i = 0; i < CURRENT_ITEMS.Length; i++)
        {
            if (CURRENT_ITEMS[i] != -1)
            {
                int equipmentIndex = -1;
                for (int j = 0; j < StatesCurrent.EQUIPMENT_LIST_ENEMY.Count; j++)
                {
                    if (StatesCurrent.EQUIPMENT_LIST_ENEMY[j].GetServerIndex() == CURRENT_ITEMS[i])
                    {
                        equipmentIndex = j;
                        break;
                    }
                }

                if (equipmentIndex != -1)
                {
                    if (StatesCurrent.EQUIPMENT_LIST_ENEMY[equipmentIndex].GetEquipmentType() == 0)
                    {
                        ATK_ITEM += Equipment.DIC_EQUIPMENT[StatesCurrent.EQUIPMENT_LIST_ENEMY[equipmentIndex].GetLevel()].PERCENT;
                    }
                    else if (StatesCurrent.EQUIPMENT_LIST_ENEMY[equipmentIndex].GetEquipmentType() == 2)
                    {
                        MAGIC_ITEM += Equipment.DIC_EQUIPMENT[StatesCurrent.EQUIPMENT_LIST_ENEMY[equipmentIndex].GetLevel()].PERCENT;
                    }
                    else if (StatesCurrent.EQUIPMENT_LIST_ENEMY[equipmentIndex].GetEquipmentType() == 1)
                    {
                        HP_ITEM += Equipment.DIC_EQUIPMENT[StatesCurrent.EQUIPMENT_LIST_ENEMY[equipmentIndex].GetLevel()].PERCENT;
                    }
                }
            }
        }

        UpdateViewStat();
        UpdateBattleScore();
    }
    
    /// <summary>
    /// Full refresh: it recomputes both sets of base stats from grade, levels and the hero
    /// dictionary, then the view stats and the battle score. This order is required because the
    /// last two read the bases.
    /// </summary>
    public void UpdateCurrentStat()
    {
        SetCurrentStatAtk();
        SetCurrentStatHp();
        SetCurrentStatMagic();

        UpdateViewStat();
        UpdateBattleScore();
    }

    /// <summary>
    /// Multipliers used only by the enemy branch of GetStatAtkStage; they default to 1, meaning no
    /// change.
    /// </summary>
    private float ATK_BALANCE = 1f;
    private float HP_BALANCE = 1f;
    private float MAGIC_BALANCE = 1f;

    /// <summary>
    /// Only attack balance is read by the shown methods; HP_BALANCE and MAGIC_BALANCE are stored
    /// for callers.
    /// </summary>
    public void SetBalanceRateForEnemy(float atkRate, float hpRate, float magicRate)
    {
        this.ATK_BALANCE = atkRate;
        this.HP_BALANCE = hpRate;
        this.MAGIC_BALANCE = magicRate;
    }

    /// <summary>
    /// Layers the percent bonuses onto the bases. The three local names are reused per stat within
    /// each region, so itemStat, promotionStat and subleimateStat hold the attack, HP and magic
    /// increments. Each cast to ulong truncates toward zero.
    /// </summary>
    private void UpdateViewStat()
    {
        ulong itemStat = 0; // 장비는 ulong 으로 형변환해줘야함. int 하나는 최대 2147483648 로 한계가 너무 명확함.
        ulong promotionStat = 0;
        ulong subleimateStat = 0;

        #region base
        // Percent total for attack: equipment plus relic plus skill plus demon power from altar
        // points. Example: ATK_BASE 1000 with a total of 50 gives an increment of 500 and ATK_VIEW
        // 1500.
        itemStat = (ulong)(this.ATK_ITEM + Relic.ATK_PLAYER + Skill.ATK_PLAYER + Formula.GetDemonPower(DevilAltar.DEMON_POINT_PLAYER));
        if (itemStat != 0)
        {
            // The product is evaluated in float before truncation, so very large bases keep only
            // float precision in the increment.
            itemStat = (ulong)(ATK_BASE * ((float)itemStat / 100f));
        }

        this.ATK_VIEW = ATK_BASE + itemStat;


        itemStat = (ulong)(this.HP_ITEM + Relic.HP_PLAYER + Skill.HP_PLAYER + Formula.GetUndeadPower(DevilAltar.UNDEAD_POINT_PLAYER));
        if (itemStat != 0)
        {
            itemStat = (ulong)(HP_BASE * ((float)itemStat / 100f));
        }

        this.HP_VIEW = HP_BASE + itemStat;

        itemStat = (ulong)(this.MAGIC_ITEM + Relic.MAGIC_PLAYER + Skill.MAGIC_PLAYER + Formula.GetGhostPower(DevilAltar.GHOST_POINT_PLAYER));

        if (itemStat != 0)
        {
            itemStat = (ulong)(MAGIC_BASE * ((float)itemStat / 100f));
        }
        this.MAGIC_VIEW = MAGIC_BASE + itemStat;
        #endregion

        #region promotion
        // Passive-1 multiplies the already boosted view value. Continuing the example,
        // PASSIVE1_ATK_UP 20 turns 1500 into 1800.
        itemStat = 0;
        promotionStat = 0;
        subleimateStat = 0;
        if (PASSIVE1_ATK_UP > 0)
        {
            itemStat = (ulong)(ATK_VIEW * (PASSIVE1_ATK_UP / 100f));
        }

        if (PASSIVE1_HP_UP > 0)
        {
            promotionStat = (ulong)(HP_VIEW * (PASSIVE1_HP_UP / 100f));
        }

        if (PASSIVE1_MAGIC_UP > 0)
        {
            subleimateStat = (ulong)(MAGIC_VIEW * (PASSIVE1_MAGIC_UP / 100f));
        }

        this.ATK_VIEW = ATK_VIEW + itemStat;
        this.HP_VIEW = HP_VIEW + promotionStat;
        this.MAGIC_VIEW = MAGIC_VIEW + subleimateStat;
        #endregion
        #region unique p skll
        // Passive-2 applies on top of passive-1, so 10 percent here turns 1800 into 1980.
        itemStat = 0;
        promotionStat = 0;
        subleimateStat = 0;
        if (PASSIVE2_ATK_UP > 0)
        {
            itemStat = (ulong)(ATK_VIEW * (PASSIVE2_ATK_UP / 100f));
        }

        if (PASSIVE2_HP_UP > 0)
        {
            promotionStat = (ulong)(HP_VIEW * (PASSIVE2_HP_UP / 100f));
        }

        if (PASSIVE2_MAGIC_UP > 0)
        {
            subleimateStat = (ulong)(MAGIC_VIEW * (PASSIVE2_MAGIC_UP / 100f));
        }
        // The magic-based bonuses read MAGIC_VIEW before this region's magic increment is added at
        // the end. With MAGIC_VIEW 2000 and PASSIVE2_ATK_UP_BY_MAGIC 30, attack gains 600 even if
        // magic also rises here.
        if (PASSIVE2_HP_UP_BY_MAGIC > 0)
        {
            promotionStat = promotionStat + (ulong)(MAGIC_VIEW * (PASSIVE2_HP_UP_BY_MAGIC / 100f));
        }
        if (PASSIVE2_ATK_UP_BY_MAGIC > 0)
        {
            itemStat = itemStat + (ulong)(MAGIC_VIEW * (PASSIVE2_ATK_UP_BY_MAGIC / 100f));
        }

        // All three assignments happen after every increment is computed, which keeps the
        // magic-based terms independent of this region's own magic boost.
        this.ATK_VIEW = ATK_VIEW + itemStat;
        this.HP_VIEW = HP_VIEW + promotionStat;
        this.MAGIC_VIEW = MAGIC_VIEW + subleimateStat;
        #endregion
        this.STR_ATK_VIEW = CommonUtil.GetDigitToAlphabetic(ATK_VIEW);
        this.STR_HP_VIEW = CommonUtil.GetDigitToAlphabetic(HP_VIEW);
        this.STR_MAGIC_VIEW = CommonUtil.GetDigitToAlphabetic(MAGIC_VIEW);
    }
    /// <summary>
    /// Battle score without gold levels: attack and magic use the cached *_BASE_END values, while
    /// HP is recomputed with the HP ForBattle formulas at gold level 1. Only
    /// equipment/relic/skill/altar percentages are added, not passives.
    /// </summary>
    private void UpdateBattleScore()
    {
        // The hp value read here is always replaced below; atk and magic rely on SetCurrentStat*
        // having run since the last grade or soul change.
        ulong atk = this.ATK_BASE_END;
        ulong hp = this.HP_BASE_END;
        ulong magic = this.MAGIC_BASE_END;

        // Same grade split as the base stats: below 5 uses Normal, 5 to 7 use their own formulas,
        // and any other grade uses the 5 formula.
        if (CURRENT_STAR < 5)
        {
            hp = Formula.GetNormalStatHpForBattle(CURRENT_STAR, 1, CURRENT_SOUL_LV, Monster.DIC_HERO[this.MONSTER_DIC_INDEX].BASE_STAT_HP);
        }
        else
        {
            switch (CURRENT_STAR)
            {
                case 5:
                    hp = Formula.Get5StatHpForBattle(CURRENT_STAR, 1, CURRENT_SOUL_LV, Monster.DIC_HERO[this.MONSTER_DIC_INDEX].BASE_STAT_HP);
                    break;
                case 6:
                    hp = Formula.Get6StatHpForBattle(CURRENT_STAR, 1, CURRENT_SOUL_LV, Monster.DIC_HERO[this.MONSTER_DIC_INDEX].BASE_STAT_HP);
                    break;
                case 7:
                    hp = Formula.Get7StatHpForBattle(CURRENT_STAR, 1, CURRENT_SOUL_LV, Monster.DIC_HERO[this.MONSTER_DIC_INDEX].BASE_STAT_HP);
                    break;
                default:
                    hp = Formula.Get5StatHpForBattle(CURRENT_STAR, 1, CURRENT_SOUL_LV, Monster.DIC_HERO[this.MONSTER_DIC_INDEX].BASE_STAT_HP);
                    break;
            }
        }

        atk = CalculateBattleAtk(atk);
        hp = CalculateBattleHp(hp);
        magic = CalculateBattleMagic(magic);

        // Result equals GetEndBattleScoreByCalculate as long as the cached *_BASE_END values are
        // current.
        BATTLE_POWER_END = atk + hp + magic;
    }

    /// <summary>
    /// Fills ATK_BASE with the current gold level and ATK_BASE_END with gold level 1; both share
    /// the star, soul level and BASE_STAT_ATK from the hero dictionary.
    /// </summary>
    private void SetCurrentStatAtk()
    {
        // Every grade under 5, including 0, goes to the Normal formula.
        if (CURRENT_STAR < 5)
        {
            this.ATK_BASE = Formula.GetNormalStatAtk(CURRENT_STAR, CURRENT_GOLD_LV, CURRENT_SOUL_LV, Monster.DIC_HERO[this.MONSTER_DIC_INDEX].BASE_STAT_ATK);
            this.ATK_BASE_END = Formula.GetNormalStatAtk(CURRENT_STAR, 1, CURRENT_SOUL_LV, Monster.DIC_HERO[this.MONSTER_DIC_INDEX].BASE_STAT_ATK);
        }
        else
        {
            switch (CURRENT_STAR)
            {
                case 5:
                    this.ATK_BASE = Formula.Get5StatAtk(CURRENT_STAR, CURRENT_GOLD_LV, CURRENT_SOUL_LV, Monster.DIC_HERO[this.MONSTER_DIC_INDEX].BASE_STAT_ATK);
                    this.ATK_BASE_END = Formula.Get5StatAtk(CURRENT_STAR, 1, CURRENT_SOUL_LV, Monster.DIC_HERO[this.MONSTER_DIC_INDEX].BASE_STAT_ATK);
                    break;
                case 6:
                    this.ATK_BASE = Formula.Get6StatAtk(CURRENT_STAR, CURRENT_GOLD_LV, CURRENT_SOUL_LV, Monster.DIC_HERO[this.MONSTER_DIC_INDEX].BASE_STAT_ATK);
                    this.ATK_BASE_END = Formula.Get6StatAtk(CURRENT_STAR, 1, CURRENT_SOUL_LV, Monster.DIC_HERO[this.MONSTER_DIC_INDEX].BASE_STAT_ATK);
                    break;
                case 7:
                    this.ATK_BASE = Formula.Get7StatAtk(CURRENT_STAR, CURRENT_GOLD_LV, CURRENT_SOUL_LV, Monster.DIC_HERO[this.MONSTER_DIC_INDEX].BASE_STAT_ATK);
                    this.ATK_BASE_END = Formula.Get7StatAtk(CURRENT_STAR, 1, CURRENT_SOUL_LV, Monster.DIC_HERO[this.MONSTER_DIC_INDEX].BASE_STAT_ATK);
                    break;
                // Grades above 7 fall back to the 5-star formula.
                default:
                    this.ATK_BASE = Formula.Get5StatAtk(CURRENT_STAR, CURRENT_GOLD_LV, CURRENT_SOUL_LV, Monster.DIC_HERO[this.MONSTER_DIC_INDEX].BASE_STAT_ATK);
                    this.ATK_BASE_END = Formula.Get5StatAtk(CURRENT_STAR, 1, CURRENT_SOUL_LV, Monster.DIC_HERO[this.MONSTER_DIC_INDEX].BASE_STAT_ATK);
                    break;
            }
        }
    }

    /// <summary>
    /// HP counterpart of SetCurrentStatAtk. These are the non-battle HP formulas; the battle score
    /// uses the ForBattle variants instead.
    /// </summary>
    private void SetCurrentStatHp()
    {
        if (CURRENT_STAR < 5)
        {
            this.HP_BASE = Formula.GetNormalStatHp(CURRENT_STAR, CURRENT_GOLD_LV, CURRENT_SOUL_LV, Monster.DIC_HERO[this.MONSTER_DIC_INDEX].BASE_STAT_HP);
            this.HP_BASE_END = Formula.GetNormalStatHp(CURRENT_STAR, 1, CURRENT_SOUL_LV, Monster.DIC_HERO[this.MONSTER_DIC_INDEX].BASE_STAT_HP);
        }
        else
        {
            switch (CURRENT_STAR)
            {
                case 5:
                    this.HP_BASE = Formula.Get5StatHp(CURRENT_STAR, CURRENT_GOLD_LV, CURRENT_SOUL_LV, Monster.DIC_HERO[this.MONSTER_DIC_INDEX].BASE_STAT_HP);
                    this.HP_BASE_END = Formula.Get5StatHp(CURRENT_STAR, 1, CURRENT_SOUL_LV, Monster.DIC_HERO[this.MONSTER_DIC_INDEX].BASE_STAT_HP);
                    break;
                case 6:
                    this.HP_BASE = Formula.Get6StatHp(CURRENT_STAR, CURRENT_GOLD_LV, CURRENT_SOUL_LV, Monster.DIC_HERO[this.MONSTER_DIC_INDEX].BASE_STAT_HP);
                    this.HP_BASE_END = Formula.Get6StatHp(CURRENT_STAR, 1, CURRENT_SOUL_LV, Monster.DIC_HERO[this.MONSTER_DIC_INDEX].BASE_STAT_HP);
                    break;
                case 7:
                    this.HP_BASE = Formula.Get7StatHp(CURRENT_STAR, CURRENT_GOLD_LV, CURRENT_SOUL_LV, Monster.DIC_HERO[this.MONSTER_DIC_INDEX].BASE_STAT_HP);
                    this.HP_BASE_END = Formula.Get7StatHp(CURRENT_STAR, 1, CURRENT_SOUL_LV, Monster.DIC_HERO[this.MONSTER_DIC_INDEX].BASE_STAT_HP);
                    break;
                default:
                    this.HP_BASE = Formula.Get5StatHp(CURRENT_STAR, CURRENT_GOLD_LV, CURRENT_SOUL_LV, Monster.DIC_HERO[this.MONSTER_DIC_INDEX].BASE_STAT_HP);
                    this.HP_BASE_END = Formula.Get5StatHp(CURRENT_STAR, 1, CURRENT_SOUL_LV, Monster.DIC_HERO[this.MONSTER_DIC_INDEX].BASE_STAT_HP);
                    break;
            }
        }
    }

    /// <summary>
    /// Magic counterpart of SetCurrentStatAtk with the same grade selection.
    /// </summary>
    private void SetCurrentStatMagic()
    {
        if (CURRENT_STAR < 5)
        {
            this.MAGIC_BASE = Formula.GetNormalStatMagic(CURRENT_STAR, CURRENT_GOLD_LV, CURRENT_SOUL_LV, Monster.DIC_HERO[this.MONSTER_DIC_INDEX].BASE_STAT_MAGIC);
            this.MAGIC_BASE_END = Formula.GetNormalStatMagic(CURRENT_STAR, 1, CURRENT_SOUL_LV, Monster.DIC_HERO[this.MONSTER_DIC_INDEX].BASE_STAT_MAGIC);
        }
        else
        {
            switch (CURRENT_STAR)
            {
                case 5:
                    this.MAGIC_BASE = Formula.Get5StatMagic(CURRENT_STAR, CURRENT_GOLD_LV, CURRENT_SOUL_LV, Monster.DIC_HERO[this.MONSTER_DIC_INDEX].BASE_STAT_MAGIC);
                    this.MAGIC_BASE_END = Formula.Get5StatMagic(CURRENT_STAR, 1, CURRENT_SOUL_LV, Monster.DIC_HERO[this.MONSTER_DIC_INDEX].BASE_STAT_MAGIC);
                    break;
                case 6:
                    this.MAGIC_BASE = Formula.Get6StatMagic(CURRENT_STAR, CURRENT_GOLD_LV, CURRENT_SOUL_LV, Monster.DIC_HERO[this.MONSTER_DIC_INDEX].BASE_STAT_MAGIC);
                    this.MAGIC_BASE_END = Formula.Get6StatMagic(CURRENT_STAR, 1, CURRENT_SOUL_LV, Monster.DIC_HERO[this.MONSTER_DIC_INDEX].BASE_STAT_MAGIC);
                    break;
                case 7:
                    this.MAGIC_BASE = Formula.Get7StatMagic(CURRENT_STAR, CURRENT_GOLD_LV, CURRENT_SOUL_LV, Monster.DIC_HERO[this.MONSTER_DIC_INDEX].BASE_STAT_MAGIC);
                    this.MAGIC_BASE_END = Formula.Get7StatMagic(CURRENT_STAR, 1, CURRENT_SOUL_LV, Monster.DIC_HERO[this.MONSTER_DIC_INDEX].BASE_STAT_MAGIC);
                    break;
                default:
                    this.MAGIC_BASE = Formula.Get5StatMagic(CURRENT_STAR, CURRENT_GOLD_LV, CURRENT_SOUL_LV, Monster.DIC_HERO[this.MONSTER_DIC_INDEX].BASE_STAT_MAGIC);
                    this.MAGIC_BASE_END = Formula.Get5StatMagic(CURRENT_STAR, 1, CURRENT_SOUL_LV, Monster.DIC_HERO[this.MONSTER_DIC_INDEX].BASE_STAT_MAGIC);
                    break;
            }
        }
    }

    /// <summary>
    /// Computes the gold-level-1 battle score directly from the formulas instead of the cache, so
    /// it is right even if SetCurrentStat* has not run. Passive bonuses are excluded.
    /// </summary>
    public ulong GetEndBattleScoreByCalculate()
    {
        ulong atk = 0;
        ulong hp = 0;
        ulong magic = 0;
        
        // Same grade split as elsewhere; HP uses the ForBattle formulas.
        if (CURRENT_STAR < 5)
        {
            atk = Formula.GetNormalStatAtk(CURRENT_STAR, 1, CURRENT_SOUL_LV, Monster.DIC_HERO[this.MONSTER_DIC_INDEX].BASE_STAT_ATK);
            hp = Formula.GetNormalStatHpForBattle(CURRENT_STAR, 1, CURRENT_SOUL_LV, Monster.DIC_HERO[this.MONSTER_DIC_INDEX].BASE_STAT_HP);
            magic = Formula.GetNormalStatMagic(CURRENT_STAR, 1, CURRENT_SOUL_LV, Monster.DIC_HERO[this.MONSTER_DIC_INDEX].BASE_STAT_MAGIC);
        }
        else
        {
            switch (CURRENT_STAR)
            {
                case 5:
                    atk = Formula.Get5StatAtk(CURRENT_STAR, 1, CURRENT_SOUL_LV, Monster.DIC_HERO[this.MONSTER_DIC_INDEX].BASE_STAT_ATK);
                    hp = Formula.Get5StatHpForBattle(CURRENT_STAR, 1, CURRENT_SOUL_LV, Monster.DIC_HERO[this.MONSTER_DIC_INDEX].BASE_STAT_HP);
                    magic = Formula.Get5StatMagic(CURRENT_STAR, 1, CURRENT_SOUL_LV, Monster.DIC_HERO[this.MONSTER_DIC_INDEX].BASE_STAT_MAGIC);
                    break;
                case 6:
                    atk = Formula.Get6StatAtk(CURRENT_STAR, 1, CURRENT_SOUL_LV, Monster.DIC_HERO[this.MONSTER_DIC_INDEX].BASE_STAT_ATK);
                    hp = Formula.Get6StatHpForBattle(CURRENT_STAR, 1, CURRENT_SOUL_LV, Monster.DIC_HERO[this.MONSTER_DIC_INDEX].BASE_STAT_HP);
                    magic = Formula.Get6StatMagic(CURRENT_STAR, 1, CURRENT_SOUL_LV, Monster.DIC_HERO[this.MONSTER_DIC_INDEX].BASE_STAT_MAGIC);
                    break;
                case 7:
                    atk = Formula.Get7StatAtk(CURRENT_STAR, 1, CURRENT_SOUL_LV, Monster.DIC_HERO[this.MONSTER_DIC_INDEX].BASE_STAT_ATK);
                    hp = Formula.Get7StatHpForBattle(CURRENT_STAR, 1, CURRENT_SOUL_LV, Monster.DIC_HERO[this.MONSTER_DIC_INDEX].BASE_STAT_HP);
                    magic = Formula.Get7StatMagic(CURRENT_STAR, 1, CURRENT_SOUL_LV, Monster.DIC_HERO[this.MONSTER_DIC_INDEX].BASE_STAT_MAGIC);
                    break;
                default:
                    atk = Formula.Get5StatAtk(CURRENT_STAR, 1, CURRENT_SOUL_LV, Monster.DIC_HERO[this.MONSTER_DIC_INDEX].BASE_STAT_ATK);
                    hp = Formula.Get5StatHpForBattle(CURRENT_STAR, 1, CURRENT_SOUL_LV, Monster.DIC_HERO[this.MONSTER_DIC_INDEX].BASE_STAT_HP);
                    magic = Formula.Get5StatMagic(CURRENT_STAR, 1, CURRENT_SOUL_LV, Monster.DIC_HERO[this.MONSTER_DIC_INDEX].BASE_STAT_MAGIC);
                    break;
            }
        }
        atk = CalculateBattleAtk(atk);
        hp = CalculateBattleHp(hp);
        magic = CalculateBattleMagic(magic);

        return atk + hp + magic;
    }

    /// <summary>
    /// Battle score that uses the current gold level; otherwise identical to
    /// GetEndBattleScoreByCalculate, including the bonuses applied and the grade selection.
    /// </summary>
    public ulong GetNormalBattleScoreByCalculate()
    {

        ulong atk = 0;
        ulong hp = 0;
        ulong magic = 0;
        
        if (CURRENT_STAR < 5)
        {
            atk = Formula.GetNormalStatAtk(CURRENT_STAR, CURRENT_GOLD_LV, CURRENT_SOUL_LV, Monster.DIC_HERO[this.MONSTER_DIC_INDEX].BASE_STAT_ATK);
            hp = Formula.GetNormalStatHpForBattle(CURRENT_STAR, CURRENT_GOLD_LV, CURRENT_SOUL_LV, Monster.DIC_HERO[this.MONSTER_DIC_INDEX].BASE_STAT_HP);
            magic = Formula.GetNormalStatMagic(CURRENT_STAR, CURRENT_GOLD_LV, CURRENT_SOUL_LV, Monster.DIC_HERO[this.MONSTER_DIC_INDEX].BASE_STAT_MAGIC);
        }
        else
        {
            switch (CURRENT_STAR)
            {
                case 5:
                    atk = Formula.Get5StatAtk(CURRENT_STAR, CURRENT_GOLD_LV, CURRENT_SOUL_LV, Monster.DIC_HERO[this.MONSTER_DIC_INDEX].BASE_STAT_ATK);
                    hp = Formula.Get5StatHpForBattle(CURRENT_STAR, CURRENT_GOLD_LV, CURRENT_SOUL_LV, Monster.DIC_HERO[this.MONSTER_DIC_INDEX].BASE_STAT_HP);
                    magic = Formula.Get5StatMagic(CURRENT_STAR, CURRENT_GOLD_LV, CURRENT_SOUL_LV, Monster.DIC_HERO[this.MONSTER_DIC_INDEX].BASE_STAT_MAGIC);
                    break;
                case 6:
                    atk = Formula.Get6StatAtk(CURRENT_STAR, CURRENT_GOLD_LV, CURRENT_SOUL_LV, Monster.DIC_HERO[this.MONSTER_DIC_INDEX].BASE_STAT_ATK);
                    hp = Formula.Get6StatHpForBattle(CURRENT_STAR, CURRENT_GOLD_LV, CURRENT_SOUL_LV, Monster.DIC_HERO[this.MONSTER_DIC_INDEX].BASE_STAT_HP);
                    magic = Formula.Get6StatMagic(CURRENT_STAR, CURRENT_GOLD_LV, CURRENT_SOUL_LV, Monster.DIC_HERO[this.MONSTER_DIC_INDEX].BASE_STAT_MAGIC);
                    break;
                case 7:
                    atk = Formula.Get7StatAtk(CURRENT_STAR, CURRENT_GOLD_LV, CURRENT_SOUL_LV, Monster.DIC_HERO[this.MONSTER_DIC_INDEX].BASE_STAT_ATK);
                    hp = Formula.Get7StatHpForBattle(CURRENT_STAR, CURRENT_GOLD_LV, CURRENT_SOUL_LV, Monster.DIC_HERO[this.MONSTER_DIC_INDEX].BASE_STAT_HP);
                    magic = Formula.Get7StatMagic(CURRENT_STAR, CURRENT_GOLD_LV, CURRENT_SOUL_LV, Monster.DIC_HERO[this.MONSTER_DIC_INDEX].BASE_STAT_MAGIC);
                    break;
                default:
                    atk = Formula.Get5StatAtk(CURRENT_STAR, CURRENT_GOLD_LV, CURRENT_SOUL_LV, Monster.DIC_HERO[this.MONSTER_DIC_INDEX].BASE_STAT_ATK);
                    hp = Formula.Get5StatHpForBattle(CURRENT_STAR, CURRENT_GOLD_LV, CURRENT_SOUL_LV, Monster.DIC_HERO[this.MONSTER_DIC_INDEX].BASE_STAT_HP);
                    magic = Formula.Get5StatMagic(CURRENT_STAR, CURRENT_GOLD_LV, CURRENT_SOUL_LV, Monster.DIC_HERO[this.MONSTER_DIC_INDEX].BASE_STAT_MAGIC);
                    break;
            }
        }
        atk = CalculateBattleAtk(atk);
        hp = CalculateBattleHp(hp);
        magic = CalculateBattleMagic(magic);

        return atk + hp + magic;
    }

    /// <summary>
    /// Adds the attack percent total (equipment, relic, skill, demon power) to a given value.
    /// Example: 800 with a total of 25 returns 1000.
    /// </summary>
    private ulong CalculateBattleAtk(ulong atk)
    {
        ulong itemStat = 0;
        ulong promotionStat = 0;
        itemStat = (ulong)(this.ATK_ITEM + Relic.ATK_PLAYER + Skill.ATK_PLAYER + Formula.GetDemonPower(DevilAltar.DEMON_POINT_PLAYER));

        // A zero total skips the float math and returns the input unchanged.
        if (itemStat != 0)
        {
            promotionStat = (ulong)(atk * ((float)itemStat / 100f));
        }

        return atk + promotionStat;
    }

    private ulong CalculateBattleHp(ulong hp)
    {
        ulong itemStat = 0;
        ulong promotionStat = 0;
        itemStat = (ulong)(this.HP_ITEM + Relic.HP_PLAYER + Skill.HP_PLAYER + Formula.GetUndeadPower(DevilAltar.UNDEAD_POINT_PLAYER));

        if (itemStat != 0)
        {
            promotionStat = (ulong)(hp * ((float)itemStat / 100f));
        }

        return hp + promotionStat;
    }

    private ulong CalculateBattleMagic(ulong magic)
    {
        ulong itemStat = 0;
        ulong promotionStat = 0;
        itemStat = (ulong)(this.MAGIC_ITEM + Relic.MAGIC_PLAYER + Skill.MAGIC_PLAYER + Formula.GetGhostPower(DevilAltar.GHOST_POINT_PLAYER));

        if (itemStat != 0)
        {
            promotionStat = (ulong)(magic * ((float)itemStat / 100f));
        }

        return magic + promotionStat;
    }

    #region GET
    public int GetMonsterDicIndex()
    {
        return this.MONSTER_DIC_INDEX;
    }

    public int GetMonsterListIndex()
    {
        return this.MONSTER_LIST_INDEX;
    }

    public int GetServerIndex()
    {
        return this.SERVER_INDEX;
    }

    public int GetSortingValue()
    {
        return this.SORTING_VALUE;
    }

    public int GetMonsterGrade()
    {
        return CURRENT_STAR;
    }

    public int GetBelongMineIndex()
    {
        return BELONG_MINE_INDEX;
    }

    public int GetBelongTrainningIndex()
    {
        return this.BELONG_TRAINNING_INDEX;
    }

    public int GetBelongDungeonIndex()
    {
        return BELONG_DUNGEON_INDEX;
    }

    public ulong GetSpentSoul()
    {
        return this.SPENT_SOUL;
    }

    public int GetEquipmentCount()
    {
        return this.CURRENT_ITEMS.Length;
    }

    /// <summary>
    /// Returns the equipment server index in the slot, or -1 when empty.
    /// </summary>
    public int GetEquipmentIndex(int slotIndex)
    {
        return CURRENT_ITEMS[slotIndex];
    }

    public int GetCategory()
    {
        return Monster.DIC_HERO[this.MONSTER_DIC_INDEX].BASE_CATEGORY;
    }

    public int GetClassType()
    {
        return Monster.DIC_HERO[this.MONSTER_DIC_INDEX].BASE_CLASS_TYPE;
    }

    public ulong GetStatAtkBase()
    {
        return this.ATK_BASE;
    }

    public ulong GetStatHpBase()
    {
        return this.HP_BASE;
    }

    public ulong GetStatMagicBase()
    {
        return this.MAGIC_BASE;
    }

 
    public string GetStatStrAtkView()
    {
        return this.STR_ATK_VIEW;
    }

    public string GetStatStrHpView()
    {
        return this.STR_HP_VIEW;
    }

    public string GetStatStrMagicView()
    {
        return this.STR_MAGIC_VIEW;
    }

    /// <summary>
    /// Returns the value cached by the last UpdateBattleScore; it is 0 before the first stat
    /// update.
    /// </summary>
    public ulong GetSingleEndBattlePower()
    {
        return this.BATTLE_POWER_END;
    }

    public ulong GetSingleNormalBattlePower()
    {
        return this.BATTLE_POWER_NORMAL;
    }

  
    /// <summary>
    /// Attack for stage play. The player side picks ATK_BASE in NORMAL mode and ATK_BASE_END in any
    /// other mode, then adds the attack percent total. The enemy side scales ATK_BASE by
    /// ATK_BALANCE. Both sides add passive-1 attack from grade 3 up; passive-2 is not applied.
    /// </summary>
    public ulong GetStatAtkStage(bool isPlayer)
    {
        ulong stat;
        if (isPlayer)
        {
            ulong atk = this.ATK_BASE;
            if(StatesCurrent.MAIN_PLAY_MODE == StatesCurrent.MainPlayMode.NORMAL)
            {
                atk = ATK_BASE;
            }
            else
            {
                atk = ATK_BASE_END;
            }
            // Example outside NORMAL mode: ATK_BASE_END 800 and a total of 25 give 1000, and
            // PASSIVE1_ATK_UP 20 then yields 1200.
            ulong itemStat = (ulong)(this.ATK_ITEM + Relic.ATK_PLAYER + Skill.ATK_PLAYER + Formula.GetDemonPower(DevilAltar.DEMON_POINT_PLAYER));
            if (itemStat == 0)
            {
                itemStat = 0;
            }
            else
            {
                itemStat = (ulong)(atk * ((float)itemStat / 100f));
            }
            stat = atk + itemStat;
        }
        else
        {
            // Enemy example: balance 1.5 and ATK_BASE 1000 give 1500 before the passive step; the
            // float product is truncated.
            stat = (ulong)(ATK_BALANCE * this.ATK_BASE);
        }
        if (GetMonsterGrade() > 2)
        {
            return stat + (ulong)(stat * (PASSIVE1_ATK_UP / 100f));
        }
        else
        {
            return stat;
        }
    }
    #endregion

    #region gold & soul level

    /// <summary>
    /// Cached level-up prices: costs for 1, 10, 100 and 1000 levels, plus the cost of the greatest
    /// level gain the current resources allow, with its level count. There is one gold block and
    /// one soul block.
    /// </summary>
    private struct LevelUp
    {
        public bool NEED_UPDATE_GOLD_STATE;
        public ulong LEVEL_UP_GOLD_COST_1;
        public ulong LEVEL_UP_GOLD_COST_10;
        public ulong LEVEL_UP_GOLD_COST_100;
        public ulong LEVEL_UP_GOLD_COST_1000;
        public ulong LEVEL_UP_GOLD_COST_MAX;
        public int LEVEL_UP_GOLD_MAX_LV;

        public bool NEED_UPDATE_SOUL_STATE;
        public ulong LEVEL_UP_SOUL_COST_1;
        public ulong LEVEL_UP_SOUL_COST_10;
        public ulong LEVEL_UP_SOUL_COST_100;
        public ulong LEVEL_UP_SOUL_COST_1000;
        public ulong LEVEL_UP_SOUL_COST_MAX;
        public int LEVEL_UP_SOUL_MAX_LV;
    }

    /// <summary>
    /// Only UpdateGoldLevelState and UpdateSoulLevelState refresh this cache; everything that
    /// spends or checks costs reads it as left by the last refresh.
    /// </summary>
    private LevelUp StrLevelUp = new LevelUp();
    
    /// <summary>
    /// Returns the gold level to 1, then rebuilds costs and stats and saves; soul level and spent
    /// soul are untouched.
    /// </summary>
    public void ResetGoldLevel()
    {
        CURRENT_GOLD_LV = 1;
        UpdateGoldLevelState();
        UpdateCurrentStat();
        Singleton<DummyServerDataForDebug>.Instance.SaveUpdateMonster();
    }

    /// <summary>
    /// Adds levels without spending gold, reporting, refreshing or saving; GoldLevelUpApply must
    /// follow to bring costs and stats up to date.
    /// </summary>
    public void GoldLevelUpNoUpdate(int lv)
    {
        CURRENT_GOLD_LV += lv;
    }

    /// <summary>
    /// Adds soul levels and records spendSoul without taking it from resources; pair it with
    /// SoulLevelUpApply.
    /// </summary>
    public void SoulLevelUpNoUpdate(int lv, ulong spendSoul)
    {
        CURRENT_SOUL_LV += lv;
        SPENT_SOUL += spendSoul;
    }

    /// <summary>
    /// Finishes a batch of GoldLevelUpNoUpdate calls: it reports the level count to Quest, rebuilds
    /// costs without the all-monster update, recomputes stats and checks achievement 12. It neither
    /// saves nor calls the server.
    /// </summary>
    public void GoldLevelUpApply(int incressLv)
    {
        Quest.IncreaseLevelUp(incressLv);
        UpdateGoldLevelState(false);
        UpdateCurrentStat();
        Achievments.ArriveAchieveNormal(12, CURRENT_GOLD_LV);
    }

    /// <summary>
    /// Finishes a batch of SoulLevelUpNoUpdate calls by rebuilding soul costs and stats and
    /// checking achievement 13.
    /// </summary>
    public void SoulLevelUpApply(int incressLv)
    {
        UpdateSoulLevelState();
        UpdateCurrentStat();
        Achievments.ArriveAchieveNormal(13, CURRENT_SOUL_LV);
    }

    /// <summary>
    /// Accepts lv of 1, 10, 100, 1000, or 99999 for "as many as affordable". Any other value fails
    /// EnableGoldLvUp and returns without change.
    /// </summary>
    public void GoldLevelUp(int lv = 1)
    {
        if (!EnableGoldLvUp(lv))
        {
            return;
        }
        // The gold spent is the cached cost for this step, computed at the last refresh from the
        // level at that time.
        switch (lv)
        {
            case 1:
                StatesResources.SpentGold(StrLevelUp.LEVEL_UP_GOLD_COST_1);
                CURRENT_GOLD_LV += lv;
                Quest.IncreaseLevelUp(lv);
                break;
            case 10:
                StatesResources.SpentGold(StrLevelUp.LEVEL_UP_GOLD_COST_10);
                CURRENT_GOLD_LV += lv;
                Quest.IncreaseLevelUp(lv);
                break;
            case 100:
                StatesResources.SpentGold(StrLevelUp.LEVEL_UP_GOLD_COST_100);
                CURRENT_GOLD_LV += lv;
                Quest.IncreaseLevelUp(lv);
                break;
            case 1000:
                StatesResources.SpentGold(StrLevelUp.LEVEL_UP_GOLD_COST_1000);
                CURRENT_GOLD_LV += lv;
                Quest.IncreaseLevelUp(lv);
                break;
            // The max option adds the cached LEVEL_UP_GOLD_MAX_LV levels, not 99999.
            case 99999:
                StatesResources.SpentGold(StrLevelUp.LEVEL_UP_GOLD_COST_MAX);

                CURRENT_GOLD_LV += StrLevelUp.LEVEL_UP_GOLD_MAX_LV;
                Quest.IncreaseLevelUp(StrLevelUp.LEVEL_UP_GOLD_MAX_LV);
                break;
        }
        // The cost cache must be rebuilt because both the level and the gold balance changed; this
        // call also updates every monster's gold costs.
        UpdateGoldLevelState();
        UpdateCurrentStat();
        Singleton<DummyServerDataForDebug>.Instance.SaveUpdateMonster();
        // Sends the server index, new gold level and remaining gold as strings.
        Singleton<ServerManager>.Instance.Start_Co_API_MONSTER_GOLD_UPGRADE(GetServerIndex().ToString(), CURRENT_GOLD_LV.ToString(), StatesResources.GOLD.ToString());
        Achievments.ArriveAchieveNormal(12, CURRENT_GOLD_LV);
    }

    /// <summary>
    /// Soul version of GoldLevelUp with the same allowed lv values. The spent amount is also added
    /// to SPENT_SOUL.
    /// </summary>
    public void SoulLevelUp(int lv = 1)
    {
        if (!EnableSoulLvUp(lv))
        {
            return;
        }
        // Levels to add default to lv and change only for the max option.
        int maxLv = lv;
        ulong needSoul = 0;
        switch (lv)
        {
            case 1:
                needSoul = StrLevelUp.LEVEL_UP_SOUL_COST_1;
                break;
            case 10:
                needSoul = StrLevelUp.LEVEL_UP_SOUL_COST_10;
                break;
            case 100:
                needSoul = StrLevelUp.LEVEL_UP_SOUL_COST_100;
                break;
            case 1000:
                needSoul = StrLevelUp.LEVEL_UP_SOUL_COST_1000;
                break;
            // Max option: with LEVEL_UP_SOUL_MAX_LV 1233, that many levels are added for the
            // cached cost.
            case 99999:
                needSoul = StrLevelUp.LEVEL_UP_SOUL_COST_MAX;
                maxLv = StrLevelUp.LEVEL_UP_SOUL_MAX_LV;
                break;
        }
        // Soul is deducted before the level changes, so the refreshed cache below sees the reduced
        // balance.
        StatesResources.SpentSoul(needSoul);

        CURRENT_SOUL_LV += maxLv;
        SPENT_SOUL += needSoul;
        UpdateSoulLevelState();
        UpdateCurrentStat();
        Singleton<DummyServerDataForDebug>.Instance.SaveUpdateMonster();
        Singleton<ServerManager>.Instance.Start_Co_API_MONSTER_SOUL_UPGRADE(GetServerIndex().ToString(), CURRENT_SOUL_LV.ToString(), StatesResources.SOUL.ToString());
        Achievments.ArriveAchieveNormal(13, CURRENT_SOUL_LV);
    }

    /// <summary>
    /// Adds one gold level with no affordability check and no gold spent; it still refreshes,
    /// saves, reports and checks achievements like GoldLevelUp.
    /// </summary>
    public void GoldLevelUpForTutorial()
    {
        CURRENT_GOLD_LV += 1;
        Quest.IncreaseLevelUp(1);
        UpdateGoldLevelState();
        UpdateCurrentStat();
        Singleton<DummyServerDataForDebug>.Instance.SaveUpdateMonster();
        Singleton<ServerManager>.Instance.Start_Co_API_MONSTER_GOLD_UPGRADE(GetServerIndex().ToString(), CURRENT_GOLD_LV.ToString(), StatesResources.GOLD.ToString());
        Achievments.ArriveAchieveNormal(12, CURRENT_GOLD_LV);
    }

    /// <summary>
    /// Adds one soul level with no check and no cost; SPENT_SOUL is unchanged.
    /// </summary>
    public void SoulLevelUpForTutorial()
    {
        CURRENT_SOUL_LV += 1;
        UpdateSoulLevelState();
        UpdateCurrentStat();
        Singleton<DummyServerDataForDebug>.Instance.SaveUpdateMonster();
        Singleton<ServerManager>.Instance.Start_Co_API_MONSTER_SOUL_UPGRADE(GetServerIndex().ToString(), CURRENT_SOUL_LV.ToString(), StatesResources.SOUL.ToString());
        Achievments.ArriveAchieveNormal(13, CURRENT_SOUL_LV);
    }

    /// <summary>
    /// Rebuilds the gold cost cache from the current gold level and gold balance. It prices fixed
    /// steps of 1, 10, 100 and 1000 levels, then finds the largest affordable gain greedily.
    /// needAllLvUpGold false skips the all-monster update.
    /// </summary>
    private void UpdateGoldLevelState(bool needAllLvUpGold = true)
    {
        bool loopOut = true;
        
        ulong incressLv = 0;

        int currLv = this.CURRENT_GOLD_LV;
     
        ulong goalLv = (ulong)currLv;
        ulong fixSpentGold = 0;

        // Fixed-step costs are always filled, even when unaffordable; EnableGoldLvUp makes that
        // check.
        StrLevelUp.LEVEL_UP_GOLD_COST_1 = Formula.GetNeedGoldForGoalLv(goalLv, goalLv + 1);
        StrLevelUp.LEVEL_UP_GOLD_COST_10 = Formula.GetNeedGoldForGoalLv(goalLv, goalLv + 10);
        StrLevelUp.LEVEL_UP_GOLD_COST_100 = Formula.GetNeedGoldForGoalLv(goalLv, goalLv + 100);
        StrLevelUp.LEVEL_UP_GOLD_COST_1000 = Formula.GetNeedGoldForGoalLv(goalLv, goalLv + 1000);

        // max lv cost 
        StrLevelUp.LEVEL_UP_GOLD_COST_MAX = 0;
        // The initial -1 is always overwritten after the loop, so the minimum stored value is 0.
        StrLevelUp.LEVEL_UP_GOLD_MAX_LV = -1;
        ulong sumMaxLv = 0;

        // Greedy search with step sizes 1000, 100, 10 and 1 in that order. Each size repeats until
        // the next step would exceed the gold or reach level 100000, then a smaller size continues
        // from there.
        for (int i = 0; i < 4; i++)
        {
            if(i == 0){
                incressLv = 1000;
            }
            else if (i == 1)
            {
                incressLv = 100;
            }
            else if (i == 2)
            {
                incressLv = 10;
            }
            else if (i == 3)
            {
                incressLv = 1;
            }

            loopOut = true;
            while (loopOut)
            {
                fixSpentGold = Formula.GetNeedGoldForGoalLv(goalLv, goalLv + incressLv);

                // Example from level 1 with gold just enough to reach 1234: 1000 takes it to 1001,
                // then 100s reach 1201, 10s reach 1231 and 1s reach 1234. The result is MAX_LV
                // 1233, with COST_MAX as the sum of those step costs.
                if ((StrLevelUp.LEVEL_UP_GOLD_COST_MAX + fixSpentGold) > StatesResources.GOLD || goalLv + incressLv >= 100000)
                {
                    loopOut = false;
                    break;
                }

                // Level and running cost only advance after the check passes, so COST_MAX never
                // exceeds gold at the time of the refresh.
                goalLv += incressLv;
                StrLevelUp.LEVEL_UP_GOLD_COST_MAX += fixSpentGold;
                sumMaxLv += incressLv;
            }
        }
        
        // When not even one level is affordable, MAX_LV ends at 0 and COST_MAX at 0;
        // EnableGoldLvUp then refuses the max option.
        StrLevelUp.LEVEL_UP_GOLD_MAX_LV = (int)sumMaxLv;
        StrLevelUp.NEED_UPDATE_GOLD_STATE = false;

        // SetMonsterGrade and GoldLevelUp use the default true; GoldLevelUpApply passes false.
        if (needAllLvUpGold)
        {
            Monster.UpdateAllMonsterLvUpGold();
        }
    }

    /// <summary>
    /// 영혼 레벨 업 필요 비용 막 산출
    /// </summary>
    private void UpdateSoulLevelState()
    {
        // Same algorithm as UpdateGoldLevelState, driven by the soul level and the soul balance;
        // it has no all-monster update.
        bool loopOut = true;

        ulong incressLv = 0;

        int currLv = this.CURRENT_SOUL_LV;
        ulong goalLv = (ulong)currLv;
        ulong fixSpentSoul = 0;

        StrLevelUp.LEVEL_UP_SOUL_COST_1 = Formula.GetNeedSoulForGoalLv(goalLv, goalLv + 1);
        StrLevelUp.LEVEL_UP_SOUL_COST_10 = Formula.GetNeedSoulForGoalLv(goalLv, goalLv + 10);
        StrLevelUp.LEVEL_UP_SOUL_COST_100 = Formula.GetNeedSoulForGoalLv(goalLv, goalLv + 100);
        StrLevelUp.LEVEL_UP_SOUL_COST_1000 = Formula.GetNeedSoulForGoalLv(goalLv, goalLv + 1000);

        // max lv cost 
        StrLevelUp.LEVEL_UP_SOUL_COST_MAX = 0;
        StrLevelUp.LEVEL_UP_SOUL_MAX_LV = -1;
        ulong sumMaxLv = 0;

        for (int i = 0; i < 4; i++)
        {
            if (i == 0)
            {
                incressLv = 1000;
            }
            else if (i == 1)
            {
                incressLv = 100;
            }
            else if (i == 2)
            {
                incressLv = 10;
            }
            else if (i == 3)
            {
                incressLv = 1;
            }

            loopOut = true;
            while (loopOut)
            {
                fixSpentSoul = Formula.GetNeedSoulForGoalLv(goalLv, goalLv + incressLv);

                // The same 100000 ceiling applies, so the reachable soul level stops at 99999.
                if ((StrLevelUp.LEVEL_UP_SOUL_COST_MAX + fixSpentSoul) > StatesResources.SOUL || goalLv + incressLv >= 100000)
                {
                    loopOut = false;
                    break;
                }

                goalLv += incressLv;
                StrLevelUp.LEVEL_UP_SOUL_COST_MAX += fixSpentSoul;
                sumMaxLv += incressLv;
            }
        }
        // A value of 0 here means not even one soul level is affordable.
        StrLevelUp.LEVEL_UP_SOUL_MAX_LV = (int)sumMaxLv;
        StrLevelUp.NEED_UPDATE_SOUL_STATE = false;
    }

    /// <summary>
    /// Returns the cached gold cost for a supported lv; any other value returns 0.
    /// </summary>
    public ulong GetNeedGoldForGoldLvUp(int lv = 1)
    {
        ulong needGold = 0;
        switch (lv)
        {
            case 1:
                needGold = StrLevelUp.LEVEL_UP_GOLD_COST_1;
                break;
            case 10:
                needGold = StrLevelUp.LEVEL_UP_GOLD_COST_10;
                break;
            case 100:
                needGold = StrLevelUp.LEVEL_UP_GOLD_COST_100;
                break;
            case 1000:
                needGold = StrLevelUp.LEVEL_UP_GOLD_COST_1000;
                break;
            case 99999:
                needGold = StrLevelUp.LEVEL_UP_GOLD_COST_MAX;
                break;
        }
        return needGold;
    }

    public ulong GetNeedSoulForSoulLvUp(int lv = 1)
    {
        ulong needSoul = 0;
        switch (lv)
        {
            case 1:
                needSoul = StrLevelUp.LEVEL_UP_SOUL_COST_1;
                break;
            case 10:
                needSoul = StrLevelUp.LEVEL_UP_SOUL_COST_10;
                break;
            case 100:
                needSoul = StrLevelUp.LEVEL_UP_SOUL_COST_100;
                break;
            case 1000:
                needSoul = StrLevelUp.LEVEL_UP_SOUL_COST_1000;
                break;
            case 99999:
                needSoul = StrLevelUp.LEVEL_UP_SOUL_COST_MAX;
                break;
        }
        return needSoul;
    }

    /// <summary>
    /// A level-up is allowed only if the resulting level stays below 100000 and there is enough
    /// gold for the cached cost. Unsupported lv values return false.
    /// </summary>
    public bool EnableGoldLvUp(int lv = 1)
    {
        bool enable = false;
        switch (lv)
        {
            case 1:
                // Example: at gold level 99995, +1 passes, but +10 gives 100005 and is refused.
                if (100000 > this.CURRENT_GOLD_LV + lv)
                {
                    enable = StatesResources.EnoughGold(StrLevelUp.LEVEL_UP_GOLD_COST_1);
                }
                break;
            case 10:
                if (100000 > this.CURRENT_GOLD_LV + lv)
                {
                    enable = StatesResources.EnoughGold(StrLevelUp.LEVEL_UP_GOLD_COST_10);
                }
                break;
            case 100:
                if (100000 > this.CURRENT_GOLD_LV + lv)
                {
                    enable = StatesResources.EnoughGold(StrLevelUp.LEVEL_UP_GOLD_COST_100);
                }
                break;
            case 1000:
                if (100000 > this.CURRENT_GOLD_LV + lv)
                {
                    enable = StatesResources.EnoughGold(StrLevelUp.LEVEL_UP_GOLD_COST_1000);
                }
                break;
            case 99999:
                // The max option also needs a positive cached level count, so it is refused when
                // nothing is affordable.
                if (StrLevelUp.LEVEL_UP_GOLD_MAX_LV > 0 && 100000 > this.CURRENT_GOLD_LV + StrLevelUp.LEVEL_UP_GOLD_MAX_LV)
                {
                    enable = StatesResources.EnoughGold(StrLevelUp.LEVEL_UP_GOLD_COST_MAX);
                }
                break;
        }
        return enable;
    }

    /// <summary>
    /// Soul counterpart of EnableGoldLvUp with the same 100000 ceiling and the same rules per lv
    /// value.
    /// </summary>
    public bool EnableSoulLvUp(int lv = 1)
    {
        bool enable = false;
        switch (lv)
        {
            case 1:
                if (100000 > this.CURRENT_SOUL_LV + lv)
                {
                    enable = StatesResources.EnoughSoul(StrLevelUp.LEVEL_UP_SOUL_COST_1);
                }
                break;
            case 10:
                if (100000 > this.CURRENT_SOUL_LV + lv)
                {
                    enable = StatesResources.EnoughSoul(StrLevelUp.LEVEL_UP_SOUL_COST_10);
                }
                break;
            case 100:
                if (100000 > this.CURRENT_SOUL_LV + lv)
                {
                    enable = StatesResources.EnoughSoul(StrLevelUp.LEVEL_UP_SOUL_COST_100);
                }
                break;
            case 1000:
                if (100000 > this.CURRENT_SOUL_LV + lv)
                {
                    enable = StatesResources.EnoughSoul(StrLevelUp.LEVEL_UP_SOUL_COST_1000);
                }
                break;
            case 99999:
                if (StrLevelUp.LEVEL_UP_SOUL_MAX_LV > 0 && 100000 > this.CURRENT_SOUL_LV + StrLevelUp.LEVEL_UP_SOUL_MAX_LV)
                {
                    enable = StatesResources.EnoughSoul(StrLevelUp.LEVEL_UP_SOUL_COST_MAX);
                }
                break;
        }
        return enable;
    }
    #endregion
}
