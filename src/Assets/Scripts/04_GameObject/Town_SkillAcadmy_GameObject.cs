/*
 * Switches the skill academy between skill tabs: the selected tab gets active art and the others
 * get inactive art. Every skill row is then rebound to the selected tab's skills and redrawn.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Town_SkillAcadmy_GameObject : MonoBehaviour {
    public Image[] SkillTabIcon;
    public Image[] SkillTabBg;
    public GameObject[] SkillList;

    int CURRENT_SUB_TAP = 0;
    
    public void SetSubTapUI( int subTap = 0 ) {
        CURRENT_SUB_TAP = subTap;

        for ( int i = 0; i < SkillTabIcon.Length; i++ ) {
            SkillTabBg[ i ].sprite = SpriteManager.Instance.BgTownSkillInactive;
            SkillTabIcon[ i ].sprite = SpriteManager.Instance.IconTownSkillInactive[ i ];
        }

        SkillTabBg[ CURRENT_SUB_TAP ].sprite = SpriteManager.Instance.BgTownSkillActive[ CURRENT_SUB_TAP ];
        SkillTabIcon[ CURRENT_SUB_TAP ].sprite = SpriteManager.Instance.IconTownSkillActive[ CURRENT_SUB_TAP ];

        UI_UpdateSkillList();
    }

    public void UI_UpdateSkillList() {
        for ( int i = 0; i < SkillList.Length; i++ ) {
            // The skill index is tab * 5 + row, so tab 2, row 3 gives skill 13.
            SkillList[ i ].GetComponent<SkillDetailList>().SetSkillIndex(CURRENT_SUB_TAP * 5 + i );
            SkillList[ i ].GetComponent<SkillDetailList>().UI_UpdateAll();
        }
    }
}
