/// <summary>
/// Holds one monster's table stats and builds monster objects from them. Three static factories
/// fill a new instance from table rows for user monsters, minions and bosses. Each factory sets
/// only its own subset of fields, passes attack range through CommonUtil.ConvertMonsterRange,
/// derives BASE_TYPE from the index, and marks the monster ranged when the converted range is above
/// zero. Instance methods then turn that template into a MonsterUser, either a new summon or one
/// loaded from saved values, or into a MonsterBattle carrying the template's index. The template
/// also keeps collection-book state, which SetCollectState raises and reports to the server.
/// </summary>
public class MonsterBase
{
    // 공통
    public int      BASE_INDEX;
    public int      BASE_CATEGORY;
    /// <summary>
    /// Highest grade recorded in the collection book; it starts at 1 and is only raised by
    /// SetCollectState.
    /// </summary>
    public int      GRADE_FOR_BOOK = 1;
    /// <summary>
    /// Filled only by CreateDicForBoss; the other factories leave it at 0.
    /// </summary>
    public int      BASE_STAND_TYPE;
    /// <summary>
    /// Filled only by CreateDicForUser, as is BASE_NATION; minion and boss templates keep 0.
    /// </summary>
    public int      BASE_GET_TYPE;
    public int      BASE_CLASS_TYPE;
    public int      BASE_NATION;
    public int      BASE_ATK_TYPE;
    public float    BASE_ATK_RANGE;
    public float    BASE_ATK_SPEED;
    public int      BASE_STAT_ATK;
    public int      BASE_STAT_HP;
    public int      BASE_STAT_MAGIC;
    public int      BASE_CRITICAL_RATE;
    public int      BASE_CRITICAL_DAMAGE;
    /// <summary>
    /// Both mana charge values are filled only by CreateDicForUser.
    /// </summary>
    public float    BASE_MANA_CHARGE_HIT;
    public float    BASE_MANA_CHARGE_DAMAGED;

    // BOSS
    public float    BASE_SKILL_COOL;
    public int      BASE_ASKILL_TYPE;
    public int      BASE_ASKILL_CONDITION;
    public float    BASE_ASKILL_RANGE;
    public float    BASE_ASKILL_AREA;
    public float    BASE_ASKILL_CAST_TIME;
    public int      BASE_ASKILL_DAMAGE_PERCENT;
    public int      BASE_ASKILL_CONDITION_PERCENT;
    public float    BASE_ASKILL_CONDITION_TIME;

    // User
    public int      BASE_PSKILL1_TYPE;
    public int      BASE_PSKILL1_PERCENT;

    public int      BASE_PSKILL2_PERCENT;
    public int      BASE_PSKILL2_TYPE;
    public int      BASE_PSKILL2_CONDITION;
    public int      BASE_PSKILL2_LIMITPERCENT;
    public int      BASE_PSKILL2_COUNT;
    public int      BASE_PSKILL2_TIME;
           
    /// <summary>
    /// Never passed in: every factory looks it up from BASE_INDEX through
    /// CommonUtil.GetMonsterType.
    /// </summary>
    public int      BASE_TYPE;

    /// <summary>
    /// Becomes true in SetCollectState and is set back to false only when CreateDicForUser builds a
    /// new template.
    /// </summary>
    public bool     COLLECT_FOR_BOOK;
           
    /// <summary>
    /// True only when the converted BASE_ATK_RANGE is above zero; a converted range of 0 or less
    /// leaves the default false.
    /// </summary>
    public bool     IS_ATTACK_TYPE_RANGED;

