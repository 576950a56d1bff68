using UnityEngine;
using UnityEngine.UI;

public class SkillDetailList : MonoBehaviour {
    public Text SkillName;
    public Text SkillExplain;
    public Text SkillLv;
    public Text SkillValue;
    public Text Price;
    public GameObject ButtonLevelUp;
    public GameObject ObjMax;

    int SKILL_INDEX = -1;

    public void SetSkillIndex( int index ) {
        SKILL_INDEX = index;
    }

    public void UI_UpdateAll() {
        bool exist = SKILL_INDEX >= 0 && SKILL_INDEX < StatesCurrent.SKILL_LIST.Count && Skill.DIC_SKILL.ContainsKey( SKILL_INDEX );
        gameObject.SetActive( exist );
        if ( !exist )
            return;

        SkillUser skill = StatesCurrent.SKILL_LIST[ SKILL_INDEX ];
        int level = skill.GetLevel();
        bool isMax = level >= Skill.DIC_SKILL[ SKILL_INDEX ].LEVEL.Length;

        SkillName.text = LanguageData.SKILL_NAME[ SKILL_INDEX ];
        SkillExplain.text = LanguageData.SKILL_EXPLAIN[ SKILL_INDEX ];
        SkillLv.text = "Lv. " + level.ToString();
        SkillValue.text = ( level > 0 ? Skill.DIC_SKILL[ SKILL_INDEX ].LEVEL[ level - 1 ] : 0 ).ToString() + "%";
        Price.text = isMax ? "MAX" : skill.GetPrice().ToString();

        ButtonLevelUp.SetActive( !isMax );
        ObjMax.SetActive( isMax );
    }

    // 스킬 강화 팝업 열기
    public void ClickLevelUp() {
        if ( SKILL_INDEX == -1 || StatesCurrent.SKILL_LIST[ SKILL_INDEX ].GetLevel() >= Skill.DIC_SKILL[ SKILL_INDEX ].LEVEL.Length )
            return;

        Skill.SELECT_SKILL_INDEX = SKILL_INDEX;
        Singleton<Manager_Popup>.Instance.PopupOpen( 1004 );
    }
}
