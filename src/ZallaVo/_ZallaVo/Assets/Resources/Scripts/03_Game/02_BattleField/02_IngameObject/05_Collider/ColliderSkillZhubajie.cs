/*
 * A damage collider owned by a parent skill. While the owner's attack state is on, it hits each
 * enemy that enters, and FinishEvent passes completion up to the parent.
 */
using UnityEngine;

public class ColliderSkillZhubajie : MonoBehaviour
{
    // 상위 스킬 오브젝트    
    SkillBaseZhubajie ParentObj;

    public void FinishEvent()
    {
        ParentObj.Finish();
    }

    private CharacterBase CharBase;
    public void InitState(CharacterBase charbase, SkillBaseZhubajie parentObj)
    {
        CharBase = charbase;
        ParentObj = parentObj;
        this.gameObject.layer = CharBase.GetColliderLayer();
    }

    void OnTriggerEnter2D(Collider2D coll)
    {
        // The collider stays active after a hit, so several enemies can be struck during one cast.
        if (coll.tag.Equals(CharBase.ENEMY_TAG) && coll.gameObject.transform.parent.gameObject.activeInHierarchy && CharBase.AttackObj.GetAttackState() == true)
        {
            coll.gameObject.transform.parent.GetComponent<CharacterBase>().Attacked(CharBase.AttackObj);
        }
    }
}