    //UserMonster용 딕셔너리 생성
    public static MonsterBase CreateDicForUser(int index,
                                                int category,
                                                int get_type,
                                                int class_type,
                                                int nation,
                                                int atk_type,
                                                float atk_range,
                                                float atk_speed,
                                                int stat_atk,
                                                int stat_hp,
                                                int stat_magic,
                                                int critical_rate,
                                                int critical_damage,
                                                float mana_charge_hit,
                                                float mana_chrage_damaged,
                                                int askill_type,
                                                int askill_condition,
                                                float askill_range,
                                                float askill_area,
                                                float askill_cast_time,
                                                int askill_damage_percent,
                                                int askill_condition_percent,
                                                float askill_condition_time,
                                                int pskill1_type,
                                                int pskill1_percent ,
                                                int pskill2_type,
                                                int pskill2_condition,
                                                int pskill2_limitpercent,
                                                int pskill2_percent,
                                                int pskill2_count,
                                                int pskill2_time)
    {
        // Builds the template for a player-owned monster, copying each parameter into its matching
        // field, while BASE_STAND_TYPE and BASE_SKILL_COOL stay 0.
        MonsterBase oMonster = new MonsterBase();
       
        oMonster.BASE_INDEX = index;
        oMonster.BASE_CATEGORY = category;
        oMonster.BASE_GET_TYPE = get_type;
        oMonster.BASE_CLASS_TYPE = class_type;
        oMonster.BASE_NATION = nation;
        oMonster.BASE_ATK_TYPE = atk_type;
        // Range is stored in converted form, so the ranged test below and every reader of
        // BASE_ATK_RANGE see the converted value, not the raw table number.
        oMonster.BASE_ATK_RANGE = CommonUtil.ConvertMonsterRange(atk_range);
        oMonster.BASE_ATK_SPEED = atk_speed;
        oMonster.BASE_STAT_ATK = stat_atk;
        oMonster.BASE_STAT_HP = stat_hp;
        oMonster.BASE_STAT_MAGIC = stat_magic;
        oMonster.BASE_CRITICAL_RATE = critical_rate;
        oMonster.BASE_CRITICAL_DAMAGE = critical_damage;
        oMonster.BASE_MANA_CHARGE_HIT = mana_charge_hit;
        oMonster.BASE_MANA_CHARGE_DAMAGED = mana_chrage_damaged;
        oMonster.BASE_ASKILL_TYPE = askill_type;
        oMonster.BASE_ASKILL_CONDITION = askill_condition;
        oMonster.BASE_ASKILL_RANGE = askill_range;
        oMonster.BASE_ASKILL_AREA = askill_area;
        oMonster.BASE_ASKILL_CAST_TIME = askill_cast_time;
        oMonster.BASE_ASKILL_DAMAGE_PERCENT = askill_damage_percent;
        oMonster.BASE_ASKILL_CONDITION_PERCENT = askill_condition_percent;
        oMonster.BASE_ASKILL_CONDITION_TIME = askill_condition_time;
        oMonster.BASE_PSKILL1_TYPE = pskill1_type;
        oMonster.BASE_PSKILL1_PERCENT = pskill1_percent;
        // pskill2_percent is fourth among the pskill2 parameters but assigned first here; callers
        // must pass arguments in the signature's order, not the field order.
        oMonster.BASE_PSKILL2_PERCENT = pskill2_percent;
        oMonster.BASE_PSKILL2_TYPE = pskill2_type;
        oMonster.BASE_PSKILL2_CONDITION = pskill2_condition;
        oMonster.BASE_PSKILL2_LIMITPERCENT = pskill2_limitpercent;
        oMonster.BASE_PSKILL2_COUNT = pskill2_count;
        oMonster.BASE_PSKILL2_TIME = pskill2_time;

        // Runs after BASE_INDEX is assigned, because the type is looked up from it.
        oMonster.BASE_TYPE = CommonUtil.GetMonsterType( oMonster.BASE_INDEX);
        // Book state is set explicitly so a new template starts uncollected at grade 1.
        oMonster.GRADE_FOR_BOOK = 1;
        oMonster.COLLECT_FOR_BOOK = false;

        if (oMonster.BASE_ATK_RANGE > 0)
            oMonster.IS_ATTACK_TYPE_RANGED = true;

        return oMonster;
    }

