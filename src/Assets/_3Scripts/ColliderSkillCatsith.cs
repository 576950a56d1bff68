using UnityEngine;

public class ColliderSkillCatsith : MonoBehaviour
{
    private CharacterBase CharBase;
    private SkillBaseCatsith ParentObj;

    public void FinishEvent()
    {
        // A missing parent is skipped, so finishing without one does nothing.
        if (ParentObj)
        {
            ParentObj.Finish();
        }
    }

    public void InitState(CharacterBase charbase, SkillBaseCatsith parentObj)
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
                coll.gameObject.transform.parent.GetComponent<CharacterBase>().Attacked(CharBase.AttackObj);
            } 
        }
    }
}
