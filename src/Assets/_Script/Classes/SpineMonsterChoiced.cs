/*
 * Keeps a Spine monster alternating between idle and walk: each cycle of 200 to 399 frames loops
 * idle with a 20% chance, otherwise walk. The time scale is the inverse of Time.timeScale, so the
 * monster animates at normal speed whatever the global game speed.
 */
using UnityEngine;

public class SpineMonsterChoiced : MonoBehaviour {

	public int change_control_counter = 0;

	public int control_counter = 0;

	public string _state 			= AniHelper.ANIMATION_IDLE;

	void Start()
	{
		control_counter = 0;

		if (GetComponent<Spine.Unity.SkeletonAnimation>().state != null)
		{
			GetComponent<Spine.Unity.SkeletonAnimation>().state.TimeScale = 1f / Time.timeScale;
		}
	}

	void OnEnable()
	{
		if (GetComponent<Spine.Unity.SkeletonAnimation>().state != null)
		{
			GetComponent<Spine.Unity.SkeletonAnimation>().state.TimeScale = 1f / Time.timeScale;
		}
	}

	void Update()
	{
		control_counter ++;

		if (control_counter == 1)
		{
			if (UnityEngine.Random.Range(0, 100) < 20)
			{
				_state = AniHelper.ANIMATION_IDLE;

			}
			else
			{
				_state = AniHelper.ANIMATION_WALK;

			}

			GetComponent<Spine.Unity.SkeletonAnimation>().state.SetAnimation(0,_state, true);
			GetComponent<Spine.Unity.SkeletonAnimation>().state.TimeScale = 1f / Time.timeScale;

			change_control_counter = Random.Range (200, 400);
		}

		// 컨트롤할 프레임의 수 정하기
		if (control_counter == change_control_counter)
		{
			control_counter = 0;
		}
	}
}