    //Minion용 딕셔너리 생성
    public static MonsterBase CreateDicForMinion(int index,
                                                int category,
                                                int class_type,
                                                int atk_type,
                                                float atk_range,
                                                float atk_speed,
                                                int stat_atk,
                                                int stat_hp,
                                                int stat_magic,
                                                int critical_rate,
                                                int critical_damage)
    {
        // Minion templates carry only combat basics; nation, get type, mana, skills and book
        // fields keep their defaults (0, false, GRADE_FOR_BOOK 1).
        MonsterBase oMonster = new MonsterBase();

        oMonster.BASE_INDEX = index;
        oMonster.BASE_CATEGORY = category;
        oMonster.BASE_CLASS_TYPE = class_type;
        oMonster.BASE_ATK_TYPE = atk_type;
        oMonster.BASE_ATK_RANGE = CommonUtil.ConvertMonsterRange(atk_range);
        oMonster.BASE_ATK_SPEED = atk_speed;
        oMonster.BASE_STAT_ATK = stat_atk;
        oMonster.BASE_STAT_HP = stat_hp;
        oMonster.BASE_STAT_MAGIC = stat_magic;
        oMonster.BASE_CRITICAL_RATE = critical_rate;
        oMonster.BASE_CRITICAL_DAMAGE = critical_damage;
        oMonster.BASE_TYPE = CommonUtil.GetMonsterType(oMonster.BASE_INDEX);

        // For example, a converted range of 0 leaves the flag false, while any positive converted
        // range marks the minion ranged.
        if (oMonster.BASE_ATK_RANGE > 0)
            oMonster.IS_ATTACK_TYPE_RANGED = true;

        return oMonster;
    }

    //Boss용 딕셔너리 생성
    public static MonsterBase CreateDicForBoss(int index, 
                                                int category, 
                                                int stand_type, 
                                                int atk_type, 
                                                float atk_range, 
                                                float atk_speed, 
                                                int stat_atk, 
                                                int stat_hp, 
                                                int stat_magic, 
                                                int critical_rate, 
                                                int critical_damage, 
                                                float skill_cool, 
                                                int askill_type, 
                                                int askill_condition, 
                                                float askill_range, 
                                                float askill_area, 
                                                float askill_cast_time, 
                                                int askill_damage_percent,
                                                int askill_condition_percent,
                                                float askill_condition_time)
    {
        // Boss templates get the skill cooldown and active skill, but no passive skills, mana
        // charge, nation or get type.
        MonsterBase oMonster = new MonsterBase();

        oMonster.BASE_INDEX = index;
        oMonster.BASE_CATEGORY = category;
        oMonster.BASE_STAND_TYPE = stand_type;
        oMonster.BASE_ATK_TYPE = atk_type;
        oMonster.BASE_ATK_RANGE = CommonUtil.ConvertMonsterRange(atk_range);
        oMonster.BASE_ATK_SPEED = atk_speed;
        oMonster.BASE_STAT_ATK = stat_atk;
        oMonster.BASE_STAT_HP = stat_hp;
        oMonster.BASE_STAT_MAGIC = stat_magic;
        oMonster.BASE_CRITICAL_RATE = critical_rate;
        oMonster.BASE_CRITICAL_DAMAGE = critical_damage;
        oMonster.BASE_SKILL_COOL = skill_cool;
        oMonster.BASE_ASKILL_TYPE = askill_type;
        oMonster.BASE_ASKILL_CONDITION = askill_condition;
        oMonster.BASE_ASKILL_RANGE = askill_range;
        oMonster.BASE_ASKILL_AREA = askill_area;
        oMonster.BASE_ASKILL_CAST_TIME = askill_cast_time;
        oMonster.BASE_ASKILL_DAMAGE_PERCENT = askill_damage_percent;
        oMonster.BASE_ASKILL_CONDITION_PERCENT = askill_condition_percent;
        oMonster.BASE_ASKILL_CONDITION_TIME = askill_condition_time;
        oMonster.BASE_TYPE = CommonUtil.GetMonsterType(oMonster.BASE_INDEX);

        if (oMonster.BASE_ATK_RANGE > 0)
            oMonster.IS_ATTACK_TYPE_RANGED = true;

        // There is no class_type parameter for bosses, so the class type is fixed to 3 after all
        // other fields are set.
        oMonster.BASE_CLASS_TYPE = 3;

        return oMonster;
    }

