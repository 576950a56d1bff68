/*
 * Applies an attacker's hit when its arm collider touches a character. On a trigger contact it
 * checks the tag, calls Attacked on the CharacterBase of the collider's parent, and resets the
 * attacker's target. InitState must run first, because it caches the Rigidbody2D and the two tags
 * that SetAttackState and the trigger handler read. Whether a contact counts depends on two things
 * together: the attack state held in CharBase.AttackObj and the arm's simulated flag.
 */
using UnityEngine;

public class ColliderArms : MonoBehaviour
{
	private string ENEMY_TAG;
	private string OUR_TAG;

	public Collider2D pCollider;

	private CharacterBase CharBase;
	private Rigidbody2D ArmRigidbody;

	public void InitState(CharacterBase charbase, string our_tag, string enemy_tag)
	{
		// Fetched before the SetAttackState call below, which reads it.
		ArmRigidbody = GetComponent<Rigidbody2D>();
		pCollider = gameObject.GetComponent<Collider2D>();
		pCollider.enabled = true;
		SetAttackState(false);

		CharBase = charbase;
		OUR_TAG = our_tag;
		ENEMY_TAG = enemy_tag;
	}

	public void SetLayer(int layer) { this.gameObject.layer = layer; }

	public string GetEnemyTag() { return ENEMY_TAG; }

	/// <summary>
	/// Turning simulation off stops the arm from producing trigger contacts; the body is woken even
	/// when it is being disabled.
	/// </summary>
	public void SetAttackState(bool attackstate)
	{
		ArmRigidbody.simulated = attackstate;

		if (ArmRigidbody.IsSleeping())
		{
			ArmRigidbody.WakeUp();
		}
	}

	void OnTriggerEnter2D(Collider2D coll)
	{
		// While the owner's sleep condition count is positive, the arm strikes colliders tagged as
		// its own side instead of the enemy.
		if (CharBase.ConditionList[(int)CONDITION_INDEX.SLEEP_INDEX].count > 0)    // 수면시...
		{
			if (coll.tag.Equals(OUR_TAG) && coll.gameObject.transform.parent.gameObject.activeInHierarchy)
			{
				if (CharBase.AttackObj.GetAttackState())
				{
					bool isCritical = coll.gameObject.transform.parent.GetComponent<CharacterBase>().Attacked(CharBase.AttackObj);
					CharBase.ResetTarget(isCritical, true);

					// A normal attack ends after one hit, with both the attack state and the arm's
					// physics switched off.
					if (CharBase.AttackObj.AttackType == ATTACK_TYPE.NORMAL_INDEX)
					{
						CharBase.AttackObj.InactiveAttackState();
						SetAttackState(false);
					}
					else if (CharBase.AttackObj.AttackType == ATTACK_TYPE.PENETRATING_INDEX)
					{
						// The count is tested before it is decremented, so a count of N lets the
						// attack land N+1 hits; e.g. 1 hits and becomes 0, then the next hit ends
						// it and leaves -1.
						if (CharBase.AttackObj.PenetratinCount < 1)
						{
							CharBase.AttackObj.InactiveAttackState();
							SetAttackState(false);
						}
						--CharBase.AttackObj.PenetratinCount;
					}
				}
			}
		}
		else if (coll.tag.Equals(ENEMY_TAG) && coll.gameObject.transform.parent.gameObject.activeInHierarchy)
		{
			if (CharBase.AttackObj.GetAttackState())
			{
                
                bool isCritical = coll.gameObject.transform.parent.GetComponent<CharacterBase>().Attacked(CharBase.AttackObj);
				CharBase.ResetTarget(isCritical, true);

				if (CharBase.AttackObj.AttackType == ATTACK_TYPE.NORMAL_INDEX)
				{
					CharBase.AttackObj.InactiveAttackState();
					SetAttackState(false);
				}
				else if (CharBase.AttackObj.AttackType == ATTACK_TYPE.PENETRATING_INDEX)
				{
					if (CharBase.AttackObj.PenetratinCount < 1)
					{
						CharBase.AttackObj.InactiveAttackState();
						SetAttackState(false);
					}
					--CharBase.AttackObj.PenetratinCount;
				}
			}
		}
	}
}
