/*
 * Drives a pooled projectile fired by a CharacterBase. InitState aims it at a target slot in
 * Manager_StagePlay's enemy or player list and orients it, AniStart lets it move, and Update then
 * advances it each frame by one of three flight modes until it is within 0.01 of DestPos.
 * OnTriggerEnter2D deals damage through the owner's AttackObj, counts down PenetrateCount and,
 * while hits remain, retargets to a nearby character. Every ending path (arrival, animation event,
 * last hit, no further target) goes through Finish, which returns the object to PoolBulletBase.
 */
using System.Collections.Generic;
using UnityEngine;

public class BulletBaseCatsith : MonoBehaviour
{
	public Sprite FinishSprite;

	private CharacterBase CharBase;

	private bool IS_START = true;

	/// <summary>
	/// Per-frame movement amount, recomputed in Update from the mode's speed times Time.deltaTime.
	/// </summary>
	private float step = 1f;

	/// <summary>
	/// Spin applied each frame in flight mode 2, multiplied by 1.5 degrees; its sign comes from the
	/// facing given to InitState.
	/// </summary>
	private float Circle_value = 1f;

	/// <summary>
	/// Vertical shift of the arc centre in mode 2; InitState sets it to 1 or -0.5 depending on the
	/// owner's monster index.
	/// </summary>
	private float Circle_rate = 1f;

	/// <summary>
	/// Selects the flight mode in Update: 0 eases toward DestPos, 1 moves at constant speed, 2
	/// follows an arc.
	/// </summary>
	private int Fly_Type;

	private Vector3 StartPos;

	private Vector3 DestPos;

	private float StartTime;

	/// <summary>
	/// Stays false after InitState, so Update does nothing until AniStart sets it.
	/// </summary>
	private bool CURRENT_MOVE_STATE;

	private Vector3 center;

	private Vector3 startPosRelCenter;

	private Vector3 destPosRelCenter;

	private float fracComplete;

	/// <summary>
	/// Used both as an index into the stage's monster lists and as the battle wave index a hit
	/// character must match.
	/// </summary>
	private int TargetIndex;

	/// <summary>
	/// Number of valid hits left; the hit that takes it below 1 ends the bullet.
	/// </summary>
	private int PenetrateCount;

	private Rigidbody2D BulletRigidbody;

	private BoxCollider2D bCollider;

	public void AniHandleEvent(int eventType)
	{
		// Both event codes end the bullet the same way.
		if (eventType == 16)
		{
			Finish();
		}
		else if (eventType == 5)
		{
			Finish();
		}
	}

	private void Update()
	{
		if (!CURRENT_MOVE_STATE)
		{
			return;
		}
		switch (Fly_Type)
		{
		case 0:
			// Lerp moves a fixed fraction of the remaining distance, so the bullet slows as it
			// nears DestPos; with step 0.1 and 1 unit left it moves to 0.9 away, then 0.81, until
			// the 0.01 check below ends it.
			step = StatesSpeed.BULLET_LERP_ANI_SPEED * Time.deltaTime;
			base.transform.position = Vector3.Lerp(base.transform.position, DestPos, step);
			break;
		case 1:
			step = StatesSpeed.BULLET_STRAIGHT_ANI_SPEED * Time.deltaTime;
			base.transform.position = Vector3.MoveTowards(base.transform.position, DestPos, step);
			break;
		case 2:
		{
			// The arc centre is a tenth of the summed start and end points, lowered by
			// Circle_rate; Slerp rotates the start and end vectors around that centre and the
			// offset is added back.
			Vector3 DestPos_Offset = (StartPos + DestPos) * 0.1f;
			DestPos_Offset -= new Vector3(0f, Circle_rate, 0f);
			Vector3 startRelCenter = StartPos - DestPos_Offset;
			Vector3 endRelCenter = DestPos - DestPos_Offset;
			// Progress is time since InitState divided by the slerp speed constant; Vector3.Slerp
			// clamps it to 1, where the position equals DestPos and the distance check finishes
			// the bullet.
			float fracComplete = (Time.time - StartTime) * 1f / StatesSpeed.BULLET_SLERP_ANI_SPEED;
			base.transform.position = Vector3.Slerp(startRelCenter, endRelCenter, fracComplete);
			base.transform.position += DestPos_Offset;
			// Rotation is applied per frame without Time.deltaTime.
			base.transform.Rotate(0f, 0f, Circle_value * 1.5f);
			break;
		}
		}
		// Only x and y are compared because the position is converted to Vector2.
		if (Vector2.Distance(base.transform.position, DestPos) < 0.01)
		{
			Finish();
		}
	}

