/*
 * A single-hit skill collider: when it touches an active enemy, it applies the owner's attack to
 * that enemy's character and then hides its parent skill object.
 */
using UnityEngine;

public class ColliderSkillVampire : MonoBehaviour
{
    			
    private CharacterBase CharBase;

    private int PenetrateCount;

    public void InitState( CharacterBase charbase )
    {
        CharBase = charbase;
        this.gameObject.layer = CharBase.GetColliderLayer();
        PenetrateCount = 2;
    }

    void OnTriggerEnter2D(Collider2D coll)
    {
        // The hit collider's parent must hold the CharacterBase. Enemies whose parent object is
        // inactive are skipped.
        if ( coll.tag.Equals(CharBase.ENEMY_TAG) && coll.gameObject.transform.parent.gameObject.activeInHierarchy )
        {
			coll.gameObject.transform.parent.GetComponent<CharacterBase>().Attacked( CharBase.AttackObj );
            Finish();
        }
    }

    public void Finish()
    {
		this.gameObject.transform.parent.gameObject.SetActive(false);
    }
}
