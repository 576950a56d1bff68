/*
 * Deals passive-skill damage to enemies that the skill collider touches. InitState must run first,
 * to set the owner, the layer and an active rigidbody.
 */
using System;
using UnityEngine;

public class ColliderPassive2Santagoblin : MonoBehaviour
{
	private CharacterBase CharBase;
	private Rigidbody2D SkillRigidbody;

	public void InitState(CharacterBase charbase)
	{
		CharBase = charbase;

		gameObject.layer = CharBase.GetColliderLayer();

		SkillRigidbody = GetComponent<Rigidbody2D>();
		SkillRigidbody.simulated = true;

		if (SkillRigidbody.IsSleeping())
		{
			SkillRigidbody.WakeUp();
		}
	}

	void OnTriggerEnter2D(Collider2D coll)
	{
		if (coll.tag.Equals(CharBase.ENEMY_TAG))
		{
			if (coll.gameObject.transform.parent.gameObject.activeInHierarchy)
			{
				Attack attackClone = CharBase.AttackObj.Clone();
				// Damage is the magic stat times BASE_PSKILL2_PERCENT / 100, truncated by the
				// ulong cast; e.g. 2000 and 15 give 300. It is set on the clone and reset after
				// the hit.
				attackClone.SetTempDamageNormal((ulong)((float)CharBase.monster.GetStatMagicStage() * (Monster.DIC_HERO[CharBase.monster.GetMonsterDicIndex()].BASE_PSKILL2_PERCENT / 100.0f)));
				coll.gameObject.transform.parent.GetComponent<CharacterBase>().Attacked(attackClone);
				attackClone.ResetTempDamageNormal();
			}
		}
	}
}
