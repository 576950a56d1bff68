/*
 * Plays a Spine coin animation, then flies the coin to the menu gold icon and returns it to the
 * pool. SetInit resets the state, rebinds the Spine event handler, and scales the animation and
 * flight speed to StatesBuff.SPEED_GRADE. The "spread" event starts the flight in Update, and
 * Finish credits the stored reward as gold.
 */
using UnityEngine;
using Spine;
using Spine.Unity;

public class EffectCoin : MonoBehaviour
{
	public SkeletonAnimation _Spine;

	private int ani_control_counter;		// 이펙트 제거 체크
	private bool absorb_go;					// true 부르면 날라간다 ^^
	private int check_frame;				// 적정 조각수

	private Transform targetTrans;

	private int rewardType;
	private ulong rewardValue;

	private float step = 1.0f;
	private float speed = 1.0f;

	void Update()
	{
		// The coin goes back to the pool once it is within 0.001 of the icon; this path doesn't
		// credit the reward.
		if (absorb_go && targetTrans)
		{
			step = speed * Time.deltaTime;

			transform.position = Vector2.MoveTowards(transform.position, targetTrans.position, step);

			if (Vector2.Distance(transform.position, targetTrans.position) < 0.001)
			{
				SingletonForSimplePool<PoolEffectCoin>.Instance.RemoveItem(gameObject);
			}
		}
	}

	void HandleEvent(TrackEntry entry, Spine.Event e)
	{
		if (e.Data.Name.Equals("spread"))
		{
			absorb_go = true;
		}
	}

	//==================================
	//	이펙트 스타트시 호출
	//==================================
	public void SetInit(ulong value)
	{
		rewardValue = value;

		ani_control_counter = 0;
		absorb_go = false;
		step = 1.0f;

		targetTrans = Manager_Menu.Instance.GoldIcon;

		_Spine.Initialize(true);

		// Removing the handler before adding it keeps a reused pooled coin from handling each
		// event twice.
		_Spine.state.Event -= HandleEvent;
		_Spine.state.Event += HandleEvent;

		// Higher grades speed up both the animation and the flight, e.g. 250 gives timeScale 3 and
		// speed 30; unlisted grades fall back to the values for 100.
		switch (StatesBuff.SPEED_GRADE)
		{
		case 100:
			check_frame = 80;
			speed = 10.0f;
			_Spine.timeScale = 1.0f;
			break;
		case 150:
			check_frame = 40;
			speed = 20.0f;
			_Spine.timeScale = 2.0f;
			break;
		case 250:
			check_frame = 27;
			speed = 30.0f;
			_Spine.timeScale = 3.0f;
			break;
		case 500:
			check_frame = 20;
			speed = 40.0f;
			_Spine.timeScale = 4.0f;
			break;
		default:
			check_frame = 80;
			speed = 10.0f;
			_Spine.timeScale = 1.0f;
			break;
		}
	}

	public void Finish(int type)
	{
		StatesResources.IncomeGold(rewardValue);
		gameObject.SetActive(false);
	}
}
