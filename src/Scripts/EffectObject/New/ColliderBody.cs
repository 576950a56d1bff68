/*
 * Detects when a character's body touches another character and hands that character to CharBase
 * as a target. InitState caches the Rigidbody2D and the tags, and it needs bCollider to be
 * assigned already; SetCollider and ResetCollider switch the body's physics. On each accepted
 * contact, the parent of the touched collider is stored in ENEMY_TARGET before
 * CharBase.FindAttackEnemyByCollider is called.
 */
using UnityEngine;

public class ColliderBody : MonoBehaviour
{
	private CharacterBase CharBase;
	private string ENEMY_TAG;
	private string OUR_TAG;

    /// <summary>
    /// Parent object of the last collider accepted as a target.
    /// </summary>
    public GameObject ENEMY_TARGET;
	public BoxCollider2D bCollider;
	private Rigidbody2D BodyRigidbody;

	public void InitState(CharacterBase charbase, string our_tag, string enemy_tag)
	{
		BodyRigidbody = GetComponent<Rigidbody2D>();
		bCollider.enabled = true;
        CharBase = charbase;
		OUR_TAG = our_tag;
		ENEMY_TAG = enemy_tag;
	}

	public void SetLayer(int layer) { this.gameObject.layer = layer; }

	public string GetEnemyTag() { return ENEMY_TAG; }

	public void SetCollider(bool active)
	{
		BodyRigidbody.simulated = active;

		if (active)
		{
			if (BodyRigidbody.IsSleeping())
			{
				BodyRigidbody.WakeUp();
			}
		}
	}
    
    /// <summary>
    /// Turning the collider off and on makes the physics engine report overlaps anew, so characters
    /// already touching fire OnTriggerEnter2D again; the rigidbody check lets this run before
    /// InitState.
    /// </summary>
    public void ResetCollider()
    {
        // 죽이면... 충돌이 생겨서... 리셋처러 해줌.
        if (BodyRigidbody)
		{
            
            BodyRigidbody.simulated = true;
            if (BodyRigidbody.IsSleeping())
            {
                BodyRigidbody.WakeUp();
            }
        }
		bCollider.enabled = false;
        bCollider.enabled = true;
    }

	void OnTriggerEnter2D(Collider2D coll)
	{
		// Any exception thrown inside is swallowed, and the contact is then simply ignored.
		try
		{
			// While asleep, the body picks colliders tagged as its own side.
			if (CharBase.ConditionList[(int)CONDITION_INDEX.SLEEP_INDEX].count > 0)    // 수면시...
			{
				if (coll.tag.Equals(OUR_TAG) && coll.gameObject.transform.parent && coll.gameObject.transform.parent.gameObject && coll.gameObject.transform.parent.gameObject.activeInHierarchy)
				{
                    ENEMY_TARGET = coll.gameObject.transform.parent.gameObject;
					CharBase.FindAttackEnemyByCollider();
				}
			}
			else if (coll.tag.Equals(ENEMY_TAG))
			{
				if (coll.gameObject.transform.parent && coll.gameObject.transform.parent.gameObject && coll.gameObject.transform.parent.gameObject.activeInHierarchy)
				{
					// Under taunt, only the object of TAUNT_TRANS is accepted as a target and all
					// other enemies are ignored.
					if (CharBase.ConditionList[(int)CONDITION_INDEX.TAUNT_INDEX].count > 0) // 도발시...
					{
						if ((CharBase.TAUNT_TRANS != null) && CharBase.TAUNT_TRANS && CharBase.TAUNT_TRANS.gameObject)
						{
                            if (coll.gameObject.transform.parent.gameObject == CharBase.TAUNT_TRANS.gameObject)
							{
                                ENEMY_TARGET = coll.gameObject.transform.parent.gameObject;
								CharBase.FindAttackEnemyByCollider();
							}
						}
					}
					else
					{
                        ENEMY_TARGET = coll.gameObject.transform.parent.gameObject;
						CharBase.FindAttackEnemyByCollider();
					}
				}
			}
		}
		catch { }
	}
}
