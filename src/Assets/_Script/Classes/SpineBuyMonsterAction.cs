/*
 * Shows a looping preview of a randomly chosen monster, driven by frame counters in Update. Each
 * cycle lasts 100 to 199 frames and starts by looping a random animation. Once every five cycles,
 * a new monster skeleton is swapped in, the parent object is squashed vertically and grown back,
 * and the summon effect is turned on. control_counter counts frames within a cycle,
 * change_control_counter holds the cycle length, and change_monster_control_counter counts cycles
 * until the next swap.
 */
using UnityEngine;
using Spine.Unity;

public class SpineBuyMonsterAction : MonoBehaviour {

	private int change_control_counter = 0;

	private int control_counter = 0;

	private int change_monster_control_counter = 0;

	public string _state 			= AniHelper.ANIMATION_IDLE;

	public SkeletonAnimation spineMonster;

	public GameObject SPObj;
	public GameObject SummonEffect;

	public GameObject _ParentMonsterBuySPObj;

	private bool spawn_ok = false;
	
	private int CurrentMonsterIndex = -1;

	private float MAX_SCALE = 0.72f;

	void Start()
	{
		control_counter = 0;
		change_monster_control_counter = 0;
	}

	void OnEnable()
	{
		if (GetComponent<SkeletonAnimation>().state != null)
		{
			GetComponent<SkeletonAnimation>().state.TimeScale = 1;
		}
	}

	void Update()
	{
		control_counter ++;

		if (control_counter == 1)
		{
			if (change_monster_control_counter == 0)
			{
				spineMonster.initialSkinName = "normal";

				int mon = Monster.GetRandomIndexDicHero (-1);

				var count1 = 0;

				// Rerolls while the pick equals the monster already shown, giving up after seven
				// draws so a one-entry pool cannot loop forever.
				while (CurrentMonsterIndex == mon)
				{
					if (count1 > 5) {
						break;
					}
					mon = Monster.GetRandomIndexDicHero (-1);
					count1++;
				}

				CurrentMonsterIndex = mon;

				spineMonster.skeletonDataAsset = SpriteManager.Instance.SkletonData [mon];
				spineMonster.Initialize (true);

				if (!spawn_ok)
				{
					// Collapses the parent to 0.1 height; the block below grows it 0.05 per frame,
					// so 0.1 reaches 0.75 after 13 frames and is then clamped to 0.72.
					_ParentMonsterBuySPObj.transform.localScale = new Vector3 (MAX_SCALE, 0.1f, 1);
					spawn_ok = true;
				}
					
				SummonEffect.SetActive(true);

			}

			int ani = UnityEngine.Random.Range(0, 4);
			// Monster index 20 never gets the skill-cast animation; that roll becomes attack
			// instead.
			if (CurrentMonsterIndex == 20 && ani == 3)
				ani = 2;

			switch(ani)
			{				
			case 0:
				_state = AniHelper.ANIMATION_IDLE;
				break;
			case 1:
				_state = AniHelper.ANIMATION_WALK;
				break;
			case 2:
				_state = AniHelper.ANIMATION_ATTACK;
				break;
			case 3:
				_state = AniHelper.ANIMATION_SKILL_CAST;
				break;
			}

			GetComponent<SkeletonAnimation>().state.SetAnimation(0, _state, true);
			GetComponent<SkeletonAnimation>().state.TimeScale = 1;

			// This is the frame count at which control_counter wraps to 0, so the frame after it
			// starts a new cycle.
			change_control_counter = Random.Range (100, 200);
			change_monster_control_counter++;
		}

		if (spawn_ok)
		{
			if (_ParentMonsterBuySPObj.transform.localScale.y < MAX_SCALE)
			{
				_ParentMonsterBuySPObj.transform.localScale += new Vector3 (0, 0.05f, 1);
			}
			else
			{
				_ParentMonsterBuySPObj.transform.localScale = new Vector3 (MAX_SCALE, MAX_SCALE, 1);
			}
		}

		// 컨트롤할 프레임의 수 정하기
		if (control_counter == change_control_counter)
		{
			control_counter = 0;
		}

		// After five animation cycles the counter resets and growth stops, so the next cycle swaps
		// the monster and replays the grow-in.
		if (change_monster_control_counter == 5)
		{
			change_monster_control_counter = 0;
			spawn_ok = false;
		}
	}
}