    public MonsterBase Clone()
    {
        // Copies every table field into a new instance. GRADE_FOR_BOOK and COLLECT_FOR_BOOK are
        // not copied, so the clone starts at grade 1 and uncollected whatever the source holds.
        return new MonsterBase()
        {
            BASE_INDEX = this.BASE_INDEX,
            BASE_CATEGORY = this.BASE_CATEGORY,
            BASE_STAND_TYPE = this.BASE_STAND_TYPE,
            BASE_SKILL_COOL = this.BASE_SKILL_COOL,
            BASE_GET_TYPE = this.BASE_GET_TYPE,
            BASE_CLASS_TYPE = this.BASE_CLASS_TYPE,
            BASE_NATION = this.BASE_NATION,
            BASE_ATK_TYPE = this.BASE_ATK_TYPE,
            BASE_ATK_RANGE = this.BASE_ATK_RANGE,
            BASE_ATK_SPEED = this.BASE_ATK_SPEED,
            BASE_STAT_ATK = this.BASE_STAT_ATK,
            BASE_STAT_HP = this.BASE_STAT_HP,
            BASE_STAT_MAGIC = this.BASE_STAT_MAGIC,
            BASE_CRITICAL_RATE = this.BASE_CRITICAL_RATE,
            BASE_CRITICAL_DAMAGE = this.BASE_CRITICAL_DAMAGE,
            BASE_MANA_CHARGE_HIT = this.BASE_MANA_CHARGE_HIT,
            BASE_MANA_CHARGE_DAMAGED = this.BASE_MANA_CHARGE_DAMAGED,
            BASE_ASKILL_TYPE = this.BASE_ASKILL_TYPE,
            BASE_ASKILL_CONDITION = this.BASE_ASKILL_CONDITION,
            BASE_ASKILL_RANGE = this.BASE_ASKILL_RANGE,
            BASE_ASKILL_AREA = this.BASE_ASKILL_AREA,
            BASE_ASKILL_CAST_TIME = this.BASE_ASKILL_CAST_TIME,
            BASE_ASKILL_DAMAGE_PERCENT = this.BASE_ASKILL_DAMAGE_PERCENT,
            BASE_ASKILL_CONDITION_PERCENT = this.BASE_ASKILL_CONDITION_PERCENT,
            BASE_ASKILL_CONDITION_TIME = this.BASE_ASKILL_CONDITION_TIME,
            BASE_PSKILL1_TYPE = this.BASE_PSKILL1_TYPE,
            BASE_PSKILL1_PERCENT = this.BASE_PSKILL1_PERCENT,
            BASE_PSKILL2_PERCENT = this.BASE_PSKILL2_PERCENT,
            BASE_PSKILL2_TYPE = this.BASE_PSKILL2_TYPE,
            BASE_PSKILL2_CONDITION = this.BASE_PSKILL2_CONDITION,
            BASE_PSKILL2_LIMITPERCENT = this.BASE_PSKILL2_LIMITPERCENT,
            BASE_PSKILL2_COUNT = this.BASE_PSKILL2_COUNT,
            BASE_PSKILL2_TIME = this.BASE_PSKILL2_TIME,

            BASE_TYPE = this.BASE_TYPE,
            IS_ATTACK_TYPE_RANGED = this.IS_ATTACK_TYPE_RANGED,
    };
    }


    //유저의 몬스터를 활성화 한다. (최초) 이후 몬스터를 관리하는 쪽에서 배틀전용 상태로 바꾼다.
    public MonsterUser CreateToSummon(int listIndex, int grade, int serverIndex = 0)
    {
        MonsterUser oMonster = new MonsterUser();
        // serverIndex defaults to 0 when the caller passes none.
        oMonster.SetServerIndex(serverIndex);
        oMonster.SetMonsterListIndex(listIndex);
        oMonster.SetMonsterDicIndex(this.BASE_INDEX);
        oMonster.SetMonsterGrade(grade);
        // A new summon starts with -1 in all three belong indices, whereas CreateToLoad restores
        // them from saved values.
        oMonster.SetBelongMineIndex(-1);
        oMonster.SetBelongTrinningIndex(-1);
        oMonster.SetBelongDungeonIndex(-1);
        //전투 몬스터의 스텟업글은 초기값으로 설정된다.
        oMonster.CURRENT_GOLD_LV = 1;
        // Soul level starts at 0 and gold level at 1, and both are set before the stat update that
        // follows, so that update runs only after every input on the object is in place.
        oMonster.CURRENT_SOUL_LV = 0;
        //전투용 스텟 계산.
        oMonster.UpdateCurrentStat();

        return oMonster;
    }

 
    //유저가 전투에 참가하는 몬스터를 전투용.몬스터로 바꿔준다.
    public MonsterBattle CreateToBattle(int waveNum, int battleIndex, int listIndex, int goldLv, int soulLv, int grade, bool isPlayer)
    {
        // Only BASE_INDEX comes from this template; wave, battle and list indices, levels, grade
        // and side all come from the caller.
        MonsterBattle oMonster = new MonsterBattle();

        // Arguments are passed by position with BASE_INDEX second, between waveNum and
        // battleIndex, so Init's parameter order must match.
        oMonster.Init(waveNum, 
                        this.BASE_INDEX,
                        battleIndex, 
                        listIndex,
                        goldLv,
                        soulLv, 
                        grade, 
                        isPlayer);

        return oMonster;
    }


