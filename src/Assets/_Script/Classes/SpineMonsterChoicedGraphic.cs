/*
 * Runs the same idle/walk cycle as SpineMonsterChoiced, but for a UI SkeletonGraphic: every 200 to
 * 399 frames it loops idle (20%) or walk (80%), with the time scale inverted against
 * Time.timeScale so global speed changes do not affect it.
 */
using UnityEngine;
using Spine.Unity;

public class SpineMonsterChoicedGraphic : MonoBehaviour {

	private int change_control_counter = 0;

	private int control_counter = 0;

	private string _state 			= AniHelper.ANIMATION_IDLE;

	void Start()
	{
		control_counter = 0;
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

			GetComponent<SkeletonGraphic>().AnimationState.SetAnimation(0, _state, true);
			GetComponent<SkeletonGraphic>().AnimationState.TimeScale = 1/Time.timeScale;

			change_control_counter = Random.Range (200, 400);
		}

		// 컨트롤할 프레임의 수 정하기
		if (control_counter == change_control_counter)
		{
			control_counter = 0;
		}
	}
}
