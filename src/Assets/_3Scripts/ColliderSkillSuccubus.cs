using UnityEngine;

public class ColliderSkillSuccubus : MonoBehaviour
{
    private CharacterBase CharBase;
    private SkillBaseSuccubus ParentObj;

    public void FinishEvent()
    {
        ParentObj.Finish(); ;
    }

    /// <summary>
    /// Must run before triggers, since the handler reads CharBase; the layer comes from the owner.
    /// </summary>
    public void InitState(CharacterBase charbase, SkillBaseSuccubus parentObj)
    {
        CharBase = charbase;
        ParentObj = parentObj;
        this.gameObject.layer = CharBase.GetColliderLayer();
    }

    void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.tag.Equals(CharBase.ENEMY_TAG) && coll.gameObject.transform.parent.gameObject.activeInHierarchy)
        {
            // Every entering enemy is hit while the attack state is on; the collider is never
            // switched off here.
            if (CharBase.AttackObj.GetAttackState())
            {
                coll.gameObject.transform.parent.GetComponent<CharacterBase>().Attacked(CharBase.AttackObj);
            }
        }
    }
}
