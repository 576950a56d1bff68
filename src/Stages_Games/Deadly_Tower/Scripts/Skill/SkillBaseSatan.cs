/*
 * Keeps a repeating melee effect attached to one target and drives its hits from Spine animation
 * events. InitState stores the attacker and the victim, mirrors offset and scale for a player
 * attacker, starts in idle and schedules DestroyObject after lifeTime. Start subscribes to the
 * skeleton's events, snapshots the stage and play mode, and hands the attacker to the collider.
 * Each frame, Update follows the victim and tears the effect down if either side is gone, dead or
 * inactive, or if the stage or mode has changed. It also switches from idle to attack when no
 * delay is pending; a "sword" event then opens the collider and starts a delay, and "sword_end"
 * closes it and returns to idle.
 */
using System;
using System.Collections.Generic;
using Spine.Unity;
using UnityEngine;

public class SkillBaseSatan : MonoBehaviour
{
    /// <summary>
    /// Distance from the victim's position; it is negated once in InitState for a player attacker,
    /// so the effect stands on the other side.
    /// </summary>
    Vector3 Offset = new Vector3(0.3f, 0f, 0f);

    public SkeletonAnimation _Spine;
    public ColliderSkillSatan colliderSkillSatan;

    [Header("Animation")]
    public AnimationReferenceAsset attack;
    public AnimationReferenceAsset idle;
    AnimationReferenceAsset targetAnimation;
    AnimationReferenceAsset previousTargetAnimation;

    CharacterBase AttackCharbase;
    CharacterBase AttackedCharbase;
    private bool IsStart;
    private Transform TransAttacked;
    /// <summary>
    /// Stage and mode as captured in Start; any later change makes Update destroy the effect.
    /// </summary>
    int beforeStage;
    int beforeMode;
    /// <summary>
    /// True from a "sword" hit until its delay expires; while set, Update does not restart the
    /// attack animation.
    /// </summary>
    bool DELEY_STATE;
    float CURRENT_ATK_SPEED;

    #region InitState
    public void InitState(CharacterBase attackcharbase,
                          CharacterBase attackedcharbase,
                          float attackSpeed,
                          float lifeTime)
    {
        AttackCharbase = attackcharbase;
        AttackedCharbase = attackedcharbase;
        TransAttacked = AttackedCharbase.gameObject.transform;

        if (AttackCharbase.IS_PLAYER)
        {
            Offset = Offset * -1f;
            gameObject.transform.localScale = new Vector3(gameObject.transform.localScale.x * -1f, gameObject.transform.localScale.y, gameObject.transform.localScale.z);
        }

        IsStart = true;
        DELEY_STATE = false;
        CURRENT_ATK_SPEED = attackSpeed;
        targetAnimation = idle;
        SetAnimation();

        Invoke("DestroyObject", lifeTime);
    }

    private void Start()
    {
        _Spine.state.Event += HandleEvent;
        beforeStage = (int)StatesCurrent.MAIN_STAGE;
        beforeMode = StatesCurrent.MAIN_PLAY_MODE;
        // Start runs before the first Update, after the code that created this object has finished
        // its same-frame calls. InitState therefore has to be called on the frame of creation for
        // AttackCharbase to be set here.
        colliderSkillSatan.InitState(AttackCharbase);
    }
    #endregion

    #region Update
    private void Update()
    {
        if (IsStart)
        {
            // Unity's == null also matches destroyed objects, so this covers an attacker or victim
            // removed from the scene.
            if (AttackCharbase == null || AttackedCharbase == null)
            {
                DestroyObject();
            }
            else
            {
                if (!AttackCharbase.gameObject.activeInHierarchy ||
                    AttackCharbase.GetDeadState() ||
                    !AttackedCharbase.gameObject.activeInHierarchy ||
                    AttackedCharbase.GetDeadState())
                {
                    // Destroy takes effect at the end of the frame, so the rest of this Update
                    // still runs this frame.
                    DestroyObject();
                }

                if (beforeMode != StatesCurrent.MAIN_PLAY_MODE ||
                    beforeStage != (int)StatesCurrent.MAIN_STAGE)
                {
                    DestroyObject();
                }

                transform.position = TransAttacked.position + Offset;

                // Switches only from idle, so an attack that is already playing is not restarted
                // every frame.
                if (!DELEY_STATE &&
                    targetAnimation == idle)
                {
                    targetAnimation = attack;
                    SetAnimation();
                }
            }
        }
    }
    #endregion

    #region DeleyMethod
    void SetDeley(float deleyTime)
    {
        DELEY_STATE = true;
        // Dividing by the global speed factor shortens the wait as game speed rises. With
        // deleyTime 1.2 and BASE_WEIGHTED_SPEED 2 the wait is 0.6 seconds, then jittered by
        // BASE_DELEY_RANDOM_OFFSET either way.
        deleyTime /= StatesSpeed.BASE_WEIGHTED_SPEED;
        Invoke("UnsetDeley", UnityEngine.Random.Range(deleyTime - StatesSpeed.BASE_DELEY_RANDOM_OFFSET,
                                                      deleyTime + StatesSpeed.BASE_DELEY_RANDOM_OFFSET));
    }

    void UnsetDeley()
    {
        DELEY_STATE = false;
    }
    #endregion

    #region ETC
    void DestroyObject()
    {
        if (AttackCharbase != null)
        {
            // Removing this effect from the attacker's list means the list no longer holds a
            // destroyed object.
            AttackCharbase.BulletSkillList.Remove(gameObject);
        }
        Destroy(gameObject);
    }

    void SetAnimation()
    {
        float spineAniSpeed = StatesSpeed.BASE_SPINE_ANI_SPEED;

        // Skips re-setting the same animation, so a track already playing is not restarted from
        // its first frame.
        if (previousTargetAnimation != targetAnimation)
        {
            // Idle loops; the attack plays once and depends on the "sword_end" event to return to
            // idle.
            if (targetAnimation == idle)
            {
                _Spine.state.SetAnimation(0, targetAnimation, true).timeScale = spineAniSpeed;
            }
            else
            {
                _Spine.state.SetAnimation(0, targetAnimation, false).timeScale = spineAniSpeed;
            }

            previousTargetAnimation = targetAnimation;
        }
    }
    #endregion

    #region Event
    void HandleEvent(Spine.TrackEntry entry, Spine.Event e)
    {
        if (e.Data.Name.Equals("sword"))
        {
            SoundManager.Instance.SkillEffectSantagoblin();

            colliderSkillSatan.SetColliderActive(true);
            // The delay is the attack speed plus 0.2, so a speed of 1.0 gives 1.2 before the
            // division in SetDeley.
            SetDeley(CURRENT_ATK_SPEED + 0.2f);
        }
        else if (e.Data.Name.Equals("sword_end"))
        {
            colliderSkillSatan.SetColliderActive(false);

            targetAnimation = idle;
            SetAnimation();
        }
    }
    #endregion
}