	/// <summary>
	/// Must run before AniStart. The destination is the target's position raised by 0.3; a player's
	/// bullet reads EnemyMonsters, any other reads PlayerMonsters, and an invalid index or missing
	/// entry calls Finish.
	/// </summary>
	public void InitState(Vector3 startPos, int targetIndex, int flyType, bool isRight, CharacterBase charbase, int penetrateCount = 1)
	{
		base.gameObject.layer = charbase.GetColliderLayer();
		CharBase = charbase;
		StartTime = Time.time;
		StartPos = startPos;
		TargetIndex = targetIndex;
		PenetrateCount = penetrateCount;
		BulletRigidbody = GetComponent<Rigidbody2D>();
		bCollider = GetComponent<BoxCollider2D>();
		if (CharBase.IS_PLAYER)
		{
			if (TargetIndex > -1 && Singleton<Manager_StagePlay>.Instance.EnemyMonsters.Count > TargetIndex && Singleton<Manager_StagePlay>.Instance.EnemyMonsters[TargetIndex] != null)
			{
				DestPos = new Vector3(Singleton<Manager_StagePlay>.Instance.EnemyMonsters[TargetIndex].transform.position.x, Singleton<Manager_StagePlay>.Instance.EnemyMonsters[TargetIndex].transform.position.y + 0.3f, Singleton<Manager_StagePlay>.Instance.EnemyMonsters[TargetIndex].transform.position.z);
			}
			else
			{
				Finish();
			}
		}
		else if (TargetIndex > -1 && Singleton<Manager_StagePlay>.Instance.PlayerMonsters.Count > TargetIndex && Singleton<Manager_StagePlay>.Instance.PlayerMonsters[TargetIndex] != null)
		{
			DestPos = new Vector3(Singleton<Manager_StagePlay>.Instance.PlayerMonsters[TargetIndex].transform.position.x, Singleton<Manager_StagePlay>.Instance.PlayerMonsters[TargetIndex].transform.position.y + 0.3f, Singleton<Manager_StagePlay>.Instance.PlayerMonsters[TargetIndex].transform.position.z);
		}
		else
		{
			Finish();
		}
		Fly_Type = flyType;
		// Extra tilt added to the flight angle in mode 2, mirrored by facing.
		float dashRotate = (charbase.monster.GetMonsterDicIndex() == 1003) ? 25f : 45f;
		Circle_rate = ((charbase.monster.GetMonsterDicIndex() == 1003) ? 1 : (-0.5f));
		Circle_value = CommonUtil.GetFlipX(1f, isRight);
		base.transform.position = StartPos;
		base.transform.localScale = new Vector3(CommonUtil.GetFlipX(base.transform.localScale.x, isRight), base.transform.localScale.y, base.transform.localScale.z);
		if (Fly_Type == 2)
		{
			if (base.gameObject.GetComponent<SpriteRenderer>() != null)
			{
				base.gameObject.GetComponent<SpriteRenderer>().flipX = true;
			}
			// GetAngle gives the heading toward DestPos; rotation is reset first so the tilt is
			// absolute, not added to a previous shot's rotation.
			float angle = GetAngle(base.transform.position, DestPos) + CommonUtil.GetFlipX(dashRotate, !isRight);
			base.transform.rotation = Quaternion.identity;
			base.transform.Rotate(0f, 0f, angle);
		}
	}

	public void SetLayer(int layer)
	{
		base.gameObject.layer = layer;
	}

	/// <summary>
	/// Returns the heading in degrees from Atan2; from (0,0) to (1,1) this is 45.
	/// </summary>
	private float GetAngle(Vector3 vStart, Vector3 vEnd)
	{
		Vector3 vector = vEnd - vStart;
		return Mathf.Atan2(vector.y, vector.x) * Mathf.Rad2Deg;
	}

	public void AniStart()
	{
		CURRENT_MOVE_STATE = true;
	}

