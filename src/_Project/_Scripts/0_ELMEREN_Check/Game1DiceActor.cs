/*
 * Moves the dice game's board piece one tile at a time along GameVariables.HERO_PATH, plays the
 * Spine clip that fits the tile it lands on, and reports back to the owning Game1_Dice through
 * FinishMoveActor. InitState must have run first so ParentObj is set, and Game1_Dice must already
 * have committed HERO_PATH and the post-warp DICE_SELECTED_POS. Warps are finished through Spine
 * events: the warp clip's end event calls ShowActor, and the reverse warp's end event completes
 * the turn.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Spine;
using Spine.Unity;

public class Game1DiceActor : MonoBehaviour
{

	private string Tmp_Indicate;
	private string Tmp_Indicate2;
	private Vector3 StartPos;
	private Vector3 DestPos;
	private Vector3 OffsetPos;

	public SkeletonGraphic _Spine; 
	[HeaderAttribute("Animation")]
	public AnimationReferenceAsset	chest;
	public AnimationReferenceAsset	idle;
	public AnimationReferenceAsset	jump;
	public AnimationReferenceAsset	treasure;
	public AnimationReferenceAsset	warp;
	public AnimationReferenceAsset	warpreverse;
	AnimationReferenceAsset targetAnimation;

	/// <summary>
	/// Vertical lift added above every tile except CONST_CENTER_INDEX, which uses the larger
	/// CONST_CENTER_OFFSET; InitActor, CoMoveActor and ShowActor all choose between the two the
	/// same way.
	/// </summary>
	private Vector3 CONST_OFFSET = new Vector3(0, 8, 0);
	private Vector3 CONST_CENTER_OFFSET = new Vector3(0, 40, 0);
	private const int CONST_CENTER_INDEX = 22;

	private bool MovingSpineState	= false;

	/// <summary>
	/// Set only when the path ends on the center tile; it is passed to FinishMoveActor so the
	/// reward popup waits for a fade.
	/// </summary>
	private bool IS_SPECIAL_REWARD 	= false;
	private Transform ShowTrans		= null;

	private Game1_Dice ParentObj = null;

	private void Start()
    {
        // HandleEvent is the hook that moves chest, treasure and warp clips on to idle or to
        // ShowActor when their end events fire.
        _Spine.AnimationState.Event += HandleEvent;
    }

    public void InitState(Game1_Dice parentObj)
	{
		// InitActor reads GameVariables.MoveTileTrans, so Game1_Dice must fill that array before
		// calling this.
		ParentObj = parentObj;
		InitActor();

	}

	public void StartMoveActor()
	{
		// The landing tile is resolved in this callback. For warp tiles ResultAction returns
		// false, and FinishMoveActor is then called later by the reverse-warp end event instead of
		// here.
		StartCoroutine(CoMoveActor((bool ret) =>
		{
			if(ResultAction())
			{
				ParentObj.FinishMoveActor(IS_SPECIAL_REWARD);
			}

		}));
	}

	private IEnumerator CoMoveActor(System.Action<bool> onComplete)
	{
		targetAnimation = jump;
		// Length of the jump clip at normal speed; each movement step waits time / 40 seconds,
		// while SetAnimation plays the clip itself at double speed.
		float time = targetAnimation.Animation.Duration;

		int maxCount = 0;

		for(int i = 0; i < GameVariables.HERO_PATH.Count; i++)
		{
			SoundManager.Instance.FxDiceMove();

			SetAnimation();
			StartPos = transform.localPosition;
			// The center tile gets the larger lift. For example, tile 22 at local (0,100,0) is
			// targeted at (0,140,0) rather than (0,108,0).
			if (GameVariables.HERO_PATH[i] == CONST_CENTER_INDEX)
			{
				DestPos = GameVariables.MoveTileTrans[GameVariables.HERO_PATH[i]].localPosition + CONST_CENTER_OFFSET;
			}
			else
			{
				DestPos = GameVariables.MoveTileTrans[GameVariables.HERO_PATH[i]].localPosition + CONST_OFFSET;
			}

			OffsetPos = DestPos - StartPos;
			
			maxCount = 0;
			
			yield return new WaitForSeconds(0.1f);
			while(maxCount < 40 )
			{
				// Each step adds one seventh of the hop, so the seventh step reaches DestPos up to
				// float rounding and the distance check ends the loop; the check uses only x and y
				// through Vector2, and maxCount caps the loop at 40 steps.
				transform.localPosition += (OffsetPos / 7.0f);
				if(Vector2.Distance(transform.localPosition, DestPos) < 0.001f)
				{
				    break;
				}
				
				yield return new WaitForSeconds(time / 40.0f);
				maxCount++;
			}
			// Starts the landed tile's Animator, pauses, then turns the piece to face the
			// direction that tile uses.
			ParentObj.TileScript[GameVariables.HERO_PATH[i]].StartMove();
			yield return new WaitForSeconds(0.2f);
			UpdateFlip(GameVariables.HERO_PATH[i]);
		}
		targetAnimation = idle;
		SetAnimation();
		onComplete.Invoke(true);
	}

	/// <summary>
	/// Acts on the last path tile, which is the landing tile before any warp. Tiles 3, 9, 12, 16,
	/// 20, 21, 23 and 24 start the warp and return false. The center tile plays the treasure clip
	/// and sets IS_SPECIAL_REWARD. The unlisted tiles 4, 7, 11 and 18 play the chest clip and
	/// reward sound. The other tiles do nothing here.
	/// </summary>
	public bool ResultAction()
	{
		bool retVal = true;

		IS_SPECIAL_REWARD = false;
		switch (GameVariables.HERO_PATH[GameVariables.HERO_PATH.Count-1])
		{
		case 3:
		case 9:
		case 12:
		case 16:
			// ShowTrans is the tile the piece reappears on. DICE_SELECTED_POS already holds the
			// warp target that Game1_Dice.SetHeroPath picked, which for these tiles is 0, 5, 10 or
			// 15.
			ShowTrans = GameVariables.MoveTileTrans[GameVariables.DICE_SELECTED_POS];

			HideActor();
			SoundManager.Instance.FxDiceWarp();
			retVal = false;
			break;
		
		case 1:
		case 2:
		case 6:
		case 8:
		case 13:
		case 14:
		case 17:
		case 19:
			break;

		case 20:
		case 21:
		case 23:
		case 24:
			// For these inner tiles SetHeroPath has already set the warp target to tile 0.
			ShowTrans = GameVariables.MoveTileTrans[GameVariables.DICE_SELECTED_POS];
			
			HideActor();
			SoundManager.Instance.FxDiceWarp();
			retVal = false;
			break;

		case CONST_CENTER_INDEX:
			IS_SPECIAL_REWARD = true;
			targetAnimation = treasure;
			SetAnimation();
			break;

		case 10:
			break;

		case 0:
		case 5:
		case 15:
			break;

		default:
			targetAnimation = chest;
			SetAnimation();
			SoundManager.Instance.FxDiceRewardNormal();
			break;
		}

		return retVal;
	}

	private void HideActor()
	{
		targetAnimation = warp;
		SetAnimation();
	}

	/// <summary>
	/// Runs on the warp end event: plays the reverse warp and teleports the piece onto ShowTrans,
	/// using the same offset rule as CoMoveActor.
	/// </summary>
	private void ShowActor()
	{
		targetAnimation = warpreverse;
		SetAnimation();

		if(GameVariables.DICE_SELECTED_POS == CONST_CENTER_INDEX)
		{
			transform.localPosition = ShowTrans.localPosition + CONST_CENTER_OFFSET;
		}
		else
		{
			transform.localPosition = ShowTrans.localPosition + CONST_OFFSET;
		}
	}


	private void InitActor()
	{
		if (GameVariables.DICE_SELECTED_POS == CONST_CENTER_INDEX){
			transform.localPosition = GameVariables.MoveTileTrans[GameVariables.DICE_SELECTED_POS].localPosition + CONST_CENTER_OFFSET;
		}
		else
		{
			transform.localPosition = GameVariables.MoveTileTrans[GameVariables.DICE_SELECTED_POS].localPosition + CONST_OFFSET;
		}
		UpdateFlip(GameVariables.DICE_SELECTED_POS);
	}

	/// <summary>
	/// Tiles 0-4 and 15-19 mirror the Spine graphic horizontally and tiles 5-14 restore normal
	/// scale. Tiles 20-24 match no case, so the piece keeps the facing it already had.
	/// </summary>
	private void UpdateFlip(int position)
	{
		switch (position)
		{
		case 0:
		case 1:
		case 2:
		case 3:
		case 4:
		case 15:
		case 16:
		case 17:
		case 18:
		case 19:
			_Spine.gameObject.transform.localScale = new Vector3(-1, 1, 1);
			break;

		case 5:
		case 6:
		case 7:
		case 8:
		case 9:
		case 10:
		case 11:
		case 12:
		case 13:
		case 14:
			_Spine.gameObject.transform.localScale = new Vector3(1, 1, 1);
			break;
		}
	}

	/// <summary>
	/// Only the idle clip loops; the jump clip is played at twice its normal speed.
	/// </summary>
	private void SetAnimation()
	{
		if (jump == targetAnimation) {
			_Spine.AnimationState.SetAnimation(0, targetAnimation, (targetAnimation == idle)).timeScale = 2f;
		} else {
			_Spine.AnimationState.SetAnimation(0, targetAnimation, (targetAnimation == idle));
		}
	}
	
	/// <summary>
	/// Chest and treasure end events return the piece to idle. The warp end event chains into
	/// ShowActor. The reverse-warp end event fixes the facing, idles, and ends the turn with no
	/// special reward.
	/// </summary>
	private void HandleEvent (TrackEntry entry, Spine.Event e) 
	{
		if(e.Data.Name.Equals("dicegame_cha_chest_end"))
		{
			targetAnimation = idle;
			SetAnimation();
		}
		else if(e.Data.Name.Equals("dicegame_cha_jump_end"))
		{
			MovingSpineState = false;
		}
		else if(e.Data.Name.Equals("dicegame_cha_treasure_end"))
		{
			targetAnimation = idle;
			SetAnimation();
		}
		else if(e.Data.Name.Equals("dicegame_cha_warp_end"))
		{
			ShowActor();
		}
		else if(e.Data.Name.Equals("dicegame_cha_warpreverse_end"))
		{
			UpdateFlip(GameVariables.DICE_SELECTED_POS);
			targetAnimation = idle;
			SetAnimation();
			
			ParentObj.FinishMoveActor(false);
		}

	}
}
