/*
 * Defines the relic record built from table data and the per-user copies made from it. Create
 * fills the stats, records up to two nonzero stats as display slots, and parses the dash-separated
 * combine materials. CreateForUser clones a table entry under a server index, and UpdateDIcIndex
 * overwrites an owned relic with a table entry's values. SetCollectState marks a relic as
 * collected and can ask the server manager to save that.
 */
using UnityEngine;
using System.Collections.Generic;

public class RelicBase
{
    public int SERVER_INDEX;            //   유저가 보유한 목록에서 참초 할때만 사용.

    public int SEQ;
    public string KEY;
    public int TIER;
    public int GET;

    public int RELICS_ATK;
    public int RELICS_HP;
    public int RELICS_MAGIC;
    public int RELICS_GOLD;
    public int RELICS_SOUL;

    public int RELICS_CRITICAL_RATE;
    public int RELICS_CRITICAL_DAMAGE;

    public int RELICS_REDUCE_DAMAGE;
    public int RELICS_MANACHARGE;

    /// <summary>
    /// Holds the first and second nonzero stat kinds found by Create, as Relic.RELICS_STAT_UP
    /// values; Create treats 0 here as an empty slot.
    /// </summary>
    public int RELICS_STAT_UP_1;
    public int RELICS_STAT_UP_2;

    public bool COLLECT_FOR_BOOK;       //  도감에서 유닛을 얻은 상태(true도 획득 / false는 획득하지 않음.)

    // 유물을 조합할때 사용하는 인자.
    public int RELICS_COMBINE_COUNT;    //  유물을 조합하는 갯수 (2개, 3개) 3개만 사용할 예정이지만, 최대 4가지 조합이 가능.
    public List<int> RELICS_COMBINE_MATERIAL = new List<int>();        //  조합하는 유물의 시퀸스 번호(리스트가 갯수만큼 생성.)


