/*
 * Plays all music and sound effects through one persistent component, reached via the static
 * Instance property, which builds it from a Resources prefab on first use. Four audio sources
 * split the work: a non-looping normal music source fed track by track by a coroutine, a looping
 * special music source for particular stage types, a one-shot effect source and a looping effect
 * source. Every play method first checks StatesCurrent.OPT_BGM or StatesCurrent.OPT_EFFECT and
 * does nothing while that option is off. Clips are picked by fixed indices into the BGM, FX_BATTLE
 * and FX_UI_UX arrays, so those arrays must be filled in that order on the prefab.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SoundManager : MonoBehaviour
{
	/// <summary>
	/// Holds the one live component; it is set by Awake or by the Instance getter, and Awake reads
	/// it to decide whether a new copy survives.
	/// </summary>
	private static SoundManager instance = null;

	public static SoundManager Instance
	{
		get
		{
			// On first access the prefab at Resources path "Prefabs/SoundManager" is instantiated;
			// if the prefab is active, its Awake runs during Instantiate and already stores
			// itself, so the assignment below stores the same component.
			if (instance == null)
			{
				GameObject data = Resources.Load("Prefabs/SoundManager") as GameObject;
				GameObject soundManager = GameObject.Instantiate<GameObject>(data);
				soundManager.name     = "SoundManager";
				instance   = soundManager.GetComponent<SoundManager>();
			}
			return instance;
		}
	}

	/// <summary>
	/// Start makes the special source loop and the normal source not loop, because CoPlayBgmSound
	/// waits for the normal source to stop before starting the next track.
	/// </summary>
	public AudioSource BgmSpecialSource;
	public AudioSource BgmNormalSource;
	/// <summary>
	/// EffectSource takes overlapping one-shots, while EffectLoopSource holds the single looping
	/// clip shared by the skill loop methods.
	/// </summary>
	public AudioSource EffectSource;
	public AudioSource EffectLoopSource;

	/// <summary>
	/// Clip tables read by the fixed indices below; an array too short for a method's index throws
	/// IndexOutOfRangeException only when that method runs. BGM also holds victory, defeat and
	/// summon sounds that are played as effects.
	/// </summary>
	public AudioClip[] BGM;
	public AudioClip[] FX_BATTLE;
	public AudioClip[] FX_UI_UX;
	/// <summary>
	/// Flips each time the music coroutine starts a track, choosing between BGM[1] and BGM[2]; it
	/// starts false.
	/// </summary>
	bool IS_BGM_CHANGE;
	bool IS_BGM_NORMAL = true;

	/// <summary>
	/// Handle to the running CoPlayBgmSound coroutine, or null when none runs; BgmPlay only starts
	/// a new coroutine while this is null, and the coroutine's callback clears it when the loop
	/// ends.
	/// </summary>
	private Coroutine BgmPlayer;

	void Awake()
	{
		// The first instance to wake becomes the singleton and is kept across scene loads; any
		// later copy destroys its whole GameObject.
		if (instance == null)
		{
			instance = this;
			DontDestroyOnLoad(gameObject);
		}
		else
		{
			Destroy(gameObject);
		}
	}

	void Start()
	{
		// The loop flags are set here rather than taken from the prefab; if the normal source
		// looped, its isPlaying would never turn false and the coroutine would never move on to
		// the next track.
		BgmNormalSource.loop = false;
		BgmSpecialSource.loop = true;

		EffectSource.loop = false;
		EffectLoopSource.loop = true;

		BgmPlayer = null;
	}


	/// <summary>
	/// Switches stage music when the BGM option is on and does nothing when it is off. Type 0
	/// returns to the normal rotation; any other type mutes the normal source, which keeps playing
	/// silently so its position advances, and plays a looping special track.
	/// </summary>
	public void BgmPlayStartStage(int type)
	{
		if (StatesCurrent.OPT_BGM == true)
		{
			if (type == 0)
			{

				// Going back to normal music stops the special track and unmutes, then starts the
				// rotation only if the normal source has stopped, so a track still playing carries
				// on from where it is.
				if (BgmSpecialSource.isPlaying)
				{
					BgmSpecialSource.Stop();
				}
				if (BgmNormalSource.mute == true)
				{
					BgmNormalSource.mute = false;
				}
				if (BgmNormalSource.isPlaying == false)
				{
					BgmPlay();
				}
			}
			else
			{
				if (BgmNormalSource.mute == false)
				{
					BgmNormalSource.mute = true;
				}

				// Types 1, 3 and 6 pick BGM[0], and types 2, 5 and 99 pick BGM[3]. Any other
				// nonzero type keeps the previous clip, and Play then restarts it, or plays
				// nothing if no clip was ever set.
				switch (type)
				{
				case 1:
					BgmSpecialSource.clip = BGM[0];
					break;
				case 2:
					BgmSpecialSource.clip = BGM[3];
					break;
				case 99:
					BgmSpecialSource.clip = BGM[3];
					break;
				case 6:
					BgmSpecialSource.clip = BGM[0];
					break;
				case 5:
					BgmSpecialSource.clip = BGM[3];
					break;
				case 3:
					BgmSpecialSource.clip = BGM[0];
					break;
				}

				// Play restarts the clip from its beginning, even when the same type is requested
				// twice in a row.
				BgmSpecialSource.Play();
			}
		}
	}

	/// <summary>
	/// Makes sure the music coroutine exists and sets the normal source's mute from the BGM option.
	/// With the option off the coroutine still starts, but it waits one frame, finds the option
	/// off, skips its loop and calls back at once, so in that case only the mute has any effect.
	/// </summary>
	public void BgmPlay()
	{
		if (StatesCurrent.OPT_BGM == true)
		{
			if (BgmPlayer == null)
			{
				// The callback clears the handle when the coroutine exits, so a later BgmPlay,
				// after the option is turned back on, starts a fresh coroutine.
				BgmPlayer = StartCoroutine(this.CoPlayBgmSound(delegate (bool done) {
					this.BgmPlayer = null;
				}));
			}
			BgmNormalSource.mute = false;
		}
		else
		{
			if (BgmPlayer == null)
			{
				BgmPlayer = StartCoroutine(this.CoPlayBgmSound(delegate (bool done) {
					this.BgmPlayer = null;
				}));
			}
			BgmNormalSource.mute = true;
		}
	}

	IEnumerator CoPlayBgmSound(Action<bool> done)
	{
		// Because of this one-frame wait, the loop body first runs after Start has set the loop
		// flags, even when BgmPlay is called in the same frame the component is created.
		yield return null;
		// Polls once a second while the BGM option stays on; turning the option off ends the loop
		// within about a second and calls done. Muting does not stop a source, so a muted track
		// still counts as playing.
		while (StatesCurrent.OPT_BGM == true)
		{

			if (BgmNormalSource.isPlaying == false)
			{
				// Tracks alternate: IS_BGM_CHANGE starts false, so the first track is BGM[2], then
				// BGM[1], then BGM[2] again, the flag flipping after each start. Since the check
				// runs once a second, up to a second of silence can fall between tracks.
				if (IS_BGM_CHANGE == true)
				{
					
					BgmNormalSource.clip = BGM[1];
					BgmNormalSource.Play();
				}
				else
				{
					
					BgmNormalSource.clip = BGM[2];
					BgmNormalSource.Play();
				}
				IS_BGM_CHANGE = !IS_BGM_CHANGE;

			}
			yield return new WaitForSeconds(1);

		}
		done(true);
	}

	/// <summary>
	/// Victory and defeat sounds come from the BGM array but are played on the effect source and
	/// gated by the effect option, not the music option; PlayOneShot lets them overlap any effects
	/// already sounding.
	/// </summary>
	public void BgmVictory()
	{
		
		if (StatesCurrent.OPT_EFFECT == true)
		{
			EffectSource.PlayOneShot(BGM[5]);
		}
	}
	public void BgmDefeat()
	{
		
		if (StatesCurrent.OPT_EFFECT == true)
		{
			EffectSource.PlayOneShot(BGM[4]);
		}
	}

	/// <summary>
	/// Each battle effect follows one pattern: when the effect option is on, play a fixed FX_BATTLE
	/// clip as a one-shot, with the optional second argument scaling the source volume, here by
	/// 0.4.
	/// </summary>
	public void BattleHit()
	{
		
		if (StatesCurrent.OPT_EFFECT == true)
		{
			EffectSource.PlayOneShot(FX_BATTLE[0], 0.4f);
		}
	}
	public void BattleMimicTouch()
	{
	if (StatesCurrent.OPT_EFFECT == true)
		{
			// Index 73 is the highest FX_BATTLE index used, so that array needs at least 74 clips.
			EffectSource.PlayOneShot(FX_BATTLE[73]);
		}
	}

	public void BattleSummon()
	{
		
		if (StatesCurrent.OPT_EFFECT == true)
		{
			EffectSource.PlayOneShot(FX_BATTLE[16], 0.7f);
		}
	}

	public void BattleSummonEnemy()
	{
		if (StatesCurrent.OPT_EFFECT == true)
		{
			EffectSource.PlayOneShot(FX_BATTLE[71], 0.7f);
		}
	}

	public void BattleDeath()
	{
		if (StatesCurrent.OPT_EFFECT == true)
		{
			EffectSource.PlayOneShot(FX_BATTLE[72], 0.7f);
		}
	}

	/// <summary>
	/// Starting a loop replaces whatever clip EffectLoopSource held, since SkillLoopKarakasaobake
	/// uses the same source. Stopping is not gated by the effect option, so a loop can always be
	/// stopped, and a false call to either method stops whichever loop is playing.
	/// </summary>
	public void SkillLoopVampire(bool isPlay)
	{
		if (isPlay == true)
		{
			if (StatesCurrent.OPT_EFFECT == true)
			{
				EffectLoopSource.clip = FX_BATTLE[47];
				EffectLoopSource.Play();
			}
		}
		else
		{
			EffectLoopSource.Stop();
		}
	}

	/// <summary>
	/// FX_BATTLE[10] is also played by SkillCastSunwokong, SkillCastRudolf, SkillCastMinotaurs and
	/// SkillCastPixy, so replacing that clip changes all five.
	/// </summary>
	public void SkillCastFrankenstein()
	{
		if (StatesCurrent.OPT_EFFECT == true)
		{
			EffectSource.PlayOneShot(FX_BATTLE[10]);
		}
	}

	public void SkillEffectFrankenstein()
	{
		if (StatesCurrent.OPT_EFFECT == true)
		{
			EffectSource.PlayOneShot(FX_BATTLE[28]);
		}
	}

	public void SkillCastSiren()
	{
		if (StatesCurrent.OPT_EFFECT == true)
		{
			EffectSource.PlayOneShot(FX_BATTLE[48]);
		}
	}

	/// <summary>
	/// Shares EffectLoopSource with SkillLoopVampire, so only one skill loop can sound at a time.
	/// </summary>
	public void SkillLoopKarakasaobake(bool isPlay)
	{
		if (isPlay == true)
		{
			if (StatesCurrent.OPT_EFFECT == true)
			{
				EffectLoopSource.clip = FX_BATTLE[51];
				EffectLoopSource.Play();
			}
		}
		else
		{
			EffectLoopSource.Stop();
		}
	}

	public void SkillCastWendigo()
	{
		if (StatesCurrent.OPT_EFFECT == true)
		{
			EffectSource.PlayOneShot(FX_BATTLE[27]);
		}
	}

	public void SkillCastBanshee()
	{
		if (StatesCurrent.OPT_EFFECT == true)
		{
			EffectSource.PlayOneShot(FX_BATTLE[53]);
		}
	}

	public void SkillCastJangsi()
	{
		if (StatesCurrent.OPT_EFFECT == true)
		{
			EffectSource.PlayOneShot(FX_BATTLE[34]);
		}
	}

	public void SkillCastMummy()
	{
		if (StatesCurrent.OPT_EFFECT == true)
		{
			EffectSource.PlayOneShot(FX_BATTLE[30]);
		}
	}

	public void SkillCastSuccubus()
	{
		if (StatesCurrent.OPT_EFFECT == true)
		{
			EffectSource.PlayOneShot(FX_BATTLE[46]);
		}
	}

	/// <summary>
	/// FX_BATTLE[1] is shared with SkillCastZombie and SkillCastWerewolf.
	/// </summary>
	public void SkillEffectSuccubus()
	{
		if (StatesCurrent.OPT_EFFECT == true)
		{
			EffectSource.PlayOneShot(FX_BATTLE[1]);
		}
	}

	public void SkillCastQuetzalcoatl()
	{
		if (StatesCurrent.OPT_EFFECT == true)
		{
			EffectSource.PlayOneShot(FX_BATTLE[25]);
		}
	}

	public void SkillCastBasilisk()
	{
		if (StatesCurrent.OPT_EFFECT == true)
		{
			EffectSource.PlayOneShot(FX_BATTLE[29]);
		}
	}

	public void SkillEffectBasilisk()
	{
		if (StatesCurrent.OPT_EFFECT == true)
		{
			EffectSource.PlayOneShot(FX_BATTLE[8]);
		}
	}

	/// <summary>
	/// FX_BATTLE[3] is also used by SkillCastCerberus and SkillCastChupacabra.
	/// </summary>
	public void SkillCastGolem()
	{
		if (StatesCurrent.OPT_EFFECT == true)
		{
			EffectSource.PlayOneShot(FX_BATTLE[3]);
		}
	}

	public void SkillCastCerberus()
	{
		if (StatesCurrent.OPT_EFFECT == true)
		{
			EffectSource.PlayOneShot(FX_BATTLE[3]);
		}
	}

	public void SkillCastBoogieman()
	{
		if (StatesCurrent.OPT_EFFECT == true)
		{
			EffectSource.PlayOneShot(FX_BATTLE[24]);
		}
	}

	public void SkillCastWillothewisp()
	{
		if (StatesCurrent.OPT_EFFECT == true)
		{
			EffectSource.PlayOneShot(FX_BATTLE[35]);
		}
	}

	public void SkillCastYukionna()
	{
		if (StatesCurrent.OPT_EFFECT == true)
		{
			EffectSource.PlayOneShot(FX_BATTLE[54]);
		}
	}

	public void SkillCastTengu()
	{
		if (StatesCurrent.OPT_EFFECT == true)
		{
			EffectSource.PlayOneShot(FX_BATTLE[20]);
		}
	}

	public void SkillEffectTengu()
	{
		if (StatesCurrent.OPT_EFFECT == true)
		{
			EffectSource.PlayOneShot(FX_BATTLE[11]);
		}
	}

	public void SkillCastZombie()
	{
		if (StatesCurrent.OPT_EFFECT == true)
		{
			EffectSource.PlayOneShot(FX_BATTLE[1]);
		}
	}

	public void SkillCastNopperabo()
	{
		if (StatesCurrent.OPT_EFFECT == true)
		{
			EffectSource.PlayOneShot(FX_BATTLE[32]);
		}
	}

	public void SkillCastGoomeeho()
	{
		if (StatesCurrent.OPT_EFFECT == true)
		{
			EffectSource.PlayOneShot(FX_BATTLE[55]);
		}
	}

	public void SkillCastDokkebi()
	{
		if (StatesCurrent.OPT_EFFECT == true)
		{
			EffectSource.PlayOneShot(FX_BATTLE[43]);
		}
	}

	public void SkillCastSunwokong()
	{
		if (StatesCurrent.OPT_EFFECT == true)
		{
			EffectSource.PlayOneShot(FX_BATTLE[10]);
		}
	}

	public void SkillCastZhubajil()
	{
		if (StatesCurrent.OPT_EFFECT == true)
		{
			EffectSource.PlayOneShot(FX_BATTLE[23]);
		}
	}

	/// <summary>
	/// FX_BATTLE[12] is shared by the Shawujing, Catsith and Santagoblin effects and by
	/// SkillCastChonchon.
	/// </summary>
	public void SkillEffectZhubajil()
	{
		if (StatesCurrent.OPT_EFFECT == true)
		{
			EffectSource.PlayOneShot(FX_BATTLE[12]);
		}
	}

	public void SkillCastShawujing()
	{
		if (StatesCurrent.OPT_EFFECT == true)
		{
			EffectSource.PlayOneShot(FX_BATTLE[6]);
		}
	}

	public void SkillEffectShawujing()
	{
		if (StatesCurrent.OPT_EFFECT == true)
		{
			EffectSource.PlayOneShot(FX_BATTLE[12]);
		}
	}

	public void SkillCastChupacabra()
	{
		if (StatesCurrent.OPT_EFFECT == true)
		{
			EffectSource.PlayOneShot(FX_BATTLE[3]);
		}
	}

	public void SkillCastChangsanbum()
	{
		if (StatesCurrent.OPT_EFFECT == true)
		{
			EffectSource.PlayOneShot(FX_BATTLE[34]);
		}
	}

	public void SkillCastDullahan()
	{
		if (StatesCurrent.OPT_EFFECT == true)
		{
			EffectSource.PlayOneShot(FX_BATTLE[40]);
		}
	}

	public void SkillCastGoblin()
	{
		if (StatesCurrent.OPT_EFFECT == true)
		{
			EffectSource.PlayOneShot(FX_BATTLE[18]);
		}
	}

	public void SkillCastCatsith()
	{
		if (StatesCurrent.OPT_EFFECT == true)
		{
			EffectSource.PlayOneShot(FX_BATTLE[44]);
		}
	}

	public void SkillEffectCatsith()
	{
		if (StatesCurrent.OPT_EFFECT == true)
		{
			EffectSource.PlayOneShot(FX_BATTLE[12]);
		}
	}

	public void SkillCastSedna()
	{
		if (StatesCurrent.OPT_EFFECT == true)
		{
			EffectSource.PlayOneShot(FX_BATTLE[37]);
		}
	}

	public void SkillCastRudolf()
	{
		if (StatesCurrent.OPT_EFFECT == true)
		{
			EffectSource.PlayOneShot(FX_BATTLE[10]);
		}
	}

	public void SkillCastSantagoblin()
	{
		if (StatesCurrent.OPT_EFFECT == true)
		{
			EffectSource.PlayOneShot(FX_BATTLE[44]);
		}
	}

	public void SkillEffectSantagoblin()
	{
		if (StatesCurrent.OPT_EFFECT == true)
		{
			EffectSource.PlayOneShot(FX_BATTLE[12]);
		}
	}

	public void SkillCastKobold()
	{
		if (StatesCurrent.OPT_EFFECT == true)
		{
			EffectSource.PlayOneShot(FX_BATTLE[13]);
		}
	}

	public void SkillCastWerewolf()
	{
		if (StatesCurrent.OPT_EFFECT == true)
		{
			EffectSource.PlayOneShot(FX_BATTLE[1]);
		}
	}

	public void SkillCastYeti()
	{
		if (StatesCurrent.OPT_EFFECT == true)
		{
			EffectSource.PlayOneShot(FX_BATTLE[54]);
		}
	}

	public void SkillCastDraugr()
	{
		if (StatesCurrent.OPT_EFFECT == true)
		{
			// Reuses BattleSummon's FX_BATTLE[16], scaled to 0.8 instead of 0.7.
			EffectSource.PlayOneShot(FX_BATTLE[16], 0.8f);
		}
	}

	public void SkillCastMimic()
	{
		if (StatesCurrent.OPT_EFFECT == true)
		{
			EffectSource.PlayOneShot(FX_BATTLE[56]);
		}
	}

	public void SkillCastSlime()
	{
		if (StatesCurrent.OPT_EFFECT == true)
		{
			EffectSource.PlayOneShot(FX_BATTLE[20]);
		}
	}

	public void SkillCastMinotaurs()
	{
		if (StatesCurrent.OPT_EFFECT == true)
		{
			EffectSource.PlayOneShot(FX_BATTLE[10]);
		}
	}

	public void SkillCastMephisto()
	{
		if (StatesCurrent.OPT_EFFECT == true)
		{
			EffectSource.PlayOneShot(FX_BATTLE[24]);
		}
	}

	public void SkillCastSatan()
	{
		if (StatesCurrent.OPT_EFFECT == true)
		{
			EffectSource.PlayOneShot(FX_BATTLE[57]);
		}
	}

	public void SkillCastMothman()
	{
		if (StatesCurrent.OPT_EFFECT == true)
		{
			EffectSource.PlayOneShot(FX_BATTLE[59]);
		}
	}

	public void SkillCastKappa()
	{
		if (StatesCurrent.OPT_EFFECT == true)
		{
			EffectSource.PlayOneShot(FX_BATTLE[4]);
		}
	}

	public void SkillCastPixy()
	{
		if (StatesCurrent.OPT_EFFECT == true)
		{
			EffectSource.PlayOneShot(FX_BATTLE[10]);
		}
	}

	public void SkillCastChonchon()
	{
		if (StatesCurrent.OPT_EFFECT == true)
		{
			EffectSource.PlayOneShot(FX_BATTLE[12]);
		}
	}

	/// <summary>
	/// The active skill sounds each use their own FX_BATTLE clip, at indices 65 through 70; only
	/// the meteor drop is scaled, to 0.6.
	/// </summary>
	public void ActiveSkillMeteorDrop()
	{
		if (StatesCurrent.OPT_EFFECT == true)
		{
			EffectSource.PlayOneShot(FX_BATTLE[67], 0.6f);
		}
	}

	public void ActiveSkillMeteorExplosion()
	{
		if (StatesCurrent.OPT_EFFECT == true)
		{
			EffectSource.PlayOneShot(FX_BATTLE[68]);
		}
	}

	public void ActiveSkillTsunami()
	{
		if (StatesCurrent.OPT_EFFECT == true)
		{
			EffectSource.PlayOneShot(FX_BATTLE[69]);
		}
	}

	public void ActiveSkillYggdrasil()
	{
		if (StatesCurrent.OPT_EFFECT == true)
		{
			EffectSource.PlayOneShot(FX_BATTLE[70]);
		}
	}

	public void ActiveSkillCurseofsteel()
	{
		if (StatesCurrent.OPT_EFFECT == true)
		{
			EffectSource.PlayOneShot(FX_BATTLE[65]);
		}
	}

	public void ActiveSkillEarthQuake()
	{
		if (StatesCurrent.OPT_EFFECT == true)
		{
			EffectSource.PlayOneShot(FX_BATTLE[66]);
		}
	}

	/// <summary>
	/// Stops only EffectSource and leaves EffectLoopSource and both music sources untouched; unlike
	/// the loop-stop branches, it does nothing while the effect option is off.
	/// </summary>
	public void EffectSourceStop()
	{
		if (StatesCurrent.OPT_EFFECT == true)
		{
			EffectSource.Stop();
		}
	}


	// UI_UX

	public void FxSummon_1()
	{
		// The three summon sounds take BGM[6], BGM[7] and BGM[8]; index 8 is the highest BGM index
		// used, so BGM needs at least nine clips.
		if (StatesCurrent.OPT_EFFECT == true)
		{
			EffectSource.PlayOneShot(BGM[6]);
		}
	}

	public void FxSummon_2()
	{
		if (StatesCurrent.OPT_EFFECT == true)
		{
			EffectSource.PlayOneShot(BGM[7]);
		}
	}

	public void FxSummon_3()
	{
		if (StatesCurrent.OPT_EFFECT == true)
		{
			EffectSource.PlayOneShot(BGM[8]);
		}
	}

	/// <summary>
	/// UI sounds follow the same gate-then-one-shot pattern with FX_UI_UX; FX_UI_UX[2] is also
	/// played by FxDoorSlide.
	/// </summary>
	public void FxButtonTab()
	{
		if (StatesCurrent.OPT_EFFECT == true)
		{
			EffectSource.PlayOneShot(FX_UI_UX[2]);
		}
	}

	public void FxButtonNormal()
	{
		if (StatesCurrent.OPT_EFFECT == true)
		{
			EffectSource.PlayOneShot(FX_UI_UX[1]);
		}
	}

	public void FxButtonUpgrade()
	{
		if (StatesCurrent.OPT_EFFECT == true)
		{
			EffectSource.PlayOneShot(FX_UI_UX[3]);
		}
	}

	public void FxButtonConfirm()
	{
		
		if (StatesCurrent.OPT_EFFECT == true)
		{
			EffectSource.PlayOneShot(FX_UI_UX[0]);
		}
	}

	public void FxPopupOpen()
	{
		if (StatesCurrent.OPT_EFFECT == true)
		{
			EffectSource.PlayOneShot(FX_UI_UX[19]);
		}
	}

	public void FxPopupClose()
	{
		if (StatesCurrent.OPT_EFFECT == true)
		{
			EffectSource.PlayOneShot(FX_UI_UX[18]);
		}
	}

	public void FxPopupSlide()
	{
		if (StatesCurrent.OPT_EFFECT == true)
		{
			EffectSource.PlayOneShot(FX_UI_UX[20]);
		}
	}

	public void FxRebirth()
	{
		if (StatesCurrent.OPT_EFFECT == true)
		{
			// Index 27 is the highest FX_UI_UX index used, so that array needs at least 28 clips.
			EffectSource.PlayOneShot(FX_UI_UX[27]);
		}
	}

	public void FxGainReward()
	{
		if (StatesCurrent.OPT_EFFECT == true)
		{
			EffectSource.PlayOneShot(FX_UI_UX[15]);
		}
	}

	public void FxGainGold()
	{
		if (StatesCurrent.OPT_EFFECT == true)
		{
			// Plain gold and gold from a mimic use neighbouring clips 11 and 12, both scaled to
			// 0.7.
			EffectSource.PlayOneShot(FX_UI_UX[11], 0.7f);
		}
	}

	public void FxGainGoldByMimic()
	{
		if (StatesCurrent.OPT_EFFECT == true)
		{
			EffectSource.PlayOneShot(FX_UI_UX[12], 0.7f);
		}
	}

	public void FxGainMonster()
	{
		if (StatesCurrent.OPT_EFFECT == true)
		{
			EffectSource.PlayOneShot(FX_UI_UX[13]);
		}
	}

	public void FxGainRelics()
	{
		if (StatesCurrent.OPT_EFFECT == true)
		{
			EffectSource.PlayOneShot(FX_UI_UX[14]);
		}
	}

	public void FxInputCha()
	{
		if (StatesCurrent.OPT_EFFECT == true)
		{
			EffectSource.PlayOneShot(FX_UI_UX[16]);
		}
	}

	public void FxEquipEquipment()
	{
		if (StatesCurrent.OPT_EFFECT == true)
		{
			EffectSource.PlayOneShot(FX_UI_UX[10]);
		}
	}

	public void FxSmithySuccess()
	{
		if (StatesCurrent.OPT_EFFECT == true)
		{
			EffectSource.PlayOneShot(FX_UI_UX[22]);
		}
	}

	public void FxSmithyDefeat()
	{
		if (StatesCurrent.OPT_EFFECT == true)
		{
			EffectSource.PlayOneShot(FX_UI_UX[21]);
		}
	}

	public void FxSmithyHit()
	{
		if (StatesCurrent.OPT_EFFECT == true)
		{
			EffectSource.PlayOneShot(FX_UI_UX[26]);
		}
	}

	public void FxDiceThrow()
	{
		if (StatesCurrent.OPT_EFFECT == true)
		{
			EffectSource.PlayOneShot(FX_UI_UX[7]);
		}
	}

	public void FxDiceMove()
	{
		if (StatesCurrent.OPT_EFFECT == true)
		{
			EffectSource.PlayOneShot(FX_UI_UX[6]);
		}
	}

	public void FxDiceWarp()
	{
		if (StatesCurrent.OPT_EFFECT == true)
		{
			// The only method after the UI_UX marker that reads FX_BATTLE, at index 52.
			EffectSource.PlayOneShot(FX_BATTLE[52]);
		}
	}

	/// <summary>
	/// The dice rewards reuse FxGainReward's FX_UI_UX[15] and, below, FxGainRelics' FX_UI_UX[14].
	/// </summary>
	public void FxDiceRewardNormal()
	{
		if (StatesCurrent.OPT_EFFECT == true)
		{
			EffectSource.PlayOneShot(FX_UI_UX[15]);
		}
	}

	public void FxDiceRewardSpecial()
	{
		if (StatesCurrent.OPT_EFFECT == true)
		{
			EffectSource.PlayOneShot(FX_UI_UX[14]);
		}
	}

	public void FxDiceGood()
	{
		if (StatesCurrent.OPT_EFFECT == true)
		{
			EffectSource.PlayOneShot(FX_UI_UX[5]);
		}
	}

	public void FxDiceBad()
	{
		if (StatesCurrent.OPT_EFFECT == true)
		{
			EffectSource.PlayOneShot(FX_UI_UX[4]);
		}
	}

	public void FxMineWork()
	{
		if (StatesCurrent.OPT_EFFECT == true)
		{
			EffectSource.PlayOneShot(FX_UI_UX[17]);
		}
	}

	public void FxSlotChange()
	{
		if (StatesCurrent.OPT_EFFECT == true)
		{
			// Plays the same clip as FxPopupSlide, FX_UI_UX[20].
			EffectSource.PlayOneShot(FX_UI_UX[20]);
		}
	}

	public void FxDoorSlide()
	{
		if (StatesCurrent.OPT_EFFECT == true)
		{
			EffectSource.PlayOneShot(FX_UI_UX[2]);
		}
	}

	/// <summary>
	/// Door close, lock and open use indices 23, 24 and 25, while the door slide above reuses the
	/// tab button's index 2.
	/// </summary>
	public void FxDoorClose()
	{
		if (StatesCurrent.OPT_EFFECT == true)
		{
			EffectSource.PlayOneShot(FX_UI_UX[23]);
		}
	}

	public void FxDoorOpen()
	{
		if (StatesCurrent.OPT_EFFECT == true)
		{
			EffectSource.PlayOneShot(FX_UI_UX[25]);
		}
	}

	public void FxDoorLock()
	{
		if (StatesCurrent.OPT_EFFECT == true)
		{
			EffectSource.PlayOneShot(FX_UI_UX[24]);
		}
	}


}
