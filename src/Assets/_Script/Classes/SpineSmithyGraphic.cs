/*
 * Plays the smithy hammer animation and reacts to its Spine events. Hit events play a sound, and a
 * manufacture or upgrade end event switches to a one-shot success or failure animation. That
 * animation's own end event calls Finish on the parent. The handler is attached in Start, and
 * SetParent must have run before a final event arrives.
 */
using UnityEngine;
using Spine;
using Spine.Unity;

public class SpineSmithyGraphic : MonoBehaviour {

	public SkeletonGraphic _Spine;

	private SpineSmithyBase Parent;

	private int    CurrentCount = 0;
	private bool IsSuccess;

	void Start()
	{
		CurrentCount = 0;
		_Spine.AnimationState.Event += HandleEvent;
	}

	public void SetParent(SpineSmithyBase parent, bool isSuccess = true, bool isFast = false)
	{
		Parent = parent;
		IsSuccess = isSuccess;

		// Fast mode plays every following animation at double speed.
		if(isFast)
		{
			_Spine.AnimationState.TimeScale = 2;
		}
		else
		{
			_Spine.AnimationState.TimeScale = 1;
		}
	}

	void HandleEvent (Spine.TrackEntry entry, Spine.Event e) {
		if(e.Data.Name.Equals("hit"))
		{
			SoundManager.Instance.FxSmithyHit();
		}
		else if(e.Data.Name.Equals("smithy_manufacture_end"))
		{
			_Spine.AnimationState.SetAnimation(0, "special_smithy_manufacture_success", false);
		}
        else if (e.Data.Name.Equals("smithy_upgrade_end"))
        {
            // Chosen by the flag passed to SetParent; manufacture always ends in the success
            // animation.
            if (IsSuccess)
            {
				_Spine.AnimationState.SetAnimation(0, "special_smithy_upgrade_success", false);
            }
            else
            {
				_Spine.AnimationState.SetAnimation(0, "special_smithy_upgrade_fail", false);
            }
        }
		else if(e.Data.Name.Equals("special_smithy_manufacture_success_end"))
		{
			Parent.Finish();
		}
        else if (e.Data.Name.Equals("special_smithy_upgrade_fail_end"))
        {
			Parent.Finish();
        }
        else if (e.Data.Name.Equals("special_smithy_upgrade_success_end"))
        {
			Parent.Finish();
        }
	}
}
