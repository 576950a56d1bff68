/*
 * Moves a two-bat projectile toward a fixed point at 2 units per second once AniStart is called,
 * while the two ColliderBullet children receive the same launch data and handle their own
 * behaviour. Disabling the object clears the move flag, so a pooled instance stays still until
 * AniStart runs again, and animation event 0 returns it to PoolBulletBase.
 */
using UnityEngine;

public class BulletBaseVampire : MonoBehaviour
{
	public ColliderBullet Bat1;

	public ColliderBullet Bat2;

	private bool CURRENT_MOVE_STATE;

	private Vector2 TargetPos;

	private CharacterBase CharBase;

	private void OnDisable()
	{
		CURRENT_MOVE_STATE = false;
	}

	private void Update()
	{
		if (CURRENT_MOVE_STATE)
		{
			base.transform.position = Vector2.MoveTowards(base.transform.position, TargetPos, 2f * Time.deltaTime);
		}
	}

	public void AniHandleEvent(int eventType)
	{
		if (eventType == 0)
		{
			SingletonForSimplePool<PoolBulletBase>.Instance.RemoveItem(CharBase.monster.GetMonsterDicIndex(), base.gameObject);
		}
	}

	public void InitState(Vector3 startPos, Vector3 destPos, int flyType, bool flyLrDirection, CharacterBase charbase)
	{
		TargetPos = destPos;
		// Facing picks a mirrored scale with a 15 degree tilt, or the normal scale with a 160
		// degree tilt, both added to the heading toward destPos.
		if (flyLrDirection)
		{
			float angle = GetAngle(startPos, destPos) + 15f;
			base.transform.localScale = new Vector3(-0.6f, 0.6f, 1f);
			base.transform.rotation = Quaternion.Euler(0f, 0f, angle);
		}
		else
		{
			float angle = GetAngle(startPos, destPos) + 160f;
			base.transform.localScale = new Vector3(0.6f, 0.6f, 1f);
			base.transform.rotation = Quaternion.Euler(0f, 0f, angle);
		}
		CharBase = charbase;
		base.transform.position = startPos;
		// Each bat also gets the owner's monster index, the same key the pool uses.
		Bat1.InitState(startPos, destPos, flyType, flyLrDirection, charbase, charbase.monster.GetMonsterDicIndex());
		Bat2.InitState(startPos, destPos, flyType, flyLrDirection, charbase, charbase.monster.GetMonsterDicIndex());
	}

	public void SetLayer(int layer)
	{
		base.gameObject.layer = layer;
	}

	private float GetAngle(Vector3 vStart, Vector3 vEnd)
	{
		Vector3 vector = vEnd - vStart;
		return Mathf.Atan2(vector.y, vector.x) * Mathf.Rad2Deg;
	}

	public void AniStart()
	{
		CURRENT_MOVE_STATE = true;
		// The bats are activated before their AniStart calls.
		Bat1.gameObject.SetActive(true);
		Bat2.gameObject.SetActive(true);
		Bat1.AniStart();
		Bat2.AniStart();
	}
}
