using UnityEngine;

public class ColliderSkillShawujing : MonoBehaviour
{
    private CharacterBase CharBase;
    private SkillBaseShawujing ParentObj;
    private int DAMAGE_COUNT = 5;

    public void FinishEvent()
    {
        ParentObj.Finish();
    }

    public void InitState(CharacterBase charbase, SkillBaseShawujing parentObj)
    {
        CharBase = charbase;
        this.gameObject.layer = CharBase.GetColliderLayer();
        ParentObj = parentObj;
        // The collider is enabled here, so each InitState call allows one more hit.
        SetAttackState(true);
    }

    public void SetAttackState(bool attackstate)
    {
        this.gameObject.GetComponent<Collider2D>().enabled = attackstate;
    }

    void OnTriggerEnter2D(Collider2D coll)
    { 
        if (coll.tag.Equals(CharBase.ENEMY_TAG) && coll.gameObject.transform.parent.gameObject.activeInHierarchy)
        {
            if (CharBase.AttackObj.GetAttackState())
            {
                // The skill state is set before Attacked, so the hit uses it.
                CharBase.AttackObj.SetStateSkill(1, CharBase.monster.GetMonsterDicIndex(), true, 0);
                coll.gameObject.transform.parent.GetComponent<CharacterBase>().Attacked(CharBase.AttackObj);
                // Disabling the collider ends hits until InitState runs again.
                SetAttackState(false);
            }
        }
    }
}
