/*
 * Fills a stat summary popup with the player's bonuses from three sources, reading static values
 * on Skill, Relic and DevilAltar each time the popup is enabled. UI_UpdateInfo first writes every
 * label as "+value%". Devil altar values are computed by Formula from point totals, and several
 * altar rows are shown as "-". It then recolours paired skill and relic labels depending on
 * whether their combined total has reached a fixed limit. Every label is dereferenced, so all must
 * be assigned in the Inspector before the object is enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopupStatInfo : MonoBehaviour
{
    [Header("SKILL Info")]
    public Text ATK_SKILL;
    public Text HP_SKILL;
    public Text MAGIC_SKILL;
    public Text REDUCE_DAMAGE_SKILL;
    public Text CRITICAL_RATE_SKILL;
    public Text CRITICAL_DAMAGE_SKILL;
    public Text MANACHARGE_SKILL;

    public Text GET_GOLD_SKILL;
    public Text GET_SOUL_SKILL;


    [Header("RELIC Info")]
    public Text ATK_RELIC;
    public Text HP_RELIC;
    public Text MAGIC_RELIC;
    public Text REDUCE_DAMAGE_RELIC;
    public Text CRITICAL_RATE_RELIC;
    public Text CRITICAL_DAMAGE_RELIC;
    public Text MANACHARGE_RELIC;
    public Text GET_GOLD_RELIC;
    public Text GET_SOUL_RELIC;

    [Header("DEVIL_ALTAR Info")]
    public Text ATK_DEVIL_ALTAR;
    public Text HP_DEVIL_ALTAR;
    public Text MAGIC_DEVIL_ALTAR;
    public Text REDUCE_DAMAGE_DEVIL_ALTAR;
    public Text CRITICAL_RATE_DEVIL_ALTAR;
    public Text CRITICAL_DAMAGE_DEVIL_ALTAR;
    public Text MANACHARGE_DEVIL_ALTAR;
    public Text GET_GOLD_DEVIL_ALTAR;
    public Text GET_SOUL_DEVIL_ALTAR;

    /// <summary>
    /// MAX_COLOR holds the same RGBA as RELIC_BASE_COLOR, so relic labels look the same on either
    /// side of a limit and only skill labels visibly change colour.
    /// </summary>
    private Color32 RELIC_BASE_COLOR = new Color32(29, 96, 50, 255);
    private Color32 SKILL_BASE_COLOR = new Color32(147, 46, 90, 255);
    private Color32 ALTAR_BASE_COLOR = new Color32(11, 48, 142, 255);
    private Color32 MAX_COLOR = new Color32(29, 96, 50, 255);


    /// <summary>
    /// Runs on every activation, so the labels show the static values as they are at that moment;
    /// changes made while the popup stays open appear only if UI_UpdateInfo is called again.
    /// </summary>
    private void OnEnable()
    {
        UI_UpdateInfo();
    }

    public void UI_UpdateInfo()
    {
        // Concatenation uses each value's default string form, so a value of 12 displays as
        // "+12%".
        ATK_SKILL.text = "+" + Skill.ATK_PLAYER + "%";
        HP_SKILL.text = "+" + Skill.HP_PLAYER + "%"; 
        MAGIC_SKILL.text = "+" + Skill.MAGIC_PLAYER + "%";
        REDUCE_DAMAGE_SKILL.text = "+" + Skill.REDUCE_DAMAGE_PLAYER + "%";
        CRITICAL_RATE_SKILL.text = "+" + Skill.CRITICAL_RATE_PLAYER + "%";
        CRITICAL_DAMAGE_SKILL.text = "+" + Skill.CRITICAL_DAMAGE_PLAYER + "%";
        MANACHARGE_SKILL.text = "+" + Skill.MANACHARGE_PLAYER + "%";

        GET_GOLD_SKILL.text = "+" + Skill.GET_GOLD_PLAYER + "%";
        GET_SOUL_SKILL.text = "+" + Skill.GET_SOUL_PLAYER + "%";

        ATK_RELIC.text = "+" + Relic.ATK_PLAYER + "%";
        HP_RELIC.text = "+" + Relic.HP_PLAYER + "%";
        MAGIC_RELIC.text = "+" + Relic.MAGIC_PLAYER + "%";
        REDUCE_DAMAGE_RELIC.text = "+" + Relic.REDUCE_DAMAGE_PLAYER + "%";
        CRITICAL_RATE_RELIC.text = "+" + Relic.CRITICAL_RATE_PLAYER + "%";
        CRITICAL_DAMAGE_RELIC.text = "+" + Relic.CRITICAL_DAMAGE_PLAYER + "%";
        MANACHARGE_RELIC.text = "+" + Relic.MANACHARGE_PLAYER + "%";
        GET_GOLD_RELIC.text = "+" + Relic.GET_GOLD_PLAYER + "%";
        GET_SOUL_RELIC.text = "+" + Relic.GET_SOUL_PLAYER + "%";

        // Only four altar stats are computed: each point total is converted to int and turned into
        // a percentage by its own Formula method, while the remaining altar rows are fixed as "-".
        ATK_DEVIL_ALTAR.text = "+" + Formula.GetDemonPower((int)DevilAltar.DEMON_POINT_PLAYER) + "%";
        HP_DEVIL_ALTAR.text = "+" + Formula.GetUndeadPower((int)DevilAltar.UNDEAD_POINT_PLAYER) + "%";
        MAGIC_DEVIL_ALTAR.text = "+" + Formula.GetGhostPower((int)DevilAltar.GHOST_POINT_PLAYER) + "%";
        REDUCE_DAMAGE_DEVIL_ALTAR.text = "-";
        CRITICAL_RATE_DEVIL_ALTAR.text = "-";
        CRITICAL_DAMAGE_DEVIL_ALTAR.text = "+" + Formula.GetBeastPower((int)DevilAltar.BEAST_POINT_PLAYER) + "%";
        MANACHARGE_DEVIL_ALTAR.text = "-";
        GET_GOLD_DEVIL_ALTAR.text = "-";
        GET_SOUL_DEVIL_ALTAR.text = "-";

        // Each check adds the relic and skill totals and compares the sum with a fixed limit; for
        // example relic 35 plus skill 25 gives 60, which is not below 60, so both labels take
        // MAX_COLOR.
        if (Relic.CRITICAL_RATE_PLAYER + Skill.CRITICAL_RATE_PLAYER < 60)
        {
            CRITICAL_RATE_RELIC.color = RELIC_BASE_COLOR;
            CRITICAL_RATE_SKILL.color = SKILL_BASE_COLOR;
        }
        else
        {
            CRITICAL_RATE_RELIC.color = MAX_COLOR;
            CRITICAL_RATE_SKILL.color = MAX_COLOR;
        }
        // Reduce damage uses a limit of 50 rather than 60; otherwise the rule matches the critical
        // rate check.
        if (Relic.REDUCE_DAMAGE_PLAYER + Skill.REDUCE_DAMAGE_PLAYER < 50)
        {
            REDUCE_DAMAGE_RELIC.color = RELIC_BASE_COLOR;
            REDUCE_DAMAGE_SKILL.color = SKILL_BASE_COLOR;
        }
        else
        {
            REDUCE_DAMAGE_RELIC.color = MAX_COLOR;
            REDUCE_DAMAGE_SKILL.color = MAX_COLOR;
        }
        if (Relic.MANACHARGE_PLAYER + Skill.MANACHARGE_PLAYER < 60)
        {
            MANACHARGE_RELIC.color = RELIC_BASE_COLOR;
            MANACHARGE_SKILL.color = SKILL_BASE_COLOR;
        }
        else
        {
            MANACHARGE_RELIC.color = MAX_COLOR;
            MANACHARGE_SKILL.color = MAX_COLOR;
        }

        // Gold and soul gain use a much larger limit of 2500, so for example 1500 plus 1000
        // reaches it and switches both labels to MAX_COLOR.
        if (Relic.GET_GOLD_PLAYER + Skill.GET_GOLD_PLAYER < 2500)
        {
            GET_GOLD_RELIC.color = RELIC_BASE_COLOR;
            GET_GOLD_SKILL.color = SKILL_BASE_COLOR;
        }
        else
        {
            GET_GOLD_RELIC.color = MAX_COLOR;
            GET_GOLD_SKILL.color = MAX_COLOR;
        }
        if (Relic.GET_SOUL_PLAYER + Skill.GET_SOUL_PLAYER < 2500)
        {
            GET_SOUL_RELIC.color = RELIC_BASE_COLOR;
            GET_SOUL_SKILL.color = SKILL_BASE_COLOR;
        }
        else
        {
            GET_SOUL_RELIC.color = MAX_COLOR;
            GET_SOUL_SKILL.color = MAX_COLOR;
        }
    }
}
