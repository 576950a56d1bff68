using UnityEngine;

public class ColliderSkillGanesha : MonoBehaviour
{
    private CharacterBase CharBase;
    private SkillBaseGanesha ParentObj;
    private int TargetIndex;

    public void FinishEvent()
    {
        ParentObj.Finish();
    }

    public void InitState(CharacterBase charbase, SkillBaseGanesha parentObj, int targetIndex)
    {
        CharBase = charbase;
        ParentObj = parentObj;
        TargetIndex = targetIndex;
        this.gameObject.layer = CharBase.GetColliderLayer();
    }

    void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.tag.Equals(CharBase.ENEMY_TAG) && coll.gameObject.transform.parent.gameObject.activeInHierarchy)
        {
            if (CharBase.AttackObj.GetAttackState())
            {
                // Enemies from other waves are touched but left unharmed.
                if (coll.gameObject.transform.parent.GetComponent<CharacterBase>().monster.GetBattleWaveIndex() == TargetIndex)
                {
                    coll.gameObject.transform.parent.GetComponent<CharacterBase>().Attacked(CharBase.AttackObj);
                }
            }
        }
    }
}