    // ################################################################################################
    // 유닛 생성할때 사용할 함수.
    // 자료구조와 (엑셀에서 불러온 데이터 저장)   <=== CSV에서 로딩된 데이터 저장.
    public static RelicBase Create(int seq, string key, int tier, int get, int relics_atk, int relics_hp, int relics_magic, int relics_gold, int relics_soul,
                                    int relics_critical_rate, int relics_critical_damage, 
                                    int relics_reduce_damage, int relics_manacharge, int relics_combine_count, string relics_combine_material)
    {
        RelicBase relicBase = new RelicBase();

        relicBase.SEQ = seq;
        relicBase.KEY = key;
        relicBase.TIER = tier;
        relicBase.GET = get;

        relicBase.RELICS_ATK = relics_atk;
        relicBase.RELICS_HP = relics_hp;
        relicBase.RELICS_MAGIC = relics_magic;
        relicBase.RELICS_GOLD = relics_gold;
        relicBase.RELICS_SOUL = relics_soul;

        relicBase.RELICS_CRITICAL_RATE = relics_critical_rate;
        relicBase.RELICS_CRITICAL_DAMAGE = relics_critical_damage;

        relicBase.RELICS_REDUCE_DAMAGE = relics_reduce_damage;
        relicBase.RELICS_MANACHARGE = relics_manacharge;

        // Stats are checked in a fixed order: attack, HP, magic, gold, soul, critical rate,
        // critical damage, damage reduction, mana charge. The first two nonzero ones fill slot 1,
        // then slot 2, and any further nonzero stats are not recorded. For example, HP 5, gold 3
        // and soul 2 give slot 1 = HP and slot 2 = GOLD.
        if (relicBase.RELICS_ATK != 0)
        {
            if (relicBase.RELICS_STAT_UP_1 == 0) relicBase.RELICS_STAT_UP_1 = (int)Relic.RELICS_STAT_UP.ATK;
            else if (relicBase.RELICS_STAT_UP_2 == 0) relicBase.RELICS_STAT_UP_2 = (int)Relic.RELICS_STAT_UP.ATK;
        }

        if (relicBase.RELICS_HP != 0)
        {
            if (relicBase.RELICS_STAT_UP_1 == 0) relicBase.RELICS_STAT_UP_1 = (int)Relic.RELICS_STAT_UP.HP;
            else if (relicBase.RELICS_STAT_UP_2 == 0) relicBase.RELICS_STAT_UP_2 = (int)Relic.RELICS_STAT_UP.HP;
        }

        if (relicBase.RELICS_MAGIC != 0)
        {
            if (relicBase.RELICS_STAT_UP_1 == 0) relicBase.RELICS_STAT_UP_1 = (int)Relic.RELICS_STAT_UP.MAGIC;
            else if (relicBase.RELICS_STAT_UP_2 == 0) relicBase.RELICS_STAT_UP_2 = (int)Relic.RELICS_STAT_UP.MAGIC;
        }

        if (relicBase.RELICS_GOLD != 0)
        {
            if (relicBase.RELICS_STAT_UP_1 == 0) relicBase.RELICS_STAT_UP_1 = (int)Relic.RELICS_STAT_UP.GOLD;
            else if (relicBase.RELICS_STAT_UP_2 == 0) relicBase.RELICS_STAT_UP_2 = (int)Relic.RELICS_STAT_UP.GOLD;
        }

        if (relicBase.RELICS_SOUL != 0)
        {
            if (relicBase.RELICS_STAT_UP_1 == 0) relicBase.RELICS_STAT_UP_1 = (int)Relic.RELICS_STAT_UP.SOUL;
            else if (relicBase.RELICS_STAT_UP_2 == 0) relicBase.RELICS_STAT_UP_2 = (int)Relic.RELICS_STAT_UP.SOUL;
        }


        if (relicBase.RELICS_CRITICAL_RATE != 0)
        {
            if (relicBase.RELICS_STAT_UP_1 == 0) relicBase.RELICS_STAT_UP_1 = (int)Relic.RELICS_STAT_UP.CRITICAL_RATE;
            else if (relicBase.RELICS_STAT_UP_2 == 0) relicBase.RELICS_STAT_UP_2 = (int)Relic.RELICS_STAT_UP.CRITICAL_RATE;
        }

        if (relicBase.RELICS_CRITICAL_DAMAGE != 0)
        {
            if (relicBase.RELICS_STAT_UP_1 == 0) relicBase.RELICS_STAT_UP_1 = (int)Relic.RELICS_STAT_UP.CRITICAL_DAMAGE;
            else if (relicBase.RELICS_STAT_UP_2 == 0) relicBase.RELICS_STAT_UP_2 = (int)Relic.RELICS_STAT_UP.CRITICAL_DAMAGE;
        }

        if (relicBase.RELICS_REDUCE_DAMAGE != 0)
        {
            if (relicBase.RELICS_STAT_UP_1 == 0) relicBase.RELICS_STAT_UP_1 = (int)Relic.RELICS_STAT_UP.REDUCE_DAMAGE;
            else if (relicBase.RELICS_STAT_UP_2 == 0) relicBase.RELICS_STAT_UP_2 = (int)Relic.RELICS_STAT_UP.REDUCE_DAMAGE;
        }

        if (relicBase.RELICS_MANACHARGE != 0)
        {
            if (relicBase.RELICS_STAT_UP_1 == 0) relicBase.RELICS_STAT_UP_1 = (int)Relic.RELICS_STAT_UP.MANACHARGE;
            else if (relicBase.RELICS_STAT_UP_2 == 0) relicBase.RELICS_STAT_UP_2 = (int)Relic.RELICS_STAT_UP.MANACHARGE;
        }

        // A newly built table entry always starts uncollected.
        relicBase.COLLECT_FOR_BOOK = false;

        relicBase.RELICS_COMBINE_COUNT = relics_combine_count;
        relicBase.RELICS_COMBINE_MATERIAL.Clear();
        // Materials arrive as sequence numbers joined by '-', such as "12-15-20". They are kept
        // only if the count is positive and equals the number of pieces. The string must not be
        // null, since Split is called on it unconditionally.
        string[] split_data = relics_combine_material.Split('-');
        if (relicBase.RELICS_COMBINE_COUNT > 0 && relicBase.RELICS_COMBINE_COUNT == split_data.Length)
        {
            int outPut;
            for (int i = 0; i < split_data.Length; ++i)
            {
                // Any piece that is not an integer empties the whole list and sets the count to 0,
                // so a relic is either fully combinable or not at all; "12-x-20" with count 3 ends
                // with count 0.
                if (int.TryParse(split_data[i], out outPut))
                    relicBase.RELICS_COMBINE_MATERIAL.Add(outPut);
                else
                {
                    relicBase.RELICS_COMBINE_MATERIAL.Clear();
                    relicBase.RELICS_COMBINE_COUNT = 0;
                    break;
                }
            }
        }
        else
        {
            // A mismatch also disables combining: count 3 with "12-15" gives two pieces, so the
            // count becomes 0 and the list stays empty.
            relicBase.RELICS_COMBINE_COUNT = 0;
        }

        return relicBase;
    }

    // ################################################################################################