	/// <summary>
	/// Disabling and re-enabling the collider makes the physics engine re-register overlaps, so a
	/// character already inside the trigger can raise OnTriggerEnter2D again after a hit.
	/// </summary>
	public void ResetCollider()
	{
		if ((bool)BulletRigidbody)
		{
			BulletRigidbody.simulated = true;
			if (BulletRigidbody.IsSleeping())
			{
				BulletRigidbody.WakeUp();
			}
		}
		bCollider.enabled = false;
		bCollider.enabled = true;
	}

	private void OnTriggerEnter2D(Collider2D coll)
	{
		// Hits are ignored until InitState has set an owner, and also for colliders without a
		// parent or belonging to the owner itself.
		if (CharBase == null)
		{
			return;
		}
		if (coll.gameObject.transform.parent == null)
		{
			return;
		}
		if (CharBase == coll.gameObject.transform.parent.GetComponent<CharacterBase>())
		{
			return;
		}
		// While this condition count is positive the side roles are reversed: OUR_TAG is matched
		// and a player's next destination comes from PlayerMonsters.
		if (CharBase.ConditionList[6].count > 0)
		{
			if (!coll.tag.Equals(CharBase.OUR_TAG) || !coll.gameObject.transform.parent.gameObject.activeInHierarchy || !CharBase.AttackObj.GetAttackState() || coll.gameObject.transform.parent.GetComponent<CharacterBase>().monster.GetBattleWaveIndex() != TargetIndex)
			{
				return;
			}
			PenetrateCount--;
			if (PenetrateCount < 1)
			{
				// The final hit uses a 0.5 sub-rate on the attack, reset right after Attacked so
				// later attacks use the normal value. With PenetrateCount 3, hits one and two use
				// the normal value and retarget, hit three uses the sub-rate and finishes.
				CharBase.AttackObj.SetTempDamageNormalSubRate(0.5f);
			}
			bool bIsKill = coll.gameObject.transform.parent.GetComponent<CharacterBase>().Attacked(CharBase.AttackObj);
			if (PenetrateCount < 1)
			{
				CharBase.AttackObj.ResetTempDamageNormal();
			}
			ResetCollider();
			if (PenetrateCount < 1)
			{
				CharBase.ResetTarget(bIsKill);
				CharBase.AttackObj.ResetOneTimeState();
				Finish();
				return;
			}
			// The nearest target is preferred; if it is the one just hit, the second entry is
			// taken, and with no alternative the bullet ends.
			List<int> targetList = Singleton<Manager_StagePlay>.Instance.FindTargetListByClose(CharBase, base.transform, 2);
			if (targetList == null || targetList.Count == 0)
			{
				CharBase.ResetTarget(bIsKill);
				CharBase.AttackObj.ResetOneTimeState();
				Finish();
				return;
			}
			if (TargetIndex == targetList[0])
			{
				if (targetList.Count > 1)
				{
					TargetIndex = targetList[1];
				}
				else
				{
					CharBase.ResetTarget(bIsKill);
					CharBase.AttackObj.ResetOneTimeState();
					Finish();
				}
			}
			else
			{
				TargetIndex = targetList[0];
			}
			if (CharBase.IS_PLAYER)
			{
				if (TargetIndex > -1 && Singleton<Manager_StagePlay>.Instance.PlayerMonsters.Count > TargetIndex && Singleton<Manager_StagePlay>.Instance.PlayerMonsters[TargetIndex] != null)
				{
					DestPos = new Vector3(Singleton<Manager_StagePlay>.Instance.PlayerMonsters[TargetIndex].transform.position.x, Singleton<Manager_StagePlay>.Instance.PlayerMonsters[TargetIndex].transform.position.y + 0.3f, Singleton<Manager_StagePlay>.Instance.PlayerMonsters[TargetIndex].transform.position.z);
				}
				else
				{
					CharBase.ResetTarget(bIsKill);
					CharBase.AttackObj.ResetOneTimeState();
					Finish();
				}
			}
			else if (TargetIndex > -1 && Singleton<Manager_StagePlay>.Instance.EnemyMonsters.Count > TargetIndex && Singleton<Manager_StagePlay>.Instance.EnemyMonsters[TargetIndex] != null)
			{
				DestPos = new Vector3(Singleton<Manager_StagePlay>.Instance.EnemyMonsters[TargetIndex].transform.position.x, Singleton<Manager_StagePlay>.Instance.EnemyMonsters[TargetIndex].transform.position.y + 0.3f, Singleton<Manager_StagePlay>.Instance.EnemyMonsters[TargetIndex].transform.position.z);
			}
			else
			{
				CharBase.ResetTarget(bIsKill);
				CharBase.AttackObj.ResetOneTimeState();
				Finish();
			}
		}
		else
		{
			// Normal case: only colliders tagged ENEMY_TAG, whose parent is active, while the
			// attack state is on and whose wave index equals TargetIndex, count as a hit.
			if (!coll.tag.Equals(CharBase.ENEMY_TAG) || !coll.gameObject.transform.parent.gameObject.activeInHierarchy || !CharBase.AttackObj.GetAttackState() || coll.gameObject.transform.parent.GetComponent<CharacterBase>().monster.GetBattleWaveIndex() != TargetIndex)
			{
				return;
			}
			PenetrateCount--;
			if (PenetrateCount < 1)
			{
				CharBase.AttackObj.SetTempDamageNormalSubRate(0.5f);
			}
			bool bIsKill = coll.gameObject.transform.parent.GetComponent<CharacterBase>().Attacked(CharBase.AttackObj);
			if (PenetrateCount < 1)
			{
				CharBase.AttackObj.ResetTempDamageNormal();
			}
			ResetCollider();
			if (PenetrateCount < 1)
			{
				CharBase.ResetTarget(bIsKill);
				CharBase.AttackObj.ResetOneTimeState();
				Finish();
				return;
			}
			// Same retargeting as above, but with the usual sides: a player's bullet looks up
			// EnemyMonsters.
			List<int> targetList = Singleton<Manager_StagePlay>.Instance.FindTargetListByClose(CharBase, base.transform, 2);
			if (targetList == null || targetList.Count == 0)
			{
				CharBase.ResetTarget(bIsKill);
				CharBase.AttackObj.ResetOneTimeState();
				Finish();
				return;
			}
			if (TargetIndex == targetList[0])
			{
				if (targetList.Count > 1)
				{
					TargetIndex = targetList[1];
				}
				else
				{
					CharBase.ResetTarget(bIsKill);
					CharBase.AttackObj.ResetOneTimeState();
					Finish();
				}
			}
			else
			{
				TargetIndex = targetList[0];
			}
			if (CharBase.IS_PLAYER)
			{
				if (TargetIndex > -1 && Singleton<Manager_StagePlay>.Instance.EnemyMonsters.Count > TargetIndex && Singleton<Manager_StagePlay>.Instance.EnemyMonsters[TargetIndex] != null)
				{
					DestPos = new Vector3(Singleton<Manager_StagePlay>.Instance.EnemyMonsters[TargetIndex].transform.position.x, Singleton<Manager_StagePlay>.Instance.EnemyMonsters[TargetIndex].transform.position.y + 0.3f, Singleton<Manager_StagePlay>.Instance.EnemyMonsters[TargetIndex].transform.position.z);
				}
				else
				{
					CharBase.ResetTarget(bIsKill);
					CharBase.AttackObj.ResetOneTimeState();
					Finish();
				}
			}
			else if (TargetIndex > -1 && Singleton<Manager_StagePlay>.Instance.PlayerMonsters.Count > TargetIndex && Singleton<Manager_StagePlay>.Instance.PlayerMonsters[TargetIndex] != null)
			{
				DestPos = new Vector3(Singleton<Manager_StagePlay>.Instance.PlayerMonsters[TargetIndex].transform.position.x, Singleton<Manager_StagePlay>.Instance.PlayerMonsters[TargetIndex].transform.position.y + 0.3f, Singleton<Manager_StagePlay>.Instance.PlayerMonsters[TargetIndex].transform.position.z);
			}
			else
			{
				CharBase.ResetTarget(bIsKill);
				CharBase.AttackObj.ResetOneTimeState();
				Finish();
			}
		}
	}

	/// <summary>
	/// The checks use Unity's overloaded null comparison, so a destroyed owner or object also
	/// returns early; the pool key is the owner's monster index.
	/// </summary>
	public void Finish()
	{
		if (!(CharBase != null) || !(CharBase.gameObject != null) || !(base.gameObject != null))
		{
			return;
		}
		SingletonForSimplePool<PoolBulletBase>.Instance.RemoveItem(CharBase.monster.GetMonsterDicIndex(), base.gameObject);
	}
}
