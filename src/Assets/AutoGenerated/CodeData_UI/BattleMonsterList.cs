using UnityEngine;
using UnityEngine.UI;

public class BattleMonsterList : MonoBehaviour
{
    public MonsterIcon monIcon;
    public Image imgHp;
    public Image imgMp;
    public GameObject ObjDead;

    public void UI_UpdateMonsterIconPlayer(int listIndex)
    {
        UI_UpdateMonsterIcon(Manager_StagePlay.Instance.GetUserDicIndexByWaveIndx(listIndex),
                             Manager_StagePlay.Instance.GetUserGradeByWaveIndx(listIndex),
                             Manager_StagePlay.Instance.GetUserSoulLvByWaveIndx(listIndex));
    }

    public void UI_UpdateMonsterIconEnemy(int listIndex)
    {
        UI_UpdateMonsterIcon(Manager_StagePlay.Instance.GetEnemyDicIndexByWaveIndx(listIndex),
                             Manager_StagePlay.Instance.GetEnemyGradeByWaveIndx(listIndex),
                             Manager_StagePlay.Instance.GetEnemySoulLvByWaveIndx(listIndex));
    }

    void UI_UpdateMonsterIcon(int dicIndex, int grade, int soulLv)
    {
        Sprite portrait = (grade > 4) ? SpriteManager.Instance.PortaitUp[dicIndex] : SpriteManager.Instance.PortaitNormal[dicIndex];
        monIcon.UI_UpdateMonsterIcon(portrait, soulLv, System.Math.Max(grade, 1));
        UI_UpdateMonsterDead(false);
    }

    public void UI_UpdateMonsterHp(float rate)
    {
        imgHp.fillAmount = float.IsNaN(rate) ? 0f : System.Math.Clamp(rate, 0f, 1f);
    }

    public void UI_UpdateMonsterMp(float rate)
    {
        imgMp.fillAmount = float.IsNaN(rate) ? 0f : System.Math.Clamp(rate, 0f, 1f);
    }

    public void UI_UpdateMonsterDead(bool isDead)
    {
        ObjDead.SetActive(isDead);
        monIcon.icon.color = isDead ? Color.gray : Color.white;
    }
}
