/*
 * Defines plain data holders: a monster entry with index, order and position, an index-order-grade
 * entry for ordering lists, and a server reward message. ServerMessage keeps every reward value as
 * a string, with numeric fields defaulting to "0" and the two id fields to empty.
 */
using UnityEngine;

public class MonsterPos
{
    public int index;
    public int order;
    public Vector3 pos;
}

public class ListOrder
{
    public int index;
    public int order;
    public int grade;
}

public class ServerMessage
{
    public string reward_gold = "0";
    public string reward_ruby = "0";
    public string reward_soul = "0";
    public string reward_ironbar = "0";
    public string reward_relics_count = "0";
    public string reward_relics_id = string.Empty;
    public string reward_relics_tier = "0";
    public string reward_relics_slot = "0";
    public string reward_monster_count = "0";
    public string reward_monster_id = string.Empty;
    public string reward_monster_tier = "0";
    public string reward_monster_slot = "0";
    public string reward_count = "0";
    public string reward_count_prev = "0";

    /// <summary>
    /// Restores the same defaults as the field initialisers so one instance can be reused. Any
    /// field added to the class needs a matching line here.
    /// </summary>
    public void Reset()
    {
        reward_gold = "0";
        reward_ruby = "0";
        reward_soul = "0";
        reward_ironbar = "0";
        reward_relics_count = "0";
        reward_relics_id = string.Empty;
        reward_relics_tier = "0";
        reward_relics_slot = "0";
        reward_monster_count = "0";
        reward_monster_id = string.Empty;
        reward_monster_tier = "0";
        reward_monster_slot = "0";
        reward_count = "0";
        reward_count_prev = "0";
    }
}
