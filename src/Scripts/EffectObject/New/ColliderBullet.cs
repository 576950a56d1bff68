/*
 * Moves a pooled projectile from a start point to a destination and applies its owner's attack on
 * contact. InitState places and orients the bullet and selects one of three flight modes. Update
 * moves the bullet only after AniStart has switched movement on, and it calls Finish once the
 * bullet is within 0.01 of the destination. A trigger contact with a valid target calls Attacked
 * and resets the owner's target and one-time state. Finish then returns the object to the pool or
 * deactivates it.
 */
using UnityEngine;

public class ColliderBullet : MonoBehaviour
{
	public Sprite FinishSprite;

	private CharacterBase CharBase;
	private int DicIndexForPool;
	private int Fly_Type;
	private bool IS_START = true;

	//for movetowards
	private Vector3 StartPos;
	private Vector3 DestPos;
	private float StartTime;
	private float step = 1.0f;
	// for slerp
	private bool CURRENT_MOVE_STATE;
	private Vector3 center;
	private Vector3 startPosRelCenter;
	private Vector3 destPosRelCenter;
	private float fracComplete;
	private float Circle_value = 1.0f;
	private float Circle_rate = 1.0f;

	/// <summary>
	/// Both the skeleton-load event and the finish event end the bullet.
	/// </summary>
	public void AniHandleEvent(int eventType)
	{
		if (eventType == (int)MCNS.BulletEvent.Animator_SkeletonLoad ||
			eventType == (int)MCNS.BulletEvent.Bullet_Finish)
		{
			Finish();
		}
	}

	void Update()
	{
		if (CURRENT_MOVE_STATE)
		{
			switch (Fly_Type)
			{
			case 0:	// interpolation
				// Lerp moves a fixed fraction of the remaining distance each frame, so the bullet
				// slows as it nears; with a step of 0.1 it keeps 90% of the gap after every frame.
				step = StatesSpeed.BULLET_LERP_ANI_SPEED * Time.deltaTime;
				transform.position = Vector3.Lerp(transform.position, DestPos, step);
				break;
			case 1:	// MoveTowards
				step = StatesSpeed.BULLET_STRAIGHT_ANI_SPEED * Time.deltaTime;
				transform.position = Vector3.MoveTowards(transform.position, DestPos, step);
				break;
			case 2:		// Slerp Circul
				// The arc's center is a tenth of start plus destination, lowered by Circle_rate;
				// e.g. start (0,0,0), destination (4,0,0) and Circle_rate -0.5 give center
				// (0.4,0.5,0).
				Vector3 DestPos_Offset = (StartPos + DestPos) * 0.1f;
				DestPos_Offset -= new Vector3(0.0f, Circle_rate, 0.0f);

				Vector3 startRelCenter = StartPos - DestPos_Offset;
				Vector3 endRelCenter = DestPos - DestPos_Offset;

				// Vector3.Slerp clamps t to 0..1, so after BULLET_SLERP_ANI_SPEED seconds the
				// bullet sits on the destination and the distance test ends it.
				float fracComplete = (Time.time - StartTime) * 1.0f / StatesSpeed.BULLET_SLERP_ANI_SPEED;

				transform.position = Vector3.Slerp(startRelCenter, endRelCenter, fracComplete);
				transform.position += DestPos_Offset;
				transform.Rotate(0, 0, Circle_value * 1.5f);
				break;
			}

			// Only x and y are compared, so a difference in z doesn't delay the finish.
			if (Vector2.Distance(transform.position, DestPos) < 0.01)
			{
				Finish();
			}
		}

	}

