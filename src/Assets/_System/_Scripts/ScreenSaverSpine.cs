/*
 * Walks a Spine character back and forth and switches it between walking and sleeping. OnEnable
 * resets state and schedules ChangeAni every 10 seconds, starting at once, and OnDisable cancels
 * it. Update moves the character one unit per frame while walking and turns it at x = ±300.
 */
using UnityEngine;
using Spine.Unity;
using Spine;


public class ScreenSaverSpine : MonoBehaviour {

	const string ANI_NONE = "none";
	const string ANI_WALK_1 = "walk1";
	const string ANI_WALK_2 = "walk2";
	const string ANI_SLEEP_1 = "sleep1";

	const string SKIN_WALK = "walk";
	const string SKIN_SLEEP = "sleep";

	private SkeletonAnimation _Spine;

	private string _state     = ANI_WALK_1;
	private string _stateBefore = ANI_NONE;

	private bool _moveState = true;
	private bool _flipState = true;

	Vector3 offset = new Vector3 (1, 0, 0);

	Vector3 FLIP_X_RIGHT 	= new Vector3 (50, 50, 0);
	Vector3 FLIP_X_LEFT 	= new Vector3 (-50, 50, 0);

	void OnEnable()
	{
		_state = ANI_WALK_1;
		_stateBefore = ANI_NONE;

		_moveState = true;
		_flipState = true;

		_Spine = GetComponent<SkeletonAnimation> ();
		_Spine.initialSkinName = SKIN_WALK;   
		ChangFlip(_flipState);
		InvokeRepeating ("ChangeAni", 0, 10);
	}

	void OnDisable()
	{
		CancelInvoke ();
	}
		
	void Update () {

		if (_moveState)
		{
			if (_flipState)
			{
				transform.localPosition += offset;
				if (transform.localPosition.x > 300)
				{
					ChangFlip (false);
				}
			}
			else
			{
				transform.localPosition -= offset;
				if (transform.localPosition.x < -300)
				{
					ChangFlip (true);
				}
			}
		}
	}

	void ChangFlip (bool isRight)
	{
		_flipState = isRight;

		// Moving right uses a negative x scale, so the sprite is mirrored; moving left uses +50.
		if (isRight)
		{
			transform.localScale = FLIP_X_LEFT;
		}
		else
		{
			transform.localScale = FLIP_X_RIGHT;
		}
	}

	void ChangeAni()
	{
		// The second roll is separate, so walk1 gets 25%, walk2 gets 75% of 50% = 37.5%, and sleep
		// gets the remaining 37.5%, which also stops movement.
		if (UnityEngine.Random.Range (0, 100) < 25)
		{
			_state = ANI_WALK_1;
			_Spine.skeleton.SetSkin (SKIN_WALK);
			_moveState = true;
		}
		else if (UnityEngine.Random.Range (0, 100) < 50)
		{
			_state = ANI_WALK_2;
			_Spine.skeleton.SetSkin (SKIN_WALK);
			_moveState = true;
		}
		else 
		{
			_state = ANI_SLEEP_1;
			_Spine.skeleton.SetSkin (SKIN_SLEEP);               
			_moveState = false;
		}
		_Spine.state.SetAnimation(0, _state, true);
	}
}