    //유저의 몬스터를 활성화 한다. 추가장비 해금형
    public MonsterUser CreateToLoad(int listIndex, 
                                    int serverIndex,
                                    int grade,
                                    int goldLv,
                                    int soulLv, 
                                    int equip1, 
                                    int equip2, 
                                    int equip3, 
                                    int equip4, 
                                    int equip5, 
                                    int belongMine, 
                                    int belongTrinning,
                                    int belongDungeon)
    {
        // Restores a saved monster. Unlike CreateToSummon, it takes levels, equipment for slots 0
        // to 4 and the three belong indices from the caller.
        MonsterUser oMonster = new MonsterUser();
        oMonster.SetMonsterDicIndex(this.BASE_INDEX);
        oMonster.SetMonsterListIndex(listIndex);
        oMonster.SetServerIndex(serverIndex);
        oMonster.CURRENT_GOLD_LV = goldLv;
        oMonster.CURRENT_SOUL_LV = soulLv;
        oMonster.SetMonsterGrade(grade);
        oMonster.LoadEquipmentIndex(0, equip1);
        oMonster.LoadEquipmentIndex(1, equip2);
        oMonster.LoadEquipmentIndex(2, equip3);
        oMonster.LoadEquipmentIndex(3, equip4);
        oMonster.LoadEquipmentIndex(4, equip5);
        // Spent soul is not passed in but recomputed from soulLv through Formula.GetSpentSoul, so
        // it always agrees with the loaded soul level.
        oMonster.SetSpentSoul(Formula.GetSpentSoul(soulLv));
        oMonster.SetBelongMineIndex(belongMine);
        oMonster.SetBelongTrinningIndex(belongTrinning);
        oMonster.SetBelongDungeonIndex(belongDungeon);

        // The stat update runs last, after grade, levels, equipment and belong indices are all
        // set.
        oMonster.UpdateCurrentStat();

        return oMonster;
    }

    public void SetCollectState(int grade, bool needSave = false)
    {
        // Sending starts out as requested and is then narrowed or widened by the two checks below.
        bool bNeedSend = needSave;

        // With needSave set, a monster already in the book is not reported just for being
        // collected again; only a grade increase below can turn sending back on.
        if (needSave && this.COLLECT_FOR_BOOK)  // 이미 획득한 몬스터면 API 호출 안 함
            bNeedSend = false;
        
        this.COLLECT_FOR_BOOK = true;
        
        // Grade only rises: a lower or equal grade leaves GRADE_FOR_BOOK unchanged and does not
        // trigger a send.
        if (this.GRADE_FOR_BOOK < grade)
        {
            this.GRADE_FOR_BOOK = grade;
            bNeedSend = true;
        }

        // needSave is checked again because the grade branch can set bNeedSend even when saving
        // was not requested. Example: book grade 3, called with grade 5 and needSave true, so the
        // grade becomes 5, the book API call starts and the 5-star message goes out, but not the
        // 6-star one.
        if (bNeedSend && needSave)
        {
            Singleton<ServerManager>.Instance.Start_Co_API_MONSTER_BOOK();

            //몬스터 도감 게시물 보내기
            if (GRADE_FOR_BOOK > 4)
                Manager_Menu.Instance.SendMassageStar5();

            // This check is independent of the one above, so reaching grade 6 or more sends both
            // the 5-star and the 6-star messages in the same call.
            if (GRADE_FOR_BOOK > 5)
                Manager_Menu.Instance.SendMassageStar6();
        }
    }
}
