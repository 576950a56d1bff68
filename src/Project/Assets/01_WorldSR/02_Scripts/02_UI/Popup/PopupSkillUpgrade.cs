/*
 * Fills the skill upgrade popup for one skill. It shows the current and next level and their
 * percentage values from Skill.DIC_SKILL. It also shows the price, which is kept for GetPrice, and
 * a fixed explanation text.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopupSkillUpgrade : MonoBehaviour
{
    public Text CurrentLv;
    public Text UpgradeLv;

    public Text CurrentValue;
    public Text UpgradeValue;
    public Text Explain;
    
    public Text Price;
    ulong priceValue;

    public void SetSkillIndex(int index)
    {
        int level = StatesCurrent.SKILL_LIST[index].GetLevel();

        CurrentLv.text = "Lv. " + level.ToString();
        UpgradeLv.text = "Lv. " + (level + 1).ToString();

        // LEVEL is zero-based: at level 3 the current value is LEVEL[2] and the next is LEVEL[3];
        // at level 0 the current value shows 0% and the next is LEVEL[0].
        if (level != 0)
            level -= 1;
        CurrentValue.text = (StatesCurrent.SKILL_LIST[index].GetLevel() != 0 ? Skill.DIC_SKILL[index].LEVEL[level] : 0).ToString() + "%";

        level = StatesCurrent.SKILL_LIST[index].GetLevel();
        UpgradeValue.text = Skill.DIC_SKILL[index].LEVEL[level].ToString() + "%";

        priceValue = (ulong)StatesCurrent.SKILL_LIST[index].GetPrice();
        Price.text = priceValue.ToString();

        Explain.text = LanguageData.NORMALGAME_TEXT[223];
    }

    public ulong GetPrice()
    {
        return priceValue;
    }
}