	public void InitState(Vector3 startPos, Vector3 destPos, int flyType, bool isRight, CharacterBase charbase, int dicIndexForPool)
	{
		gameObject.layer = charbase.GetColliderLayer();
		CharBase = charbase;

		DicIndexForPool = dicIndexForPool;
		StartTime = Time.time;

		StartPos = startPos;
		DestPos = destPos;

		Fly_Type = flyType;

		float dashY, dashRotate;
		// Index 1003 puts the arc center 1.0 below the midpoint term and tilts the bullet 25
		// degrees; all others raise the center 0.5 and tilt it 45.
		if (charbase.monster.GetMonsterDicIndex() == 1003)
        {
            dashY = 1.0f;
            dashRotate = 25.0f;
        }
		else
        {
			dashY = -0.5f;
			dashRotate = 45.0f;
		}

		Circle_rate = dashY;
		Circle_value = CommonUtil.GetFlipX(1.0f, isRight);

		transform.position = StartPos;
		transform.localScale = new Vector3((CommonUtil.GetFlipX(transform.localScale.x, isRight)), transform.localScale.y, transform.localScale.z);

		if (Fly_Type == 2)
		{
			if (gameObject.GetComponent<SpriteRenderer>() != null)
			{
				gameObject.GetComponent<SpriteRenderer>().flipX = true;
			}

			// Atan2 gives the direction in degrees, e.g. 0 for a target straight right and 90 for
			// one straight up; the tilt is passed through GetFlipX with the facing and then added.
			float startAngle = GetAngle(transform.position, destPos);
			float angle = startAngle + CommonUtil.GetFlipX(dashRotate, !isRight);
			// Resetting first keeps a reused pooled object from adding this turn to an earlier
			// one.
			transform.rotation = Quaternion.identity;
			transform.Rotate(0, 0, angle);
		}
	}

	public void SetLayer(int layer) { this.gameObject.layer = layer; }

	private float GetAngle(Vector3 vStart, Vector3 vEnd)
	{
		Vector3 v = vEnd - vStart;

		return Mathf.Atan2(v.y, v.x) * Mathf.Rad2Deg;
	}

	/// <summary>
	/// Movement never starts for monster index 0.
	/// </summary>
	public void AniStart()
	{
		if (CharBase.monster.GetMonsterDicIndex() == 0)
		{
			CURRENT_MOVE_STATE = false;
		}
		else
		{
			CURRENT_MOVE_STATE = true;
		}
	}

	void OnTriggerEnter2D(Collider2D coll)
	{
		// Contacts are ignored before InitState has set CharBase, for colliders without a parent,
		// and for the shooter's own character.
		if (CharBase == null) return;

		if (coll.gameObject.transform.parent == null) return;

		if (CharBase == coll.gameObject.transform.parent.GetComponent<CharacterBase>()) return;

		// Under sleep the bullet strikes its own side's tag instead.
		if (CharBase.ConditionList[(int)CONDITION_INDEX.SLEEP_INDEX].count > 0)    // 수면시...
		{
			if (coll.tag.Equals(CharBase.OUR_TAG))
			{

				if (coll.gameObject.transform.parent.gameObject.activeInHierarchy)
				{
					if (CharBase.AttackObj.GetAttackState())
					{
						bool isCritical = coll.gameObject.transform.parent.GetComponent<CharacterBase>().Attacked(CharBase.AttackObj);
						CharBase.ResetTarget(isCritical, false);
						CharBase.AttackObj.ResetOneTimeState();
					}
				}

				// The bullet finishes on any contact with the matching tag, even when the target
				// is inactive or the attack state is off.
				Finish();
			}
		}
		else if (coll.tag.Equals(CharBase.ENEMY_TAG))
		{
			if (coll.gameObject.transform.parent.gameObject.activeInHierarchy)
			{
				if (CharBase.AttackObj.GetAttackState())
				{
					bool isCritical = coll.gameObject.transform.parent.GetComponent<CharacterBase>().Attacked(CharBase.AttackObj);
					CharBase.ResetTarget(isCritical, false);
					CharBase.AttackObj.ResetOneTimeState();
				}
			}

			Finish();
		}
	}

	public void Finish()
	{
		// Index 0 objects are only deactivated. Other objects get FinishSprite when both a
		// renderer and that sprite exist, and are then returned to the pool slot given by
		// DicIndexForPool.
		if (CharBase.monster.GetMonsterDicIndex() == 0)
		{
			gameObject.SetActive(false);
		}
		else
		{
			if (gameObject.GetComponent<SpriteRenderer>() && FinishSprite)
			{
				gameObject.GetComponent<SpriteRenderer>().sprite = FinishSprite;
			}

			SingletonForSimplePool<PoolBulletBase>.Instance.RemoveItem(DicIndexForPool, gameObject);
		}
	}
}
