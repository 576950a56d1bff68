using UnityEngine;

public class ColliderSkillSantagoblin : MonoBehaviour
{
    private CharacterBase CharBase;
    private SkillSubSantagoblin ParentObj;

    public void FinishEvent()
    {
        ParentObj.Finish();
    }

    /// <summary>
    /// Must run before triggers fire, since the handler reads CharBase.
    /// </summary>
    public void InitState(CharacterBase charbase, SkillSubSantagoblin parentObj)
    {
        CharBase = charbase;
        ParentObj = parentObj;
        this.gameObject.layer = CharBase.GetColliderLayer();
    }

    void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.tag.Equals(CharBase.ENEMY_TAG) && coll.gameObject.transform.parent.gameObject.activeInHierarchy)
        {
            // Uses the shared AttackObj; each entering enemy is hit while the attack state is on.
            if (CharBase.AttackObj.GetAttackState())
            {
                coll.gameObject.transform.parent.GetComponent<CharacterBase>().Attacked(CharBase.AttackObj);
            }
        }
    }
}
