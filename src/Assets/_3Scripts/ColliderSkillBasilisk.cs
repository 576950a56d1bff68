/*
 * Hitbox that applies the owner's AttackObj condition, using its ConditionType and
 * ConditionDuration, to each active enemy it touches while the attack state is on, rather than
 * calling Attacked. InitState must run first.
 */
using UnityEngine;

public class ColliderSkillBasilisk : MonoBehaviour
{
    private CharacterBase CharBase;
    private SkillBaseBasilisk ParentObj;

    public void FinishEvent()
    {
        ParentObj.Finish(); ;
    }

    public void InitState(CharacterBase charbase, SkillBaseBasilisk parentObj)
    {
        CharBase = charbase;
        ParentObj = parentObj;
        this.gameObject.layer = CharBase.GetColliderLayer();
    }

    void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.tag.Equals(CharBase.ENEMY_TAG) && coll.gameObject.transform.parent.gameObject.activeInHierarchy)
        {
            if (CharBase.AttackObj.GetAttackState())
            {
                coll.gameObject.transform.parent.GetComponent<CharacterBase>().AttackedSimpleCondition(CharBase.AttackObj.ConditionType, CharBase.AttackObj.ConditionDuration, CharBase.AttackObj);   
            }
        }
    }
}