    // 유저가 획득한 유물을 저장하기 위해 만든 함수.
    public RelicBase CreateForUser(int serverIndex)
    {
        // Copies every field of this table entry into a new object and adds the server index. The
        // material list is copied element by element, so the copy's list is separate from the
        // table entry's.
        RelicBase relicBase = new RelicBase();

        relicBase.SERVER_INDEX = serverIndex;
        relicBase.SEQ   = SEQ;
        relicBase.KEY   = KEY;
        relicBase.TIER  = TIER;
        relicBase.GET = GET;

        relicBase.RELICS_ATK    = RELICS_ATK;
        relicBase.RELICS_HP     = RELICS_HP;
        relicBase.RELICS_MAGIC  = RELICS_MAGIC;
        relicBase.RELICS_GOLD   = RELICS_GOLD;
        relicBase.RELICS_SOUL   = RELICS_SOUL;

        relicBase.RELICS_CRITICAL_RATE = RELICS_CRITICAL_RATE;
        relicBase.RELICS_CRITICAL_DAMAGE = RELICS_CRITICAL_DAMAGE;

        relicBase.RELICS_REDUCE_DAMAGE  = RELICS_REDUCE_DAMAGE;
        relicBase.RELICS_MANACHARGE     = RELICS_MANACHARGE;

        relicBase.RELICS_STAT_UP_1 = RELICS_STAT_UP_1;
        relicBase.RELICS_STAT_UP_2 = RELICS_STAT_UP_2;

        relicBase.COLLECT_FOR_BOOK = COLLECT_FOR_BOOK;

        relicBase.RELICS_COMBINE_COUNT = RELICS_COMBINE_COUNT;
        relicBase.RELICS_COMBINE_MATERIAL.Clear();
        for (int i = 0; i < RELICS_COMBINE_MATERIAL.Count; ++i)
            relicBase.RELICS_COMBINE_MATERIAL.Add(RELICS_COMBINE_MATERIAL[i]);

        return relicBase;
    }



    // ################################################################################################
    // 유닛의 TIER에 에러가 있을때, 테이블의 TIER로 정보를 갱신해주는 함수.
    public int GetSeq() { return SEQ; }

    /// <summary>
    /// Overwrites every field except SERVER_INDEX with the given table entry's values, including
    /// COLLECT_FOR_BOOK. The owned relic keeps its server index while its stats and tier follow the
    /// table. The material list is cleared and refilled rather than shared.
    /// </summary>
    public void UpdateDIcIndex(RelicBase dicRelic)
    {
        SEQ     = dicRelic.GetSeq();
        KEY     = dicRelic.KEY;
        TIER    = dicRelic.TIER;
        GET     = dicRelic.GET;

        RELICS_ATK     = dicRelic.RELICS_ATK;
        RELICS_HP      = dicRelic.RELICS_HP;
        RELICS_MAGIC   = dicRelic.RELICS_MAGIC;
        RELICS_GOLD    = dicRelic.RELICS_GOLD;
        RELICS_SOUL    = dicRelic.RELICS_SOUL;

        RELICS_CRITICAL_RATE    = dicRelic.RELICS_CRITICAL_RATE;
        RELICS_CRITICAL_DAMAGE  = dicRelic.RELICS_CRITICAL_DAMAGE;

        RELICS_REDUCE_DAMAGE = dicRelic.RELICS_REDUCE_DAMAGE;
        RELICS_MANACHARGE    = dicRelic.RELICS_MANACHARGE;

        RELICS_STAT_UP_1 = dicRelic.RELICS_STAT_UP_1;
        RELICS_STAT_UP_2 = dicRelic.RELICS_STAT_UP_2;

        COLLECT_FOR_BOOK = dicRelic.COLLECT_FOR_BOOK;

        RELICS_COMBINE_COUNT = dicRelic.RELICS_COMBINE_COUNT;
        RELICS_COMBINE_MATERIAL.Clear();
        for(int i = 0; i < dicRelic.RELICS_COMBINE_MATERIAL.Count; ++i)
            RELICS_COMBINE_MATERIAL.Add(dicRelic.RELICS_COMBINE_MATERIAL[i]);
    }






    // ################################################################################################
    public int GetServerIndex() { return SERVER_INDEX; }



    /// <summary>
    /// Only the change from uncollected to collected has an effect. On an already collected relic
    /// nothing happens, so the server save is requested only on that first change and only when
    /// needSaved is true.
    /// </summary>
    public void SetCollectState(bool needSaved = false)
    {
        if(COLLECT_FOR_BOOK == false)
        {
            COLLECT_FOR_BOOK = true;

            if(needSaved == true)
                Singleton<ServerManager>.Instance.Start_Co_API_RELIC_BOOK();
        }
    }

}
