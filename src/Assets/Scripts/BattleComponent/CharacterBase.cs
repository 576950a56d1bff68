/*
 * Runs one combatant in the stage battle. InitState binds the MonsterBattle data and calls
 * CustomOnEnable, which resets every per-life field and starts either a repeating
 * FindMoveNAttackEnemy search or the doll taunt loop. Update then walks the unit toward
 * TARGET_TRANS and starts attack or skill animations once a target is in range. The hits, skill
 * effects and clean-up are driven by Spine animation events through HandleEvent, which calls
 * EventAttack, SkillActiveStart, EventAttackEnd and EventSkillCastEnd. Incoming damage enters
 * through Attacked, AttackedSimpleDamage, AttackedSimpleCondition and AttackedByTick; these adjust
 * HP and mana on the shared MonsterBattle, start condition timers in ConditionList and may end in
 * SetDeadState. DELEY_STATE and the STUN and KNOCKBACK counters pause Update, and the single
 * Attack object AttackObj carries this unit's damage and one-shot state to colliders, bullets and
 * other units.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Spine.Unity;
using Spine;
using DG.Tweening;

/// <summary>
/// Holds scene references assigned on the prefab alongside per-life state. InitState must run
/// before Update does anything, because IS_INIT stays false and monster stays unset until then.
/// </summary>
public class CharacterBase : MonoBehaviour
{
    /// <summary>
    /// Spawn point for bullets and skill objects. Several skill destinations are computed as an
    /// offset from its x.
    /// </summary>
    public Transform atkPos;
    /// <summary>
    /// Foreground bar whose localScale.x is set to the current HP ratio. CustomOnEnable swaps its
    /// sprite between the player and enemy variants.
    /// </summary>
    public GameObject HpBar;
    /// <summary>
    /// UI_UpdateHpBar shows or hides it, and it anchors the floating damage numbers, which appear
    /// 0.15 to its right.
    /// </summary>
    public GameObject HpBaseBar;
    /// <summary>
    /// Last bullet taken from the pool by EventAttack. It is cleared on enable and before each
    /// ranged shot, so it never points at an earlier attack's bullet.
    /// </summary>
    public GameObject Bullet;
    /// <summary>
    /// Most recent skill object created by SkillActiveStart or EventAttack. For specific monster
    /// indexes, SkillActiveInit, SetDeadState and FinishObject call Finish on it or destroy it.
    /// </summary>
    public GameObject BulletSkill;
    /// <summary>
    /// Skill objects for the index 34 skill, kept across casts. A cast only instantiates as many
    /// new entries as there are targets beyond the current list size, and FinishObject destroys
    /// every entry.
    /// </summary>
    public List<GameObject> BulletSkillList;
    /// <summary>
    /// Optional melee hit collider. EventAttack switches its attack state on; EventAttackEnd,
    /// SimpleSkillCastEnd and any hit the unit survives in Attacked switch it off.
    /// </summary>
    public GameObject Arms;
    /// <summary>
    /// Optional skill collider. It is disabled at enable and turned on only while a skill that uses
    /// it is active.
    /// </summary>
    public GameObject SkillCast;
    public GameObject Shield;
    /// <summary>
    /// Body collider whose ENEMY_TARGET gives melee units a target by contact. ResetTarget clears
    /// it.
    /// </summary>
    public ColliderBody Body;
    /// <summary>
    /// Status indicator. UI_SetCondition shows it, and the timer callbacks hide it once no
    /// condition timer is left running.
    /// </summary>
    public EffectCondition Condition;
    /// <summary>
    /// Replaced on enable by the child named "Shadow" under the Spine object. The jump coroutines
    /// pin, move or hide it, then restore its local position.
    /// </summary>
    public GameObject Shadow;
    /// <summary>
    /// Handle of the running knockback coroutine, so a new knockback can stop the previous one
    /// before starting.
    /// </summary>
    private Coroutine CoKnockback = null;

    /// <summary>
    /// Remaining absorb amount of the index 30 shield. EventSkillCastEnd fills it and ShieldDamage
    /// drains it before HP is reduced.
    /// </summary>
    private ulong ShildHp;
    
    /// <summary>
    /// Type from CommonUtil.GetMonsterType. It is compared against the boss constants to select
    /// boss-only behaviour: the timed skill, attack2, no push on hit and immunity to most
    /// conditions.
    /// </summary>
    private int MONSTER_TYPE;
    private int MONSTER_KIND;
    
    /// <summary>
    /// False until CustomOnEnable completes; Update and FindMoveNAttackEnemy return early while it
    /// is false.
    /// </summary>
    private bool IS_INIT;
    private bool IS_START = true;

    /// <summary>
    /// Side flag copied from the monster data. It selects tags, collider layers, the stage
    /// manager's target transform and which monster list skills hit.
    /// </summary>
    public bool IS_PLAYER;
    /// <summary>
    /// Read from the hero table. Ranged units close in horizontally first, while melee units can
    /// also take a target from Body contact.
    /// </summary>
    private bool IS_ATTACK_TYPE_RANGED;
    
    /// <summary>
    /// Search results. FIND_MOVE_TARGET is true when a target transform exists, and
    /// FIND_ATTK_TARGET when that target is within attack range or touching the body.
    /// FindMoveNAttackEnemy clears and recomputes them on each call.
    /// </summary>
    private bool FIND_MOVE_TARGET;
    private bool FIND_ATTK_TARGET;
    private bool ANI_MOVE_TARGET;
    /// <summary>
    /// Set by Update once an attack or skill animation is chosen. It keeps the walking branch from
    /// replacing that animation until the next search clears it.
    /// </summary>
    private bool ANI_ATTK_TARGET;

    /// <summary>
    /// Position captured when an attack target was found. Ranged bullets and several skills aim 0.3
    /// above it.
    /// </summary>
    private Vector2 TARGET_ATK_POS = new Vector2();
    /// <summary>
    /// Movement and facing target. It is reassigned from the stage manager on every search, so
    /// anything that changes it between searches lasts at most until the next call.
    /// </summary>
    private Transform TARGET_TRANS = null;
    /// <summary>
    /// Set from the attacker's BaseTrans when a taunt lands, and used as the target while the TAUNT
    /// condition count is above zero.
    /// </summary>
    public Transform TAUNT_TRANS = null;
    /// <summary>
    /// While true, Update skips all movement and attack logic. SetDeley sets it together with a
    /// timed UnsetDeley, and skill coroutines set and clear it themselves.
    /// </summary>
    private bool DELEY_STATE;

    /// <summary>
    /// Skill damage from Monster.GetSkillDamage. Besides feeding AttackObj, it is the flat
    /// reduction on hits taken by indexes 11 and 2007 while transformed, and the temporary
    /// normal-damage bonus for index 24.
    /// </summary>
    private ulong SKILL_DAMAGE;

    /// <summary>
    /// Speed passed in by InitState. It becomes the Spine TimeScale on enable and the speed value
    /// handed to the index 34 skill objects.
    /// </summary>
    private float CURRENT_SPEED;
    /// <summary>
    /// Seconds of delay after each attack, so a smaller value is faster. InitAttackState derives
    /// it, some passives and skills halve it for a while, and TEMP_ATK_SPEED is the value it
    /// returns to.
    /// </summary>
    private float CURRENT_ATK_SPEED;
    /// <summary>
    /// Facing: true means facing +x, drawn with a Spine localScale.x of -1. UpdateFlipX and
    /// SetAnimation keep the flag and the scale in step.
    /// </summary>
    private bool CURRENT_IS_RIGHT;
    private bool CURRENT_IS_LOOP;
    private bool CURRENT_MOVE_STATE = false;

    /// <summary>
    /// Attack delay after InitAttackState applied the relic, skill and passive 1 bonuses. Halving
    /// effects restore CURRENT_ATK_SPEED from this value rather than doubling it back.
    /// </summary>
    private float TEMP_ATK_SPEED;
    private float BEFORE_SPEED;
    /// <summary>
    /// Last facing applied to the Spine scale. SetAnimation compares it with CURRENT_IS_RIGHT so
    /// the scale is rewritten only when facing has changed.
    /// </summary>
    private bool BEFORE_IS_RIGHT;
    private bool BEFORE_IS_LOOP;
    private bool BEFORE_MOVE_STATE = false;

    /// <summary>
    /// Tags and collider layers for this unit's side and the opposing side. A player unit uses
    /// layer 8 and its opponents layer 9; an enemy unit uses the reverse.
    /// </summary>
    public string ENEMY_TAG;
    public string OUR_TAG;
    private int CURRENT_COLLIDER_LAYER;
    private int ENEMY_COLLIDER_LAYER;

    /// <summary>
    /// HP ratio computed by UpdateHpBar and written to the bar by UI_UpdateHpBar, so UpdateHpBar
    /// has to run first for the bar to show the new value.
    /// </summary>
    Vector3 HpBarScale = new Vector3();
    /// <summary>
    /// Damage-number position. It is assigned from Vector3 values, so z is dropped.
    /// </summary>
    Vector2 digitPos = new Vector2();

    /// <summary>
    /// Spine component that drives every animation. Its state's Event callback is the entry point
    /// for attack and skill timing.
    /// </summary>
    [Header("Visuals")]
    public SkeletonAnimation _Spine; 
 
    /// <summary>
    /// targetAnimation is the animation wanted next, and previousTargetAnimation is the one last
    /// set on track 0. SetAnimation compares them so an unchanged animation is not restarted.
    /// </summary>
    [Header("Animation")]
    public AnimationReferenceAsset attack; 
    public AnimationReferenceAsset attack2; 
    public AnimationReferenceAsset attacked; 
    public AnimationReferenceAsset dead; 
    public AnimationReferenceAsset idle; 
    public AnimationReferenceAsset mine; 
    public AnimationReferenceAsset skill_cast;
    public AnimationReferenceAsset skill_loop;
    public AnimationReferenceAsset walk;
    AnimationReferenceAsset targetAnimation;
    AnimationReferenceAsset previousTargetAnimation;

    /// <summary>
    /// A single Attack instance reused for every normal hit and skill. Colliders, bullets and other
    /// units' Attacked read it, and its one-time state is reset when an attack or skill ends.
    /// </summary>
    public Attack AttackObj = new Attack();
    /// <summary>
    /// Per-condition slots indexed by ENUM_CONDITION values, each holding count, time, slow and
    /// tickDamage. Entries are created on the first enable and reset on each later one.
    /// </summary>
    public Condition[] ConditionList = new Condition[14];
    /// <summary>
    /// Timer coroutines parallel to ConditionList. A null entry means no timer is running for that
    /// slot, and UI_SetCondition uses this to choose between starting a timer and stacking.
    /// </summary>
    Coroutine[] CoConditionList = new Coroutine[14];
    /// <summary>
    /// True when the active skill may be used. Non-boss units get it when mana reaches max, bosses
    /// from the repeating InvokeBossSkill; UseSkill clears it.
    /// </summary>
    private bool IS_ENABLE_SKILL;
    /// <summary>
    /// Marks a timed passive 2 effect as running, for indexes 9 and 17.
    /// </summary>
    private bool IS_ACTIVE_SKILL_PASSIVE_2;
    /// <summary>
    /// Extra mana fraction applied to each mana gain. With 0.5 and a gain of 10, UpdateEnableSkill
    /// adds 10 + 5 = 15.
    /// </summary>
    private float PASSIVE_2_MANACHARGE;

    /// <summary>
    /// Normal-attack counter for index 12. On the third attack it resets to 0 and that attack gets
    /// the boosted rate.
    /// </summary>
    private int PASSIVE_2_ATTACK_COUNT;

    private bool IS_TRANSFORMATION;
    
    /// <summary>
    /// Unit hidden by the index 30 skill. When the skill ends or this unit dies, it is reactivated
    /// 0.4 units in front of this unit, in its facing direction.
    /// </summary>
    private GameObject CoActiveSkillTarget = null;
    /// <summary>
    /// Running skill-loop coroutine for indexes 16, 30 and 31. Indexes 16 and 31 refuse to start
    /// another while it is set.
    /// </summary>
    private Coroutine CoActiveSkillLoop = null;
    private int CoActiveSkillLoopCount;
    /// <summary>
    /// Toggle for indexes 27 and 30 that alternates what a cast does and how EventSkillCastEnd
    /// treats it.
    /// </summary>
    private bool CoActiveSkillLoopEnable;

    /// <summary>
    /// When true at death, the death-animation event restores REVIVE_HP instead of reporting the
    /// death, and CallDeadState is not scheduled.
    /// </summary>
    private bool IS_REVIVE;
    private ulong REVIVE_HP;
    
    /// <summary>
    /// Counts hits taken while AttackedSkillState is true. ResetAttackedSkillState clears both
    /// together.
    /// </summary>
    private int AttackedSkillTickCount;
    private bool AttackedSkillState;

    /// <summary>
    /// Indexes into the stage manager's monster lists, chosen by skills 34 and 42.
    /// </summary>
    private List<int> AttackedSkillList = new List<int>();
    
    /// <summary>
    /// Time left and stack count for the transformation skills. Recasts while transformed extend
    /// the time and add a stack, up to 3.
    /// </summary>
    private Transformation TRANSFORMATION = new Transformation();
    private Coroutine CoTransformation = null;

    /// <summary>
    /// Set when Update starts an attack animation and cleared when the attack event arrives.
    /// CallExceptionAttackState fires EventAttack only while it is still set.
    /// </summary>
    private bool EXCEPTION_ATTACK_STATE = false;

    /// <summary>
    /// Number of hits taken this life, counted before the accuracy roll; reset on enable.
    /// </summary>
    private int AttackedCount;

    private List<int> SPECIAL_SMPLE_CONDITION_ATTACKER = new List<int>();

    /// <summary>
    /// Battle data shared with the stage manager and other units: HP, mana, grade, dead flag and
    /// table index.
    /// </summary>
    public MonsterBattle monster;

    /// <summary>
    /// Seconds between entering the dead state and CallDeadState reporting the death to the stage
    /// manager.
    /// </summary>
    const float INVOKE_DEAD_STATE_TIME = 3f;

    /// <summary>
    /// Rebuilds every per-life field from the monster data. It reads monster and the CURRENT_*
    /// values, which is why InitState sets those before calling it.
    /// </summary>
    void CustomOnEnable()
    {
        // Stops anything this object scheduled by name, such as an earlier boss timer, the target
        // search loop or a pending UnsetDeley.
        CancelInvoke();
        monster.SetDeadState(false);
        FIND_MOVE_TARGET = false;
        FIND_ATTK_TARGET = false;
        DELEY_STATE = false;
        EXCEPTION_ATTACK_STATE = false;
        AttackedCount = 0;
        // The table index from monster keys the hero table, and the same index drives most of the
        // per-monster switches in this class.
        MONSTER_TYPE = CommonUtil.GetMonsterType(monster.GetMonsterDicIndex());
        MONSTER_KIND = Monster.DIC_HERO[monster.GetMonsterDicIndex()].BASE_CATEGORY;
        IS_ATTACK_TYPE_RANGED = Monster.DIC_HERO[monster.GetMonsterDicIndex()].IS_ATTACK_TYPE_RANGED;
        if(_Spine != null)
        {
            // ResetTarget(true) does nothing on its own, because ResetTarget only acts when isArms
            // is also true. With Arms present the body target is cleared.
            if(Arms == null)
            {
                ResetTarget(true);
            }
            else
            {
                ResetTarget(true, true);
            }
            targetAnimation = idle;
            // A unit facing +x is drawn mirrored with scale x -1.
            if (CURRENT_IS_RIGHT) {
                _Spine.gameObject.transform.localScale = new Vector3(-1, 1, 1);
            } else {
                _Spine.gameObject.transform.localScale = new Vector3(1, 1, 1);
            }

            _Spine.state.SetAnimation (0, targetAnimation, true);
            _Spine.state.TimeScale = CURRENT_SPEED;
            // Recording idle here means the next SetAnimation call with idle will not restart it.
            previousTargetAnimation = targetAnimation;

            BEFORE_IS_LOOP = CURRENT_IS_LOOP;
            BEFORE_IS_RIGHT = CURRENT_IS_RIGHT;
            BEFORE_SPEED = CURRENT_SPEED;

            // Skin choice: indexes above 999 use the normal skin, and lower indexes use the UP
            // skin when grade is above 4. A taunt doll is forced back to normal. For example,
            // index 30 at grade 5 gets UP, while index 1002 at grade 6 gets normal.
            if(monster.GetMonsterDicIndex() > 999)
            {
                _Spine.initialSkinName = ENUM_SKIN.NORMAL;
            }
            else
            {
                if(monster.GetMonsterGrade() > 4)
                {
                    _Spine.initialSkinName = ENUM_SKIN.UP;
                }
                else
                {
                    _Spine.initialSkinName = ENUM_SKIN.NORMAL;   
                }
            }

            if(monster.GetIsTauntDoll())
            {
                _Spine.initialSkinName = ENUM_SKIN.NORMAL;
            }
            
            // Initialize(true) rebuilds the skeleton so the chosen initialSkinName takes effect.
            // The event handler is attached afterwards, to the state object that exists at that
            // point.
            _Spine.Initialize (true);

            SetSpineEvent();

            // Transform.Find returns null when no child has that name, and reading gameObject from
            // null then throws, so the Spine object needs a child called "Shadow".
            Shadow = _Spine.gameObject.transform.Find("Shadow").gameObject;
        }
        // The bar is computed and applied but left hidden (false) until the first damage or heal
        // shows it.
        UpdateHpBar();
        UI_UpdateHpBar(false);
        TARGET_TRANS = null;
        Bullet = null;
        BulletSkill = null;
        // Runs the per-index skill clean-up so effects from an earlier life do not carry over. For
        // index 0 it also sets idle and triggers a search.
        SkillActiveInit();
        if(IS_PLAYER)
        {
            ENEMY_TAG = "STAGE_ENEMY_HERO";
            OUR_TAG = "STAGE_USER_HERO";
            // The layer pair is swapped between sides; the SetLayer calls below and the LOCKON
            // bullet layer in EventAttack depend on this pairing.
            CURRENT_COLLIDER_LAYER = 8;
            ENEMY_COLLIDER_LAYER = 9;
            HpBar.GetComponent<SpriteRenderer>().sprite = SpriteManager.Instance.HpBarPlayer;
            
            // The stage manager keeps one shared target transform per side, and every unit on that
            // side starts by moving toward it.
            TARGET_TRANS = Manager_StagePlay.Instance.PlayerTargetTrans;
        }
        else
        {
            ENEMY_TAG = "STAGE_USER_HERO";
            OUR_TAG = "STAGE_ENEMY_HERO";
            CURRENT_COLLIDER_LAYER = 9;
            ENEMY_COLLIDER_LAYER = 8;
            HpBar.GetComponent<SpriteRenderer>().sprite = SpriteManager.Instance.HpBarEnemy;
            TARGET_TRANS = Manager_StagePlay.Instance.EnemyTargetTrans;
        }
        // Runs after IS_PLAYER is known, because the attack delay bonus depends on the side.
        InitAttackState();
        Condition.gameObject.SetActive(false);
        Condition.SetPos();
        // Creates missing slots on first use, resets each slot with its own index and forgets old
        // timer handles. The handles are dropped, not stopped.
        for(int a=0; a<ConditionList.Length; a++)
        {
            if(ConditionList[a] == null)
            {
                ConditionList[a] = new Condition();
            }
            ConditionList[a].Reset(a);
            CoConditionList[a] = null;
        }
        
        TRANSFORMATION.Reset();
        CoTransformation = null;
        
        CoActiveSkillLoopEnable = false;
        CoActiveSkillLoopCount = 0;
        CoActiveSkillLoop = null;
        CoActiveSkillTarget = null;

        IS_REVIVE = false;
        
        AttackedSkillList.Clear();
        AttackedSkillTickCount = 0;
        AttackedSkillState = false;

        CoKnockback = null;
        
        // Body and Arms receive this side's tags so their trigger code can tell friend from foe.
        if(Body != null)
        {
            Body.InitState(this, OUR_TAG, ENEMY_TAG);
            Body.SetCollider(true);
            Body.SetLayer(CURRENT_COLLIDER_LAYER);
        }
        if(Arms != null)
        {
            Arms.GetComponent<ColliderArms>().InitState(this, OUR_TAG, ENEMY_TAG);
            Arms.GetComponent<ColliderArms>().SetLayer(CURRENT_COLLIDER_LAYER);
        }

        if(SkillCast != null)
        {
            SkillCast.GetComponent<ColliderSkill>().SetCharBase(this);
            SkillCast.GetComponent<ColliderSkill>().SetEnemyTag(ENEMY_TAG);
            SkillCast.GetComponent<ColliderSkill>().SetOurTag(OUR_TAG);
            SkillCast.GetComponent<ColliderSkill>().SetLayer(CURRENT_COLLIDER_LAYER);
            // The skill sprite is drawn one sorting step above the Spine mesh.
            if (SkillCast.GetComponent<SpriteRenderer>())
            {
                SkillCast.GetComponent<SpriteRenderer>().sortingOrder = _Spine.GetComponent<MeshRenderer>().sortingOrder + 1;
            }
            SkillCast.SetActive(false);
        }

        if (Shield != null)
        {
            Shield.SetActive(false);
        }

        // Cleared again so that nothing scheduled during the steps above survives into the
        // repeating invokes registered below.
        CancelInvoke();
        // 보스가 혼자 스킬 실행하는 쿨다운 처리
        if(MONSTER_TYPE == ENUM_MONSTER.BOSS)
        {
            // Boss units get their skill on a timer instead of from mana. The interval is
            // BASE_SKILL_COOL / BASE_WEIGHTED_SPEED, used for both the first call and each repeat;
            // a cool of 10 with a speed weight of 2 fires every 5 seconds.
            InvokeRepeating("InvokeBossSkill", 
            Monster.DIC_HERO[monster.GetMonsterDicIndex()].BASE_SKILL_COOL/StatesSpeed.BASE_WEIGHTED_SPEED, Monster.DIC_HERO[monster.GetMonsterDicIndex()].BASE_SKILL_COOL/StatesSpeed.BASE_WEIGHTED_SPEED);
        }
        
        // From here on, Update and the search loop are allowed to run.
        IS_INIT = true;
        IS_ENABLE_SKILL = false;

        // A taunt doll never searches or moves. Update returns early for it, and CoDollSkill
        // repeats its taunt instead.
        if(monster.GetIsTauntDoll())
        {
            StartCoroutine(CoDollSkill());    
        }
        else
        {
            // The target search runs immediately and then every half second, independent of frame
            // rate.
            InvokeRepeating("FindMoveNAttackEnemy", 0f, 0.5f);    
        }
    }

    /// <summary>
    /// Per-frame behaviour. While delayed, stunned or knocked back nothing happens; otherwise it
    /// starts an attack or skill when a target is in range, or walks toward the target.
    /// </summary>
    void Update()
    {
        if(IS_INIT == false)
        {
            return;
        }
        if(monster.GetIsTauntDoll())
        {
            return;
        }   
        // STUN and KNOCKBACK counts come from conditions and CoKnockbackEvent, and any positive
        // count freezes the unit for that frame.
        if(DELEY_STATE == true || ConditionList[(int)ENUM_CONDITION.STUN].count > 0 || ConditionList[(int)ENUM_CONDITION.KNOCKBACK].count > 0)
        {
            return;
        }

        if(FIND_ATTK_TARGET)
        {
            // A new attack only starts from walk or idle, so an attack or skill that is already
            // playing is not restarted every frame.
            if(targetAnimation == walk || targetAnimation == idle)
            {
                // The skill replaces a normal attack when all of these hold: the skill is ready,
                // the unit is not an illusion, a cast animation exists, and neither the LOCKON
                // slot nor slot 3 has an active count.
                if(IS_ENABLE_SKILL && monster.GetIsIllusion() == false && skill_cast != null && ConditionList[(int)ENUM_CONDITION.LOCKON].count < 1 && ConditionList[3].count < 1)
                {
                    targetAnimation = skill_cast;
                    UseSkill();
                }
                else
                {
                    targetAnimation = attack;
                    if(MONSTER_TYPE == ENUM_MONSTER.BOSS)
                    {
                        // Bosses other than index 2001 pick attack2 with a 50 percent chance,
                        // since Random.Range(0,100) returns 0 to 99.
                        if(monster.GetMonsterDicIndex() != 2001 && UnityEngine.Random.Range(0,100) < 50)
                        {
                            targetAnimation = attack2;
                        }
                    }
                }

                UpdateFlipX();
                AniStart();

                ANI_ATTK_TARGET = true;
                
                // Marks that an attack animation was started. The attack event clears it, which
                // lets a pending CallExceptionAttackState tell whether the hit already happened.
                EXCEPTION_ATTACK_STATE = true;
            }
            
            // Keeps the walk branch below from replacing an attack that is still playing.
            if(targetAnimation == attack || targetAnimation == attack2)
            {
                ANI_ATTK_TARGET = true;
            }
        }
        
        if(ANI_ATTK_TARGET == false)
        {
            // After an attack, or when idle, the unit switches to walk, or stays idle if it has no
            // walk animation.
            if(targetAnimation == attack || targetAnimation == attack2 || targetAnimation == idle)
            {
                if(walk == null)
                {
                    targetAnimation = idle;
                }
                else
                {
                    targetAnimation = walk;   
                }
                AniStart();
            }
            if(targetAnimation == walk)
            {
                UpdateFlipX();

                // A destroyed or missing target converts to false. In that case the unit walks
                // toward a point one unit ahead in its facing direction and returns.
                if(TARGET_TRANS == false)
                {
                    Vector3 temTarget;
                    if(CURRENT_IS_RIGHT)
                    {
                        temTarget = new Vector3(transform.position.x + 1.0f, transform.position.y, transform.position.z);
                    }
                    else
                    {
                        temTarget = new Vector3(transform.position.x - 1.0f, transform.position.y, transform.position.z);
                    }
                    // MoveTowards limits the step to speed times delta time, scaled by the slow
                    // factor. With a base move of 1, a 0.02 second frame and slow 0.7, the step is
                    // 0.014 units.
                    if(ConditionList[(int)ENUM_CONDITION.SLOW].count > 0)
                    {
                        transform.position = Vector2.MoveTowards(transform.position, temTarget, StatesSpeed.BASE_MONSTER_MOVE * Time.deltaTime * ConditionList[(int)ENUM_CONDITION.SLOW].slow);
                    }
                    else
                    {
                        transform.position = Vector2.MoveTowards(transform.position, temTarget, StatesSpeed.BASE_MONSTER_MOVE * Time.deltaTime);
                    }
                    return;
                }
                
                // Ranged units first match the target's x while keeping their own y. Only once
                // within 0.1 on x do they move straight at the target.
                if(IS_ATTACK_TYPE_RANGED == true)
                {
                    if(Mathf.Abs(transform.position.x - TARGET_TRANS.position.x) < 0.1)
                    {
                        if(ConditionList[(int)ENUM_CONDITION.SLOW].count > 0)
                        {
                            transform.position = Vector2.MoveTowards(transform.position, TARGET_TRANS.position, StatesSpeed.BASE_MONSTER_MOVE * Time.deltaTime * ConditionList[(int)ENUM_CONDITION.SLOW].slow);
                        }
                        else
                        {
                            transform.position = Vector2.MoveTowards(transform.position, TARGET_TRANS.position, StatesSpeed.BASE_MONSTER_MOVE * Time.deltaTime);
                        }

                        // Arriving within 0.05 clears the body contact target, so the next search
                        // starts fresh.
                        if(Vector2.Distance(transform.position, TARGET_TRANS.position) < 0.05f)
                        {
                            ResetTarget(true, true);   
                        }
                    }
                    else
                    {
                        if(ConditionList[(int)ENUM_CONDITION.SLOW].count > 0)
                        {
                            // The destination keeps this unit's y, so this approach is purely
                            // horizontal.
                            transform.position = Vector2.MoveTowards(transform.position, new Vector3(TARGET_TRANS.position.x, transform.position.y, TARGET_TRANS.position.z), StatesSpeed.BASE_MONSTER_MOVE * Time.deltaTime * ConditionList[(int)ENUM_CONDITION.SLOW].slow);
                        }
                        else
                        {
                            transform.position = Vector2.MoveTowards(transform.position, new Vector3(TARGET_TRANS.position.x, transform.position.y, TARGET_TRANS.position.z), StatesSpeed.BASE_MONSTER_MOVE * Time.deltaTime);
                        }
                    }
                }
                else
                {
                    // Melee units move straight at the target on both axes.
                    if(ConditionList[(int)ENUM_CONDITION.SLOW].count > 0)
                    {
                        transform.position = Vector2.MoveTowards(transform.position, TARGET_TRANS.position, StatesSpeed.BASE_MONSTER_MOVE * Time.deltaTime * ConditionList[(int)ENUM_CONDITION.SLOW].slow);
                    }
                    else
                    {
                        transform.position = Vector2.MoveTowards(transform.position, TARGET_TRANS.position, StatesSpeed.BASE_MONSTER_MOVE * Time.deltaTime);
                    }

                    if(Vector2.Distance(transform.position, TARGET_TRANS.position) < 0.05f)
                    {
                        ResetTarget(true, true);   
                    }
                }
            }
        }
    }

    /// <summary>
    /// Marks the battle data dead on destruction, so code still holding the MonsterBattle sees the
    /// unit as gone.
    /// </summary>
    void OnDestroy()
    {
        if(monster != null)
        {
            monster.SetDeadState(true);
        }
    }
    
    /// <summary>
    /// Entry point used when the unit is placed. It binds the battle data, maps aniKind to a
    /// starting animation, stores speed, loop and facing, then runs CustomOnEnable. duration only
    /// matters for illusions.
    /// </summary>
    public void InitState(int aniKind, bool loop, float speed, MonsterBattle mon, float duration)
    {
        monster = mon;
        IS_PLAYER = monster.GetIsPlayer();
        // The two point-skill kinds leave targetAnimation unchanged; CustomOnEnable later sets
        // idle anyway when a Spine component exists.
        switch(aniKind)
        {
            case ENUM_EVENT.IDLE:
                targetAnimation = idle;
                break;
            case ENUM_EVENT.READY:
                targetAnimation = idle;
                break;
            case ENUM_EVENT.MOVE:
                targetAnimation = walk;
                break;
            case ENUM_EVENT.ATTACK:
                targetAnimation = attack;
                break;
            case ENUM_EVENT.ATTACK_END:
                targetAnimation = attack;
                break;
            case ENUM_EVENT.ATTACK_2:
                targetAnimation = attack2;
                break;
            case ENUM_EVENT.POINT_SKILL_1:
                break;
            case ENUM_EVENT.POINT_SKILL_2:
                break;
            case ENUM_EVENT.ATTACKED:
                targetAnimation = attacked;
                break;
            case ENUM_EVENT.DEAD:
                targetAnimation = dead;
                break;
            case ENUM_EVENT.MINE:
                targetAnimation = mine;
                break;
        }

        CURRENT_SPEED = speed;
        // Player units start facing +x and enemy units -x.
        CURRENT_IS_RIGHT = monster.GetIsPlayer();
        CURRENT_IS_LOOP = loop;

        _Spine.gameObject.tag = monster.GetTag();
        // Must come after the assignments above, because CustomOnEnable reads monster,
        // CURRENT_SPEED and CURRENT_IS_RIGHT.
        CustomOnEnable();
        
        if(monster.GetIsIllusion() == true)
        {
            // Illusions of index 29 start in the skill skin that matches their grade.
            if(monster.GetMonsterDicIndex() == 29)
            {
                if(monster.GetMonsterGrade() > 4)
                {
                    _Spine.skeleton.SetSkin(ENUM_SKIN.UP_SKILL);    
                }
                else
                {
                    _Spine.skeleton.SetSkin(ENUM_SKIN.NORMAL_SKILL);
                }
            }

            // A positive duration makes the illusion die after that many seconds, through the same
            // SetDeadState path as a normal death.
            if(duration > 0f)
            {
                Invoke("SetDeadState", duration);
            }
        }
    }

    public int GetMonsterKind()
    {
        return MONSTER_KIND;
    }

    public int GetMonsterType()
    {
        return MONSTER_TYPE;
    }

    public int GetAttackedSkillTickCount()
    {
        return AttackedSkillTickCount;
    }

    public void SetAttackedSkillState(bool active)
    {
        AttackedSkillState = active;
    }

    /// <summary>
    /// Clears the flag and the tick counter together.
    /// </summary>
    public void ResetAttackedSkillState()
    {
        AttackedSkillState = false;
        AttackedSkillTickCount = 0;
    }

    /// <summary>
    /// Public entry that applies targetAnimation through SetAnimation.
    /// </summary>
    public void AniStart()
    {
        SetAnimation();
    }

    public void SetSubSortingOrder()
    {
        // Keeps the shield sprite one sorting step above the Spine mesh after the mesh's order
        // changes.
        if(Shield != null && Shield.GetComponent<SpriteRenderer>())
        {
            Shield.GetComponent<SpriteRenderer>().sortingOrder = _Spine.GetComponent<MeshRenderer>().sortingOrder + 1;
        }
    }
    
    /// <summary>
    /// Restarts targetAnimation, looped, on track 0 with the matching track speed. Unlike
    /// SetAnimation, it does not check whether the animation changed.
    /// </summary>
    public void SetSpineTimeScale()
    {
        if(targetAnimation == attacked)
        {
            _Spine.state.SetAnimation (0, targetAnimation, true).timeScale = StatesSpeed.ATTACKED_SPINE_ANI_SPEED;
        }
        else
        {
            _Spine.state.SetAnimation (0, targetAnimation, true).timeScale = StatesSpeed.BASE_SPINE_ANI_SPEED;
        }
    }

    /// <summary>
    /// Pausing sets the global state TimeScale to 0. Resuming sets it to the attacked or base
    /// animation speed constant, not to CURRENT_SPEED.
    /// </summary>
    public void SetSpinePause(bool pause)
    {
        if(pause)
        {
            _Spine.state.TimeScale = 0;
        }
        else
        {
            if(targetAnimation == attacked)
            {
                _Spine.state.TimeScale = StatesSpeed.ATTACKED_SPINE_ANI_SPEED;
            }
            else
            {
                _Spine.state.TimeScale = StatesSpeed.BASE_SPINE_ANI_SPEED;
            }
        }
    }

    /// <summary>
    /// Applies targetAnimation to track 0 and updates the mirror scale. The track speed is the
    /// attacked constant for the attacked animation and the base constant for all others.
    /// </summary>
    void SetAnimation()
    {
        float tempTimeScale;
        if(targetAnimation == attacked)
        {
            tempTimeScale = StatesSpeed.ATTACKED_SPINE_ANI_SPEED;
        }
        else
        {
            tempTimeScale = StatesSpeed.BASE_SPINE_ANI_SPEED;
        }

        // A taunt doll replaces attack, attacked and idle with skill_loop and re-applies the
        // animation on every call, which keeps it in its loop.
        if(monster.GetIsTauntDoll())
        {
            if(targetAnimation == attack || targetAnimation == attacked || targetAnimation == idle)
            {
                targetAnimation = skill_loop;
            }


            if(targetAnimation == idle || targetAnimation == skill_loop)
            {
                _Spine.state.SetAnimation (0, targetAnimation, true).timeScale = tempTimeScale;
            }
            else
            {
                _Spine.state.SetAnimation (0, targetAnimation, false).timeScale = tempTimeScale;
            }
        }
        else
        {
            // Other units only touch track 0 when the animation changed. idle, walk and skill_loop
            // loop; attack, attacked, dead and casts play once so their end events can fire.
            if(previousTargetAnimation != targetAnimation)
            {
                if(targetAnimation == idle || targetAnimation == walk || targetAnimation == skill_loop)
                {
                    _Spine.state.SetAnimation (0, targetAnimation, true).timeScale = tempTimeScale;
                }
                else
                {
                    _Spine.state.SetAnimation (0, targetAnimation, false).timeScale = tempTimeScale;
                }

                previousTargetAnimation = targetAnimation;
            }   
        }
        // The scale is rewritten only when facing changed since the last time it was applied.
        if(BEFORE_IS_RIGHT != CURRENT_IS_RIGHT)
        {
            if(CURRENT_IS_RIGHT) {
                _Spine.gameObject.transform.localScale = new Vector3(-1, 1, 1);
            } else {
                _Spine.gameObject.transform.localScale = new Vector3(1, 1, 1);
            }
            BEFORE_IS_RIGHT = CURRENT_IS_RIGHT;
        }
    }

    private void SetSpineEvent()
    {
        // Attaches HandleEvent to the animation events of the state object current at the time of
        // the call.
        _Spine.state.Event += HandleEvent;
    }

    /// <summary>
    /// Routes Spine animation events by comparing the event name with entries of
    /// Monster.EVENT_KIND. Attack events fire the hit and start the delay, end events reset, the
    /// skill events start or finish skills, and the death event revives the unit or reports its
    /// death.
    /// </summary>
    void HandleEvent (TrackEntry entry, Spine.Event e) {

        // Stays true unless a handler reports failure; EventAttack and SkillActiveStart as written
        // return true.
        bool eventSkillEnable = true;
        if (e.Data.Name.Equals(Monster.EVENT_KIND[1]))
        {
            // Clears the fallback flag and cancels any pending CallExceptionAttackState before
            // firing, so the hit is not delivered twice.
            EXCEPTION_ATTACK_STATE = false;
            CancelInvoke("CallExceptionAttackState");
            eventSkillEnable = EventAttack();
        }
        else if (e.Data.Name.Equals(Monster.EVENT_KIND[9]))
        {
            EventAttackEnd();
        }
        else if (e.Data.Name.Equals(Monster.EVENT_KIND[10]) || e.Data.Name.Equals(Monster.EVENT_KIND[11]))
        {
            eventSkillEnable = EventAttack();
        }
        else if (e.Data.Name.Equals(Monster.EVENT_KIND[12]) || e.Data.Name.Equals(Monster.EVENT_KIND[13]))
        {
            EventAttackEnd();
        }
        else if (e.Data.Name.Equals(Monster.EVENT_KIND[5]))
        {
            // A pending revive restores the saved HP, re-enables the body collider, clears the
            // dead flag, returns to idle and shows the spawn effect one sorting step above the
            // mesh.
            if(IS_REVIVE)
            {
                IS_REVIVE = false;
                monster.SetCurrentHp(REVIVE_HP);
                Body.SetCollider(true);
                monster.SetDeadState(false);
                targetAnimation = idle;
                AniStart();
                Manager_StagePlay.Instance.ShowCreate(new Vector3(transform.position.x, transform.position.y, transform.position.z),
            _Spine.GetComponent<MeshRenderer>().sortingOrder + 1, monster.GetIsPlayer());
            }
            else
            {
                // Without a revive the death is reported with the flag true; CallDeadState reports
                // the same death with false.
                Manager_StagePlay.Instance.SetDeadMonster(monster.GetBattleWaveIndex(), IS_PLAYER, true, this);
            }
        }
        else if (e.Data.Name.Equals(Monster.EVENT_KIND[8]))
        {
            // If the attack state is still on, the body contact target is cleared before returning
            // to idle.
            if(AttackObj.GetAttackState())
            {
                ResetTarget(true, true);
            }
            targetAnimation = idle;
            AniStart();
        }
        else if(e.Data.Name.Equals(Monster.EVENT_KIND[14]))
        {
            // After starting the skill, the unit waits the attack delay plus the cast time plus
            // 0.2 seconds, stretched by (2 - slow) while slowed. For example, 1.0 + 2.0 + 0.2 with
            // slow 0.7 gives 3.2 × 1.3 = 4.16 seconds before the speed weight is applied.
            eventSkillEnable = SkillActiveStart();
            if(ConditionList[(int)ENUM_CONDITION.SLOW].count > 0)
            {    
                if(TRANSFORMATION.isTransformation)
                {
                    SetDeley((CURRENT_ATK_SPEED + 0.2f) * (2f - ConditionList[(int)ENUM_CONDITION.SLOW].slow));
                }
                else
                {
                    SetDeley((CURRENT_ATK_SPEED + monster.GetBaseAskillCastTime() + 0.2f) * (2f - ConditionList[(int)ENUM_CONDITION.SLOW].slow));
                }
            }
            else
            {
                // Transformed units and index 29 leave out the cast time, so only the attack delay
                // plus 0.2 applies.
                if(TRANSFORMATION.isTransformation || monster.GetMonsterDicIndex() == 29)
                {
                    SetDeley((CURRENT_ATK_SPEED + 0.2f));
                }
                else
                {
                    SetDeley(CURRENT_ATK_SPEED + monster.GetBaseAskillCastTime() + 0.2f);        
                }
                
            }
        }
        else if (e.Data.Name.Equals(Monster.EVENT_KIND[16]))
        {
            EventSkillCastEnd();
        }

        // Any event whose name contains "end", or a handler that returned false, triggers an
        // immediate search instead of waiting for the next half-second repeat.
        if(e.Data.Name.Contains("end") || eventSkillEnable == false)
        {
            FindMoveNAttackEnemy();
        }
    }
    
    /// <summary>
    /// Recomputes the target and the range flags. It runs every 0.5 seconds, and also right after
    /// animation end events and several skills.
    /// </summary>
    public void FindMoveNAttackEnemy()
    {
        if(IS_INIT == false)
        {
            return;
        }

        // All result flags are cleared first, so a call that returns early leaves the unit with no
        // attack target.
        ANI_MOVE_TARGET = false;
        ANI_ATTK_TARGET = false;

        FIND_ATTK_TARGET = false;

        if(IS_PLAYER == true)
        {
            TARGET_TRANS = Manager_StagePlay.Instance.PlayerTargetTrans;
        }
        else
        {
            TARGET_TRANS = Manager_StagePlay.Instance.EnemyTargetTrans;
        }

        // Confusion replaces the side's target with one from FindTargetConfusion. If that returns
        // the stage manager's own transform, the unit targets itself.
        if(ConditionList[(int)ENUM_CONDITION.CONFUSION].count > 0)
        {
            TARGET_TRANS = Manager_StagePlay.Instance.FindTargetConfusion(IS_PLAYER, transform);
            if(TARGET_TRANS == Manager_StagePlay.Instance.transform)
            {
                TARGET_TRANS = transform;
            }
        }
        else if(ConditionList[(int)ENUM_CONDITION.TAUNT].count > 0)
        {
            // Taunt overrides the target only while a taunt source is set.
            if(TAUNT_TRANS != null)
            {
                TARGET_TRANS = TAUNT_TRANS;
            }
        }

        // A destroyed target also converts to false here, and the search stops with no move
        // target.
        if(TARGET_TRANS)
        {
            FIND_MOVE_TARGET = true;
        }
        else
        {
            FIND_MOVE_TARGET = false;
            return;
        }

        if(FIND_MOVE_TARGET == true)
        {
            // The target is in range when the distance is below BASE_ATK_RANGE minus 0.2; with a
            // range of 1.5, the unit must be within 1.3.
            if(Vector2.Distance(transform.position, TARGET_TRANS.position) < Monster.DIC_HERO[monster.GetMonsterDicIndex()].BASE_ATK_RANGE - 0.2)
            {
                FIND_ATTK_TARGET = true;
                TARGET_ATK_POS = TARGET_TRANS.position;
            }
        }

        // 근접몹 컬리젼 인식으로 타겟 찾기
        if(IS_ATTACK_TYPE_RANGED == false && Body != null && Body.ENEMY_TARGET != null)
        {
            // A melee unit touching an active enemy body attacks it even if the distance check
            // failed.
            if(Body.ENEMY_TARGET.activeInHierarchy) {
                FIND_ATTK_TARGET = true;
                TARGET_ATK_POS = Body.ENEMY_TARGET.transform.position;
            }
        }
        
        // A found attack target is dropped when the side's shared target unit is already dead.
        if(FIND_ATTK_TARGET)
        {
            if(IS_PLAYER == true && Manager_StagePlay.Instance.PlayerTarget)
            {
                if(Manager_StagePlay.Instance.PlayerTarget.GetComponent<CharacterBase>().GetDeadState() == true)
                {
                    FIND_ATTK_TARGET = false;
                }
            }
            else
            {
                if(Manager_StagePlay.Instance.EnemyTargetTrans){
                    if(Manager_StagePlay.Instance.EnemyTargetTrans.GetComponent<CharacterBase>().GetDeadState() == true)
                    {
                        FIND_ATTK_TARGET = false;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Called from collider code. Body.ENEMY_TARGET must be set, since its position is read without
    /// a null check.
    /// </summary>
    public void FindAttackEnemyByCollider()
    {
        FIND_ATTK_TARGET = true;
        TARGET_ATK_POS = Body.ENEMY_TARGET.transform.position;
    }

    /// <summary>
    /// Scheduled INVOKE_DEAD_STATE_TIME after death. It sets the dead flag again and hands the unit
    /// to the stage manager.
    /// </summary>
    void CallDeadState()
    {
        monster.SetDeadState(true);
        Manager_StagePlay.Instance.SetDeadMonster(monster.GetBattleWaveIndex(), IS_PLAYER, false, this);
    }

    /// <summary>
    /// Fallback that delivers the attack if the animation's attack event never cleared the flag.
    /// </summary>
    void CallExceptionAttackState()
    {
        if(EXCEPTION_ATTACK_STATE)
        {
            EventAttack();
            EXCEPTION_ATTACK_STATE = false;
        }
    }

    /// <summary>
    /// Lifts the Spine child one unit up and drops it back while holding DELEY_STATE. The shadow
    /// stays pinned during the rise and is hidden for the fall. The rise moves at 4 and the fall at
    /// 3.5 units per second, times the speed weight, and the loop is capped at 200 frames.
    /// </summary>
    IEnumerator CoAttackedTypeEvent(int attackedType)
    {
        DELEY_STATE = true;
        var tempTargetOriPos = this.transform.position;
        var tempTargetSpineOriPos = _Spine.transform.localPosition;
        var tempTargetSpinePos = new Vector3(_Spine.transform.localPosition.x, _Spine.transform.localPosition.y + 1f, _Spine.transform.localPosition.z);
        var tempShadowTargetPos = Shadow.transform.position;
        int exceptionCount = 0;

        bool isUp = true;
        var shadowOriLocalPos = Shadow.transform.localPosition;

        SoundManager.Instance.SkillCastTengu();
        // The frame cap ends the hop even if the target height is never reached within 0.05.
        while(exceptionCount < 200)
        {
            if(isUp)
            {
                _Spine.transform.localPosition = Vector2.MoveTowards(_Spine.transform.localPosition, tempTargetSpinePos, 4.0f * Time.deltaTime * StatesSpeed.BASE_WEIGHTED_SPEED);
                Shadow.transform.position = tempShadowTargetPos;
            }
            else
            {
                _Spine.transform.localPosition = Vector2.MoveTowards(_Spine.transform.localPosition, tempTargetSpinePos, 3.5f * Time.deltaTime * StatesSpeed.BASE_WEIGHTED_SPEED);
            }
            
            if(Vector2.Distance(_Spine.transform.localPosition, tempTargetSpinePos) < 0.05)
            {
                if(isUp)
                {
                    tempTargetSpinePos = tempTargetSpineOriPos;
                    isUp = false;

                    Shadow.SetActive(false);
                }
                else
                {
                    // The Spine child is snapped to its parent's origin rather than to the saved
                    // position.
                    _Spine.transform.localPosition = new Vector3(0f, 0f, 0f);
                    break;
                }
            }
            yield return null;

            exceptionCount++;
        }
        // The root position and the shadow are restored after the hop.
        this.transform.position = tempTargetOriPos;
        Shadow.transform.localPosition = shadowOriLocalPos;
        Shadow.SetActive(true);

        exceptionCount = 0;

        // Three extra frames pass before the unit is released. targetAnimation is set to idle
        // without AniStart, so the next Update picks it up.
        while(exceptionCount < 3)
        {
            yield return null;
            exceptionCount++;
        }
        
        DELEY_STATE = false;
        targetAnimation = idle;
    }

    /// <summary>
    /// Pushes the unit by offset on x once per frame for targetCount frames while holding a
    /// KNOCKBACK count, which keeps Update frozen. Three frames of 0.1352265 move it about 0.41
    /// units.
    /// </summary>
    IEnumerator CoKnockbackEvent(float offset, int targetCount, System.Action<bool> onComplete)
    {
        int count = 0;
        ConditionList[(int)ENUM_CONDITION.KNOCKBACK].count++;
        while(count < targetCount)
        {
            this.transform.position = new Vector2(this.transform.position.x + offset, this.transform.position.y);
            count++;
            yield return null;
        }
        ConditionList[(int)ENUM_CONDITION.KNOCKBACK].count--;
        // The callback supplied by AttackedSimpleCondition zeroes the KNOCKBACK count and clears
        // the handle.
        onComplete(true);
    }

    /// <summary>
    /// Endless taunt loop for doll units. Every 3 seconds divided by the speed weight, enemies
    /// within 1.5 are taunted for 3 seconds. It runs until the object is disabled or destroyed.
    /// </summary>
    IEnumerator CoDollSkill()
    {
        float duation = 3f;
        float range = 1.5f;
        while(true)
        {
            Manager_StagePlay.Instance.TauntTargetRange(IS_PLAYER, this.transform, AttackObj, range, duation);
            yield return new WaitForSeconds(duation/StatesSpeed.BASE_WEIGHTED_SPEED);
        }
    }

    /// <summary>
    /// Transformation timer. It shows the effect, sets the flag and swaps to the skill skin when
    /// existSkin is true, counts TRANSFORMATION.time down by frame time, then restores the skin and
    /// resets the data.
    /// </summary>
    IEnumerator CoAniSkillTransformation(bool existSkin, System.Action<bool> onComplete)
    {
        Manager_StagePlay.Instance.ShowTransformation(this.transform.position,
            _Spine.GetComponent<MeshRenderer>().sortingOrder);
        TRANSFORMATION.isTransformation = true;

        if(existSkin)
        {
            if(monster.GetMonsterGrade() > 4)
            {
                _Spine.skeleton.SetSkin(ENUM_SKIN.UP_SKILL);
            }
            else
            {
                _Spine.skeleton.SetSkin(ENUM_SKIN.NORMAL_SKILL);
            }
        }

        
        // SkillActiveStart may add time while this loop runs, which lengthens the transformation
        // without restarting the coroutine.
        while(TRANSFORMATION.time > 0)
        {
            TRANSFORMATION.time -= Time.deltaTime;            
            yield return null;
        }

        if(existSkin)
        {
            if(monster.GetMonsterGrade() > 4)
            {
                _Spine.skeleton.SetSkin(ENUM_SKIN.UP);
            }
            else
            {
                _Spine.skeleton.SetSkin(ENUM_SKIN.NORMAL);
            }
        }

        TRANSFORMATION.Reset();
        onComplete(true);
    }
    
    /// <summary>
    /// Holds DELEY_STATE for the skill duration; afterwards SkillActiveInit ends the index 0 skill
    /// and releases the unit.
    /// </summary>
    IEnumerator CoAniSkillLoop_0(float loopTIme)
    {
        DELEY_STATE = true;

        while(loopTIme > 0)
        {
            loopTIme -= Time.deltaTime;            
            yield return null;
        }
        
        SkillActiveInit();
    }

    /// <summary>
    /// Hidden-body dash: the mesh is hidden and the unit moves 0.02 per frame. In the first half it
    /// heads for a point ConvertMonsterRange(distance) ahead; in the second half it heads back
    /// toward its start. The skill hit is re-armed every tenth of the duration.
    /// </summary>
    IEnumerator CoAniSkillLoop_3(float loopTime, float distance)
    {
        _Spine.GetComponent<MeshRenderer>().enabled = false;
        DELEY_STATE = true;
        float halfTime = loopTime / 2;
        float offsetTime = loopTime / 10f;
        // Starting just above loopTime makes the first pulse fire on the first frame. With a 2
        // second loop, pulses fire as loopTime drops below 2.01, 1.81, 1.61 and so on, about ten
        // times in all.
        float damageTime = loopTime + 0.01f;
        float maxDistance = this.transform.position.x - CommonUtil.ConvertMonsterRange(distance);
        float oriDistance = this.transform.position.x;
        bool tempFlipX = CURRENT_IS_RIGHT;
        if(tempFlipX)
        {
            maxDistance = this.transform.position.x + CommonUtil.ConvertMonsterRange(distance);
        }
        while(loopTime > 0)
        {
            if(damageTime > loopTime)
            {
                damageTime -= offsetTime;
                SkillCast.GetComponent<ColliderSkill>().SetAttackState(true);
                AttackObj.SetStateSkill(ENUM_BATTLE.BASE_ATTACK_TYPE_STRAIGHT, monster.GetMonsterDicIndex(), true, 0);
                AttackObj.ActiveAttackState();    
            }
            loopTime -= Time.deltaTime;
            // Movement is per frame rather than per second, and each half stops once the limit or
            // the starting x is passed.
            if(tempFlipX)
            {
                if(loopTime > halfTime)
                {
                    if(maxDistance > this.transform.position.x)
                    {
                        this.transform.position += new Vector3(0.02f, 0f, 0f);
                    }
                }
                else
                {
                    if(oriDistance < this.transform.position.x)
                    {
                        this.transform.position -= new Vector3(0.02f, 0f, 0f);
                    }
                }
            }
            else
            {
                if(loopTime > halfTime)
                {
                    if(maxDistance < this.transform.position.x)
                    {
                        this.transform.position -= new Vector3(0.02f, 0f, 0f);
                    }
                }
                else
                {
                    if(oriDistance > this.transform.position.x)
                    {
                        this.transform.position += new Vector3(0.02f, 0f, 0f);
                    }
                }
            }
            yield return null;
        }

        SkillActiveInit();
    }

    /// <summary>
    /// Halfway through the duration, it sends AttackObj to every unit on the opposing list once. It
    /// then resets the attack, returns to idle, searches again and releases the delay.
    /// </summary>
    IEnumerator CoAniSkillLoop_15(float loopTIme, bool isPlayer)
    {
        DELEY_STATE = true;

        bool skillActive = false;
        float skillTIme = loopTIme / 2f;
        
        while(loopTIme > 0)
        {
            // skillActive keeps the hit to a single pass, even though the time condition stays
            // true for the rest of the loop.
            if(skillTIme > loopTIme && skillActive == false)
            {
                skillActive = true;
                AttackObj.SetStateSkill(0, monster.GetMonsterDicIndex(), true, 0);
                if(isPlayer)
                {
                    for(int a=0; a<Manager_StagePlay.Instance.EnemyMonsters.Count; a++)
                    {
                        if(Manager_StagePlay.Instance.EnemyMonsters[a])
                        {
                            Manager_StagePlay.Instance.EnemyMonsters[a].GetComponent<CharacterBase>().Attacked(AttackObj);
                        }
                    }
                }
                else
                {
                    for(int a=0; a<Manager_StagePlay.Instance.PlayerMonsters.Count; a++)
                    {
                        if(Manager_StagePlay.Instance.PlayerMonsters[a])
                        {
                            Manager_StagePlay.Instance.PlayerMonsters[a].GetComponent<CharacterBase>().Attacked(AttackObj);
                        }
                    }
                }
            }
            loopTIme -= Time.deltaTime;            
            yield return null;
        }

        AttackObj.ResetOneTimeState();
        AttackObj.InactiveAttackState();
        targetAnimation = idle;
        
        AniStart();

        // 스킬 종료 후 처리
        FindMoveNAttackEnemy();

        DELEY_STATE = false;
    }

    /// <summary>
    /// Leap skill. It picks the closest enemy within 3.5 and rises to 1.7 above that enemy's height
    /// at its own x. It then dives to the enemy's original position at 10 units per second, and on
    /// landing moves the root there and fires the SkillCast hit and effect.
    /// </summary>
    IEnumerator CoAniSkillLoop_16(System.Action<bool> onComplete)
    {
        DELEY_STATE = true;

        // 근처에 적군 찾기
        Transform tempTarget = null;
        tempTarget = Manager_StagePlay.Instance.FindTargetCloseRange(IS_PLAYER, this.transform);

        if(tempTarget != null)
        {
            // A target further than 3.5 away is ignored; this skips the leap, but the clean-up
            // below still runs.
            if(Vector2.Distance(this.transform.position, tempTarget.position) > 3.5f)
            {
                tempTarget = null;
            }
        }

        int exceptionCount;
        if(tempTarget != null)
        {
            var tempTargetOriPos = tempTarget.position;
            var tempTargetPos = new Vector3(_Spine.transform.position.x, tempTarget.position.y + 1.7f, tempTarget.position.z);

            var tempShadowTargetPos = Shadow.transform.position;
            exceptionCount = 0;

            bool isUp = true;
            var shadowOriLocalPos = Shadow.transform.localPosition;

            SoundManager.Instance.SkillCastTengu();
            // 500 frames cap the leap in case the landing point is never reached within 0.05.
            while(exceptionCount < 500)
            {
                if(isUp)
                {
                    _Spine.transform.position = Vector2.MoveTowards(_Spine.transform.position, tempTargetPos, 2.5f * Time.deltaTime * StatesSpeed.BASE_WEIGHTED_SPEED);
                    Shadow.transform.position = tempShadowTargetPos;
                }
                else
                {
                    _Spine.transform.position = Vector2.MoveTowards(_Spine.transform.position, tempTargetPos, 10f * Time.deltaTime * StatesSpeed.BASE_WEIGHTED_SPEED);
                }
                
                if(Vector2.Distance(_Spine.transform.position, tempTargetPos) < 0.05)
                {
                    if(isUp)
                    {
                        tempTargetPos = tempTargetOriPos;
                        isUp = false;

                        Shadow.SetActive(false);
                    }
                    else
                    {
                        SoundManager.Instance.SkillEffectTengu();

                        // The root moves to where the Spine child landed and the child is zeroed,
                        // so the unit itself ends up at the landing point.
                        this.transform.position = _Spine.transform.position;
                        _Spine.transform.localPosition = new Vector3(0f, 0f, 0f);
                        SkillCast.SetActive(true);
                        AttackObj.ActiveAttackState();
                        AttackObj.SetStateSkill(ENUM_BATTLE.BASE_ATTACK_TYPE_STRAIGHT, monster.GetMonsterDicIndex(), true, 0);
                        SkillCast.GetComponent<ColliderSkill>().SetAttackState(true);
                        GameObject skillEffec = (GameObject) Instantiate(Manager_StagePlay.Instance.PrefSkillEffect[0], new Vector3(this.transform.position.x, this.transform.position.y + 0.4f, this.transform.position.z), Quaternion.identity);
                        skillEffec.GetComponent<SpriteRenderer>().sortingOrder = _Spine.GetComponent<MeshRenderer>().sortingOrder + 1;
                        break;
                    }
                }
                yield return null;

                exceptionCount++;
            }
            Shadow.transform.localPosition = shadowOriLocalPos;
            Shadow.SetActive(true);
        }

        exceptionCount = 0;

        // Three frames keep the SkillCast collider active before the attack is reset and the
        // collider is turned off.
        while(exceptionCount < 3)
        {
            yield return null;
            exceptionCount++;
        }

        AttackObj.ResetOneTimeState();
        AttackObj.InactiveAttackState();

        DELEY_STATE = false;
        SkillCast.SetActive(false);
        targetAnimation = idle;
        AniStart();

        // 스킬 종료 후 처리
        FindMoveNAttackEnemy();

        // The caller's callback makes the unit edible again and clears the loop handle.
        onComplete(true);
    }

    /// <summary>
    /// Runs to the lowest-HP target at double walk speed until within 0.3, then plays the cast
    /// animation. A target further than 3.5 away skips the run.
    /// </summary>
    IEnumerator CoAniSkillLoop_27()
    {
        DELEY_STATE = true;

        // 근처에 적군 찾기
        Transform tempTarget = null;
        tempTarget = Manager_StagePlay.Instance.FindTargetLowestHp(IS_PLAYER);

        if(tempTarget != null)
        {
            if(Vector2.Distance(this.transform.position, tempTarget.position) > 3.5f)
            {
                tempTarget = null;
            }
        }

        while(tempTarget != null)
        {
            if(Vector2.Distance(this.transform.position, tempTarget.position) < 0.3)
            {
                break;
            }
            this.transform.position = Vector2.MoveTowards(this.transform.position, tempTarget.position, StatesSpeed.BASE_MONSTER_MOVE * Time.deltaTime * 2);
            yield return null;
        }

        // The cast animation is set after the approach, so the skill start event fires at the
        // target's position.
        targetAnimation = skill_cast;
        AniStart();
        DELEY_STATE = false;
    }

    /// <summary>
    /// Swallow skill. If the current target qualifies, it is hidden and the unit keeps moving for
    /// loopTime before playing the cast; otherwise the callback gets false at once.
    /// </summary>
    IEnumerator CoAniSkillLoop_30(float loopTIme, System.Action<bool> onComplete)
    {
        bool ret = false;
        DELEY_STATE = true;

        CoActiveSkillTarget = null;

        // The target must exist, be active, not be dead and allow being eaten.
        if(TARGET_TRANS && 
            TARGET_TRANS.gameObject.activeInHierarchy &&
            TARGET_TRANS.GetComponent<CharacterBase>().monster.GetDeadState() == false &&
            TARGET_TRANS.GetComponent<CharacterBase>().monster.GetIsEnableEat())
        {
            // Swallowing is refused when it would take the last living unit from the target's
            // side.
            if(Manager_StagePlay.Instance.GetAliveMonsterCount(!IS_PLAYER) > 1)
            {
                ret = true;
                CoActiveSkillTarget = TARGET_TRANS.gameObject;
                CoActiveSkillTarget.SetActive(false);
                // The repeating search can reassign TARGET_TRANS during this loop, so the unit
                // follows whatever the latest search chose.
                while(loopTIme > 0)
                {
                    loopTIme -= Time.deltaTime;
                    UpdateFlipX();

                    if(TARGET_TRANS)
                    {
                        if(ConditionList[(int)ENUM_CONDITION.SLOW].count > 0)
                        {
                            this.transform.position = Vector2.MoveTowards(this.transform.position, TARGET_TRANS.position, StatesSpeed.BASE_MONSTER_MOVE * Time.deltaTime * ConditionList[(int)ENUM_CONDITION.SLOW].slow);
                        }
                        else
                        {
                            this.transform.position = Vector2.MoveTowards(this.transform.position, TARGET_TRANS.position, StatesSpeed.BASE_MONSTER_MOVE * Time.deltaTime);
                        }
                    }
                    else
                    {
                        Vector3 temTarget;
                        if(CURRENT_IS_RIGHT)
                        {
                            temTarget = new Vector3(transform.position.x + 1.0f, transform.position.y, transform.position.z);
                        }
                        else
                        {
                            temTarget = new Vector3(transform.position.x - 1.0f, transform.position.y, transform.position.z);
                        }
                        if(ConditionList[(int)ENUM_CONDITION.SLOW].count > 0)
                        {
                            this.transform.position = Vector2.MoveTowards(this.transform.position, temTarget, StatesSpeed.BASE_MONSTER_MOVE * Time.deltaTime * ConditionList[(int)ENUM_CONDITION.SLOW].slow);
                        }
                        else
                        {
                            this.transform.position = Vector2.MoveTowards(this.transform.position, temTarget, StatesSpeed.BASE_MONSTER_MOVE * Time.deltaTime);
                        }
                    }

                    yield return null;
                }

                // The swallow phase removes the shield and clears its absorb value before the cast
                // plays.
                Shield.SetActive(false);
                ShildHp = 0;

                targetAnimation = skill_cast;
                AniStart();
            }
            else
            {
                ret = false;
            }
        }
        else
        {
            ret = false;
        }

        // The callback gets true only when a target was swallowed. On false, SkillActiveStart
        // flips the toggle back and ends the cast.
        onComplete(ret);
    }

    /// <summary>
    /// Bounces on up to count different targets. Each hop picks a target other than the last one,
    /// arcs 1.5 above it and lands on it, hitting it if it is still alive. It stops early when no
    /// target is found.
    /// </summary>
    IEnumerator CoAniSkillLoop_31(int count, System.Action<bool> onComplete)
    {
        DELEY_STATE = true;
        Transform tempTarget = null;

        for(int a=0; a<count; a++)
        {
            tempTarget = Manager_StagePlay.Instance.FindTargetException(IS_PLAYER, transform, tempTarget);

            if(tempTarget == null)
            {
                break;
            }

            // The first hop reuses the cast that is already playing; later hops restart the cast
            // and refresh facing.
            if(a!=0)
            {
                targetAnimation = skill_cast;
                UpdateFlipX();
                AniStart();
            }

            // The landing spot is fixed when the hop starts; the arc peaks 1.5 above it.
            var tempTargetOriPos = tempTarget.position;
            var tempTargetPos = new Vector3(tempTargetOriPos.x, tempTargetOriPos.y + 1.5f, tempTargetOriPos.z);
            var tempShadowTargetPos = new Vector3(tempTargetOriPos.x, tempTargetOriPos.y, tempTargetOriPos.z);
            int exceptionCount = 0;

            bool isUp = true;
            var shadowOriLocalPos = Shadow.transform.localPosition;

            SoundManager.Instance.SkillCastSlime();
            while(exceptionCount < 500)
            {
                _Spine.transform.position = Vector2.MoveTowards(_Spine.transform.position, tempTargetPos, 10.0f * Time.deltaTime * StatesSpeed.BASE_WEIGHTED_SPEED);
                // The shadow travels along the ground to the target while the Spine child arcs
                // above it.
                Shadow.transform.position = Vector2.MoveTowards(Shadow.transform.position, tempShadowTargetPos, 10.0f * Time.deltaTime * StatesSpeed.BASE_WEIGHTED_SPEED);

                if(Vector2.Distance(_Spine.transform.position, tempTargetPos) < 0.05)
                {
                    if(isUp)
                    {
                        tempTargetPos = tempTargetOriPos;
                        isUp = false;
                    }
                    else
                    {
                        this.transform.position = _Spine.transform.position;
                        _Spine.transform.localPosition = new Vector3(0f, 0f, 0f);

                        AttackObj.ActiveAttackState();
                        AttackObj.SetStateSkill(0, monster.GetMonsterDicIndex(), true, 0);
                        

                        // The hit is skipped if the target was deactivated or died while the unit
                        // was in the air.
                        if(tempTarget && 
                            tempTarget.gameObject.activeInHierarchy &&
                            tempTarget.GetComponent<CharacterBase>().GetDeadState() == false)
                        {
                            tempTarget.GetComponent<CharacterBase>().Attacked(AttackObj);   
                        }
                        
                        break;
                    }
                }
                yield return null;

                exceptionCount++;
            }
            Shadow.transform.localPosition = shadowOriLocalPos;
        }
        
        AttackObj.ResetOneTimeState();
        AttackObj.InactiveAttackState();

        DELEY_STATE = false;
        onComplete(true);
    }
    
    /// <summary>
    /// Same approach as CoAniSkillLoop_27, but toward a random target from FindTargetListByRandom.
    /// </summary>
    IEnumerator CoAniSkillLoop_58()
    {
        DELEY_STATE = true;

        // 근처에 적군 찾기
        Transform tempTarget = null;
        tempTarget = Manager_StagePlay.Instance.FindTargetListByRandom(IS_PLAYER);

        if(tempTarget != null)
        {
            if(Vector2.Distance(this.transform.position, tempTarget.position) > 3.5f)
            {
                tempTarget = null;
            }
        }

        while(tempTarget != null)
        {
            if(Vector2.Distance(this.transform.position, tempTarget.position) < 0.3)
            {
                break;
            }
            this.transform.position = Vector2.MoveTowards(this.transform.position, tempTarget.position, StatesSpeed.BASE_MONSTER_MOVE * Time.deltaTime * 2);
            yield return null;
        }

        targetAnimation = skill_cast;
        AniStart();
        DELEY_STATE = false;
    }

    /// <summary>
    /// Waits startDelay, then sends AttackObj to every entry of PlayerMonsters.
    /// </summary>
    IEnumerator CoAniSkillCast_2000(float startDelay)
    {
        yield return new WaitForSeconds(startDelay);
        for(int a=0; a<Manager_StagePlay.Instance.PlayerMonsters.Count; a++)
        {
            if(Manager_StagePlay.Instance.PlayerMonsters[a])
            {
                Manager_StagePlay.Instance.PlayerMonsters[a].GetComponent<CharacterBase>().Attacked(AttackObj);
            }
        }
    }

    /// <summary>
    /// After startDelay, spawns a projectile aimed 0.4 above the unit at targetIndex on the
    /// opposing list, provided the index is still in range and the entry still exists.
    /// </summary>
    IEnumerator CoAniSkillCast_2004(int targetIndex, float startDelay)
    {
        yield return new WaitForSeconds(startDelay);
        if(IS_PLAYER)
        {
            if(targetIndex > -1 && Manager_StagePlay.Instance.EnemyMonsters.Count > targetIndex)
            {
                if(Manager_StagePlay.Instance.EnemyMonsters[targetIndex])
                {
                    BulletSkill = (GameObject) Instantiate(Manager_StagePlay.Instance.GetSkillIndex(monster.GetMonsterDicIndex()), new Vector3(atkPos.position.x - 0.55f, atkPos.position.y + 0.4f, atkPos.position.z), Quaternion.identity);
                    BulletSkill.GetComponent<ColliderSkillYamatanoorochi>().InitState(this, new Vector3(Manager_StagePlay.Instance.EnemyMonsters[targetIndex].transform.position.x, Manager_StagePlay.Instance.EnemyMonsters[targetIndex].transform.position.y + 0.4f, Manager_StagePlay.Instance.EnemyMonsters[targetIndex].transform.position.z), CURRENT_IS_RIGHT, targetIndex);
                }
            }
        }
        else
        {
            if(targetIndex > -1 && Manager_StagePlay.Instance.PlayerMonsters.Count > targetIndex)
            {
                if(Manager_StagePlay.Instance.PlayerMonsters[targetIndex])
                {
                    BulletSkill = (GameObject) Instantiate(Manager_StagePlay.Instance.GetSkillIndex(monster.GetMonsterDicIndex()), new Vector3(atkPos.position.x - 0.55f, atkPos.position.y + 0.4f, atkPos.position.z), Quaternion.identity);
                    BulletSkill.GetComponent<ColliderSkillYamatanoorochi>().InitState(this, new Vector3(Manager_StagePlay.Instance.PlayerMonsters[targetIndex].transform.position.x, Manager_StagePlay.Instance.PlayerMonsters[targetIndex].transform.position.y + 0.4f, Manager_StagePlay.Instance.PlayerMonsters[targetIndex].transform.position.z), CURRENT_IS_RIGHT, targetIndex);
                }
            }
        }
    }

    /// <summary>
    /// After startDelay, spawns a monster from hero entry 1002 on this unit's side. Its upgrade
    /// level comes from the current stage row.
    /// </summary>
    IEnumerator CoAniSkillCast_2005(float startDelay)
    {
        yield return new WaitForSeconds(startDelay);

        int CurrentStagenInfoIndex = Stage.GetStageInfoIndex((int)StatesCurrent.MAIN_STAGE);
        int soulLv = Stage.STAGE_INFO[CurrentStagenInfoIndex].ENEMY_UPGRADE;
        float bossRate = Stage.STAGE_INFO[CurrentStagenInfoIndex].BALANCE_BOSS_RATE;
        // Stages past 20000 add one level per stage beyond it to row 20000's value; stage 20050
        // gets row 20000's upgrade plus 50.
        if((int)StatesCurrent.MAIN_STAGE > 20000)
        {
            soulLv = Stage.STAGE_INFO[Stage.GetStageInfoIndex(20000)].ENEMY_UPGRADE + ((int)StatesCurrent.MAIN_STAGE - 20000);
        }
        float atkRate = Stage.STAGE_INFO[CurrentStagenInfoIndex].BALANCE_BASE_RATE * bossRate * Stage.STAGE_INFO[CurrentStagenInfoIndex].BALANCE_ATK_RATE;
        float hpRate = Stage.STAGE_INFO[CurrentStagenInfoIndex].BALANCE_BASE_RATE * bossRate * Stage.STAGE_INFO[CurrentStagenInfoIndex].BALANCE_HP_RATE;
        float magicRate = Stage.STAGE_INFO[CurrentStagenInfoIndex].BALANCE_BASE_RATE * bossRate * Stage.STAGE_INFO[CurrentStagenInfoIndex].BALANCE_MAGIC_RATE;

        // The spawn point is random within 0.5 of this unit on both x and y.
        var randPos = new Vector3(UnityEngine.Random.Range(this.transform.position.x - 0.5f, this.transform.position.x + 0.5f), UnityEngine.Random.Range(this.transform.position.y - 0.5f, this.transform.position.y + 0.5f), this.transform.position.z);

        Manager_StagePlay.Instance.AddMonster(
            Monster.DIC_HERO[1002].CreateToBattle(StatesCurrent.STAGE_WAVE, Manager_StagePlay.Instance.GetMonsterCount(IS_PLAYER), Manager_StagePlay.Instance.GetMonsterCount(IS_PLAYER), (int)StatesCurrent.MAIN_STAGE, soulLv, ENUM_LEVEL.NORMAL, false),
            randPos,
            false
        );
    }

    /// <summary>
    /// Generic condition timer. It applies the condition's side effects, counts time down by frame
    /// time, then resets the slot and removes the side effects before calling back. Stacking code
    /// may extend the time while it runs.
    /// </summary>
    IEnumerator CoConditionTimer(int condiTionIndex, System.Action<bool> onComplete)
    {
        SetDetailConditionState(condiTionIndex, true);
        while(ConditionList[condiTionIndex].time > 0)
        {
            ConditionList[condiTionIndex].time -= Time.deltaTime;
            yield return null;
        }
        ConditionList[condiTionIndex].Reset(condiTionIndex);
        SetDetailConditionState(condiTionIndex, false);
        
        onComplete(true);
    }

    /// <summary>
    /// Endless passive loop. Every loopTime seconds it picks one random opposing unit and launches
    /// the passive projectile at it; the first launch comes after one full interval.
    /// </summary>
    IEnumerator CoAniPassive2_68(float loopTime)
    {
        float currentTime = loopTime;
        
        while(true)
        {
            // 조건 체크
            if(currentTime < 0)
            {
                // 타겟 찾아서 발사체 생성
                List<int> tempList = new List<int>();
                tempList = Manager_StagePlay.Instance.FindTargetListByRandom(IS_PLAYER, transform, 1, false);
                if(tempList.Count > 0)
                {
                    if(IS_PLAYER)
                    {
                        Passive2BaseSantagoblin passive2_68 = ((GameObject) Instantiate(Manager_StagePlay.Instance.PrefPassive2Effect[0], atkPos.position, Quaternion.identity)).GetComponent<Passive2BaseSantagoblin>();
                        passive2_68.InitState(this, Manager_StagePlay.Instance.EnemyMonsters[tempList[0]].GetComponent<CharacterBase>());
                    }
                    else
                    {
                        Passive2BaseSantagoblin passive2_68 = ((GameObject) Instantiate(Manager_StagePlay.Instance.PrefPassive2Effect[0], atkPos.position, Quaternion.identity)).GetComponent<Passive2BaseSantagoblin>();
                        passive2_68.InitState(this, Manager_StagePlay.Instance.PlayerMonsters[tempList[0]].GetComponent<CharacterBase>());
                    }
                }

                currentTime = loopTime;
            }

            currentTime -= Time.deltaTime;
            yield return null;
        }
    }

    /// <summary>
    /// Computes the attack delay and damage values for this life and sets up passive bonuses; it
    /// runs on every enable.
    /// </summary>
    void InitAttackState()
    {
        CURRENT_ATK_SPEED = Monster.DIC_HERO[monster.GetMonsterDicIndex()].BASE_ATK_SPEED;

        // Percent bonuses shorten the delay: a base of 1.2 with 10 plus 15 percent becomes 1.2 -
        // 1.2 × 0.25 = 0.9.
        if(IS_PLAYER == true)
        {
            CURRENT_ATK_SPEED = CURRENT_ATK_SPEED - (CURRENT_ATK_SPEED * ((Relic.ATK_SPEED_PLAYER + Skill.ATK_SPEED_PLAYER) / 100f));
        }
        else
        {
            CURRENT_ATK_SPEED = CURRENT_ATK_SPEED - (CURRENT_ATK_SPEED * ((Relic.ATK_SPEED_ENEMY + Skill.ATK_SPEED_ENEMY) / 100f));
        }
        // Clears any one-time attack state left from an earlier life.
        AttackObj.ResetOneTimeState();
        
        SKILL_DAMAGE = Monster.GetSkillDamage(monster.GetMonsterDicIndex(), monster);
        switch(monster.GetMonsterDicIndex())
        {
            // Index 3 is given a tenth of its skill damage as skill damage; its dash skill re-arms
            // the hit about ten times per cast.
            case 3:
                AttackObj.InitState(this, IS_PLAYER, transform,
                monster.GetStatAtkStage(), 
                SKILL_DAMAGE / (ulong)10, 
                monster.GetStatCriticalDamageStage() / 100f,
                monster.GetStatCriticalRateStage(),
                Monster.DIC_HERO[monster.GetMonsterDicIndex()].BASE_CLASS_TYPE,
                Monster.DIC_HERO[monster.GetMonsterDicIndex()].BASE_CATEGORY);
                break;
            case 29:
                // An index 29 illusion also uses its skill damage for normal hits.
                if(monster.GetIsIllusion())
                {
                    AttackObj.InitState(this, IS_PLAYER, transform,
                    SKILL_DAMAGE, 
                    SKILL_DAMAGE, 
                    monster.GetStatCriticalDamageStage() / 100f,
                    monster.GetStatCriticalRateStage(),
                    Monster.DIC_HERO[monster.GetMonsterDicIndex()].BASE_CLASS_TYPE,
                    Monster.DIC_HERO[monster.GetMonsterDicIndex()].BASE_CATEGORY);
                }
                else
                {
                    AttackObj.InitState(this, IS_PLAYER, transform,
                    monster.GetStatAtkStage(), 
                    SKILL_DAMAGE, 
                    monster.GetStatCriticalDamageStage() / 100f,
                    monster.GetStatCriticalRateStage(),
                    Monster.DIC_HERO[monster.GetMonsterDicIndex()].BASE_CLASS_TYPE,
                    Monster.DIC_HERO[monster.GetMonsterDicIndex()].BASE_CATEGORY);
                }
                break;
            default:
                AttackObj.InitState(this, IS_PLAYER, transform,
                monster.GetStatAtkStage(), 
                SKILL_DAMAGE, 
                monster.GetStatCriticalDamageStage() / 100f,
                monster.GetStatCriticalRateStage(),
                Monster.DIC_HERO[monster.GetMonsterDicIndex()].BASE_CLASS_TYPE,
                Monster.DIC_HERO[monster.GetMonsterDicIndex()].BASE_CATEGORY);
                break;
        }

        // PASSIVE
        if(monster.GetMonsterGrade() > 2)
        {
            // Passive 1 bonuses apply from grade 3 upward; the percentages are converted to
            // fractions here.
            AttackObj.InitStatePassive1(
                monster.GetPassive1_CriticalUp() / 100f, 
                monster.GetPassive1_SpecialistProximity() / 100f,
                monster.GetPassive1_SpecialistRanged() / 100f,
                monster.GetPassive1_SkillConcentration() / 100f);
            
            // The attack-speed passive shortens the delay again after the relic and skill bonuses,
            // so the two compound.
            if(monster.GetPassive1_AttackSpeedUp() > 0)
            {
                CURRENT_ATK_SPEED = CURRENT_ATK_SPEED - (CURRENT_ATK_SPEED * (monster.GetPassive1_AttackSpeedUp() / 100f));
            }
        }
        // The snapshot is taken after every permanent bonus, so temporary halving restores to this
        // value.
        TEMP_ATK_SPEED = CURRENT_ATK_SPEED;
        IS_ACTIVE_SKILL_PASSIVE_2 = false;
        PASSIVE_2_MANACHARGE = 0f;

        PASSIVE_2_ATTACK_COUNT = 0;

        // Event 0 applies the passive 2 effects that belong to initialisation.
        SkillPassive2Start(0);
    }

    /// <summary>
    /// Applies the passive 2 effect for this unit's index, only at grade above 4. The eventType
    /// codes used are: 0 on init; 1 on a normal attack fired or normal hit landed; 2 on a skill
    /// cast or skill hit landed; 3 on being hit; 4 on every HP bar update; 5 on a hit that would be
    /// fatal. Returns true when the effect changes the caller's flow: index 17 cancels death, and
    /// index 51 switches the bullet.
    /// </summary>
    public bool SkillPassive2Start(int eventType, CharacterBase atkCharBase = null, ulong damage = 0)
    {
        bool isPlus = false;
        if(monster.GetMonsterGrade() > 4)
        {
            switch(monster.GetMonsterDicIndex())
            {
                // 뱀파이어
                case 0:
                    // Heals by the passive percent of damage dealt; 1000 damage at 20 percent
                    // heals 200.
                    if(eventType == 1 || eventType == 2)
                    {
                        Manager_StagePlay.Instance.ShowHealSinglePoint(monster.GetBattleWaveIndex(), IS_PLAYER, (ulong)(damage * (Monster.DIC_HERO[monster.GetMonsterDicIndex()].BASE_PSKILL2_PERCENT/100f)));
                    }
                    break;
                // 몬스터
                case 1:
                    // Checked on every HP update. Below 40 percent HP the shield and damage
                    // reduction turn on; at or above it they turn off. 350 of 1000 is 0.35, so the
                    // shield is on.
                    if(eventType == 4)
                    {
                        if( ((float)monster.GetCurrentHp() / (float)monster.GetMaxHp()) < 0.4)
                        {
                            if(Shield.activeInHierarchy == false)
                            {
                                SoundManager.Instance.SkillEffectFrankenstein();
                                Shield.SetActive(true);
                                monster.SetPassive2_ReduceDamageShield(Monster.DIC_HERO[monster.GetMonsterDicIndex()].BASE_PSKILL2_PERCENT);
                            }
                        }
                        else
                        {
                            if(Shield.activeInHierarchy)
                            {
                                Shield.SetActive(false);
                                monster.SetPassive2_ReduceDamageShield(0);
                            }
                        }
                    }
                    break;
                // 올빼미
                case 2:
                    // Sets the mana charge fraction used by UpdateEnableSkill.
                    if(eventType == 0)
                    {
                        // 0%~70% 마나 충전 연산이 스탯 반영에 들어있음
                        PASSIVE_2_MANACHARGE = Monster.DIC_HERO[monster.GetMonsterDicIndex()].BASE_PSKILL2_PERCENT/100f;
                    }
                    break;
                // 좀비
                case 3:
                    // Sets the condition chance on AttackObj and gives it condition 2 for 1
                    // second.
                    if(eventType == 1 || eventType == 2)
                    {
                        AttackObj.ConditionPercent = Monster.DIC_HERO[monster.GetMonsterDicIndex()].BASE_PSKILL2_PERCENT;
                        AttackObj.SetConditionState( 2, 1f);    
                    }
                    break;
                // 타노
                case 4:
                    break;
                // 파라옹
                case 5:
                    break;
                // 눈보라유키온나
                case 6:
                    if(eventType == 1 || eventType == 2)
                    {
                        Manager_StagePlay.Instance.ShowHealSinglePoint(monster.GetBattleWaveIndex(), IS_PLAYER, (ulong)(damage * (Monster.DIC_HERO[monster.GetMonsterDicIndex()].BASE_PSKILL2_PERCENT/100f)));
                    }
                    break;
                // 미라
                case 7:
                    // Scales the temporary skill damage by the passive percent and gives AttackObj
                    // condition 5 for 2 seconds.
                    if(eventType == 1 || eventType == 2)
                    {
                        AttackObj.SetTempDamageSkill((ulong)(AttackObj.TempDamageSkill * (Monster.DIC_HERO[monster.GetMonsterDicIndex()].BASE_PSKILL2_PERCENT/100f)));
                        AttackObj.SetConditionState( 5, 2f);    
                    }
                    break;
                // 태촐캅카브라
                case 8:
                    if(eventType == 0)
                    {
                        AttackObj.InitStatePassive2(0f, 0f, 0f, 0f, Monster.DIC_HERO[monster.GetMonsterDicIndex()].BASE_PSKILL2_PERCENT/100f);
                    }
                    break;
                // 이누엄
                case 9:
                    // A skill halves the attack delay for 3 seconds divided by the speed weight. A
                    // running effect is ended first, so the halving starts from TEMP_ATK_SPEED and
                    // does not stack: 0.8 becomes 0.4, not 0.2.
                    if(eventType == 2)
                    {
                        if(IS_ACTIVE_SKILL_PASSIVE_2)
                        {
                            CancelInvoke("UnsetActivePassive_2");
                            UnsetActivePassive_2();
                        }
                        SetActivePassive_2();
                        CURRENT_ATK_SPEED = CURRENT_ATK_SPEED * 0.5f;
                        Invoke("UnsetActivePassive_2", 3f/StatesSpeed.BASE_WEIGHTED_SPEED);
                    }
                    break;
                // 케찰코아틀
                case 10:
                    if(eventType == 0)
                    {
                        AttackObj.InitStatePassive2(0f, (Monster.DIC_HERO[monster.GetMonsterDicIndex()].BASE_PSKILL2_PERCENT/100f), 0f, 0f, 0f);
                    }
                    break;
                // 바실리스크
                case 11:
                    break;
                // 케르베로스
                case 12:
                    // Every third normal attack uses the boosted rate; the other two reset to
                    // normal damage.
                    if(eventType == 1)
                    {
                        PASSIVE_2_ATTACK_COUNT++;
                        
                        if(PASSIVE_2_ATTACK_COUNT >= 3)
                        {
                            PASSIVE_2_ATTACK_COUNT = 0;
                            AttackObj.SetTempDamageNormalRate((Monster.DIC_HERO[monster.GetMonsterDicIndex()].BASE_PSKILL2_PERCENT/100f));    
                        }
                        else
                        {
                            AttackObj.ResetTempDamageNormal();
                        }
                    }
                    break;
                // 구미호
                case 13:
                    // On a fatal hit, the attacker receives condition 3 for 10 seconds.
                    if(eventType == 5 && atkCharBase != null)
                    {
                        atkCharBase.AttackedSimpleCondition(3, 10f, null);
                    }
                    break;
                // 예티
                case 14:
                    if(eventType == 1)
                    {
                        // Random.Range(0,100) below the percent gives exactly that percent chance
                        // to apply condition 4 for 3 seconds.
                        if(UnityEngine.Random.Range(0,100) < Monster.DIC_HERO[monster.GetMonsterDicIndex()].BASE_PSKILL2_PERCENT)
                        {
                            AttackObj.SetConditionState( 4, 3f);
                        }
                    }
                    break;
                // 제로
                case 15:
                    if(eventType == 1)
                    {
                        AttackObj.ConditionPercent = Monster.DIC_HERO[monster.GetMonsterDicIndex()].BASE_PSKILL2_PERCENT;
                        AttackObj.SetConditionState( 2, 1f);
                    }
                    break;
                // 유키온나
                case 16:
                    if(eventType == 0)
                    {
                        AttackObj.InitStatePassive2(0f, 0f, Monster.DIC_HERO[monster.GetMonsterDicIndex()].BASE_PSKILL2_PERCENT/100f, 0f, 0f);
                    }
                    break;
                // 후우마
                case 17:
                    // A fatal hit is cancelled by returning true. The first time, the unit also
                    // switches to the skill skin, boosts normal damage and schedules
                    // UnsetActivePassive_2, which kills it after BASE_PSKILL2_TIME divided by the
                    // speed weight. Further fatal hits within that window are cancelled too.
                    if(eventType == 5)
                    {
                        isPlus = true;
                        if(IS_ACTIVE_SKILL_PASSIVE_2 == false)
                        {
                            SetActivePassive_2();
                            if(monster.GetMonsterGrade() > 4)
                            {
                                _Spine.skeleton.SetSkin(ENUM_SKIN.UP_SKILL);
                            }
                            else
                            {
                                _Spine.skeleton.SetSkin(ENUM_SKIN.NORMAL_SKILL);
                            }
                            AttackObj.SetTempDamageNormalRate((Monster.DIC_HERO[monster.GetMonsterDicIndex()].BASE_PSKILL2_PERCENT/100f));
                            Invoke("UnsetActivePassive_2", Monster.DIC_HERO[monster.GetMonsterDicIndex()].BASE_PSKILL2_TIME/StatesSpeed.BASE_WEIGHTED_SPEED);
                        }   
                    }
                    break;
                // 불덩이
                case 18:
                    // Below 40 percent HP, both normal and skill damage get the boosted rate;
                    // above it, both reset.
                    if(eventType == 4)
                    {
                        if( ((float)monster.GetCurrentHp() / (float)monster.GetMaxHp()) < 0.4)
                        {
                            AttackObj.SetTempDamageNormalRate((Monster.DIC_HERO[monster.GetMonsterDicIndex()].BASE_PSKILL2_PERCENT/100f));    
                            AttackObj.SetTempDamageSkillRate((Monster.DIC_HERO[monster.GetMonsterDicIndex()].BASE_PSKILL2_PERCENT/100f));  
                        }
                        else
                        {
                            AttackObj.ResetTempDamageNormal();
                            AttackObj.ResetTempDamageSkill();
                        }
                    }
                    break;
                // 발렌티나
                case 19:
                    // Adds a flat normal-damage bonus equal to the magic stat times the percent.
                    if(eventType == 0)
                    {
                        AttackObj.SetTempDamageNormalPoint((ulong)(monster.GetStatMagicStage() * (Monster.DIC_HERO[monster.GetMonsterDicIndex()].BASE_PSKILL2_PERCENT/100f)));
                    }
                    break;
                // 켄타우로스
                case 20:
                    // Raises max and current HP by the magic stat times the percent.
                    if(eventType == 0)
                    {
                        monster.SetPassive2_UpdateMaxAndCurrentHpByPoint((ulong)(monster.GetStatMagicStage() * (Monster.DIC_HERO[monster.GetMonsterDicIndex()].BASE_PSKILL2_PERCENT/100f)));
                    }
                    break;
                // 앙그리
                case 21:
                    // The bonus applies once both other members of the trio, indexes 22 and 23,
                    // are in StatesCurrent.MONSTER_LIST. The break only leaves the list loop. With
                    // 10 percent, the value 0.1 is applied to both attack rates and to HP.
                    if(eventType == 0)
                    {
                        bool my22 = false;
                        bool my23 = false;
                        for(int a=0; a<StatesCurrent.MONSTER_LIST.Count; a++)
                        {
                            if(StatesCurrent.MONSTER_LIST[a].GetMonsterDicIndex() == 22)
                            {
                                my22 = true;
                            }
                            if(StatesCurrent.MONSTER_LIST[a].GetMonsterDicIndex() == 23)
                            {
                                my23 = true;
                            }

                            if(my22 && my23)
                            {
                                float value = Monster.DIC_HERO[monster.GetMonsterDicIndex()].BASE_PSKILL2_PERCENT/100f;
                                AttackObj.InitStatePassive2(value, value, 0f, 0f, 0f);
                                monster.SetPassive2_UpdateMaxAndCurrentHpByRate(value);
                                break;
                            }
                        }
                    }
                    break;
                // 손그리
                case 22:
                    // Same trio check, here needing indexes 21 and 23.
                    if(eventType == 0)
                    {
                        bool my21 = false;
                        bool my23 = false;
                        for(int a=0; a<StatesCurrent.MONSTER_LIST.Count; a++)
                        {
                            if(StatesCurrent.MONSTER_LIST[a].GetMonsterDicIndex() == 21)
                            {
                                my21 = true;
                            }
                            if(StatesCurrent.MONSTER_LIST[a].GetMonsterDicIndex() == 23)
                            {
                                my23 = true;
                            }

                            if(my21 && my23)
                            {
                                float value = Monster.DIC_HERO[monster.GetMonsterDicIndex()].BASE_PSKILL2_PERCENT/100f;
                                AttackObj.InitStatePassive2(value, value, 0f, 0f, 0f);
                                monster.SetPassive2_UpdateMaxAndCurrentHpByRate(value);
                                break;
                            }
                        }
                    }
                    break;
                // 썬그리
                case 23:
                    // Same trio check, here needing indexes 21 and 22.
                    if(eventType == 0)
                    {
                        bool my21 = false;
                        bool my22 = false;
                        for(int a=0; a<StatesCurrent.MONSTER_LIST.Count; a++)
                        {
                            if(StatesCurrent.MONSTER_LIST[a].GetMonsterDicIndex() == 21)
                            {
                                my21 = true;
                            }
                            if(StatesCurrent.MONSTER_LIST[a].GetMonsterDicIndex() == 22)
                            {
                                my22 = true;
                            }

                            if(my21 && my22)
                            {
                                float value = Monster.DIC_HERO[monster.GetMonsterDicIndex()].BASE_PSKILL2_PERCENT/100f;
                                AttackObj.InitStatePassive2(value, value, 0f, 0f, 0f);
                                monster.SetPassive2_UpdateMaxAndCurrentHpByRate(value);
                                break;
                            }
                        }
                    }
                    break;
                // 키타가마
                case 24:
                    // While transformed, each normal hit carries condition 5 for 2 seconds;
                    // otherwise the one-time state is cleared.
                    if(eventType == 1)
                    {
                        if(TRANSFORMATION.isTransformation)
                        {
                            AttackObj.SetConditionState(5, 2f);    
                        }
                        else
                        {
                            AttackObj.ResetOneTimeState();
                        }
                    }
                    break;
                // 니비루
                case 25:
                    // Reflects the passive percent of damage taken back to the attacker as simple
                    // damage.
                    if(eventType == 3 && atkCharBase != null)
                    {
                        atkCharBase.AttackedSimpleDamage((ulong)(damage * (Monster.DIC_HERO[monster.GetMonsterDicIndex()].BASE_PSKILL2_PERCENT/100f)));
                    }
                    break;
                // 헤라
                case 26:
                    break;
                // 카라스
                case 27:
                    if(eventType == 0)
                    {
                        AttackObj.InitStatePassive2(0f, 0f, 0f, Monster.DIC_HERO[monster.GetMonsterDicIndex()].BASE_PSKILL2_PERCENT/100f, 0f);
                    }
                    break;
                // 실시라
                case 28:
                    // Slows the attacker; AttackedSimpleCondition turns a ConditionPercent of 30
                    // into a slow factor of 0.7.
                    if(eventType == 3 && atkCharBase != null)
                    {
                        AttackObj.ConditionPercent = Monster.DIC_HERO[monster.GetMonsterDicIndex()].BASE_PSKILL2_PERCENT;
                        atkCharBase.AttackedSimpleCondition(ENUM_CONDITION.SLOW, 1f, AttackObj);
                    }
                    break;
                // 드라우간
                case 29:
                    break;
                // 미미크
                case 30:
                    break;
                // 핀
                case 31:
                    // When hit, a unit that is not itself a split copy has the percent chance to
                    // add a copy of its data, placed 1.5 converted range units toward -x.
                    if(eventType == 3)
                    {
                        if(!monster.GetIsDivision())
                        {
                            if(UnityEngine.Random.Range(0,100) < Monster.DIC_HERO[monster.GetMonsterDicIndex()].BASE_PSKILL2_PERCENT)
                            {
                                Manager_StagePlay.Instance.AddMonster(monster, 
                                new Vector3(this.transform.position.x - CommonUtil.ConvertMonsterRange(1.5f), 
                                this.transform.position.y, 
                                this.transform.position.z), false);
                            }
                        }
                    }
                    break;
                // 요정
                case 32:
                    break;
                // 마봉
                case 33:
                    // Sets the mana damage rate that the target's Attacked uses to drain mana.
                    if(eventType == 1)
                    {
                        AttackObj.SetDamageManaRate(Monster.DIC_HERO[monster.GetMonsterDicIndex()].BASE_PSKILL2_PERCENT);
                    }
                    break;
                // 카파
                case 51:
                    // With a BASE_PSKILL2_LIMITPERCENT chance per attack, it adds a flat bonus and
                    // condition 3, and returns true so EventAttack uses the effect bullet.
                    // EventAttackEnd resets the bonus.
                    if(eventType == 1 && UnityEngine.Random.Range(0,100) < Monster.DIC_HERO[monster.GetMonsterDicIndex()].BASE_PSKILL2_LIMITPERCENT)
                    {
                        AttackObj.SetTempDamageNormalPoint((ulong)(monster.GetStatMagicStage() * (Monster.DIC_HERO[monster.GetMonsterDicIndex()].BASE_PSKILL2_PERCENT/100f)));
                        AttackObj.SetConditionState( 3, Monster.DIC_HERO[monster.GetMonsterDicIndex()].BASE_PSKILL2_TIME);
                        isPlus = true;
                    }
                    break;
                // 사탄
                case 34:
                    break;
                // 픽시
                case 53:
                    // The bonus scales with the count from Monster.GetPixyCount: 30 percent with a
                    // count of 5 gives 1.5, and any product above 200 is capped at 2.
                    if(eventType == 0)
                    {
                        int pixyCount = Monster.GetPixyCount();
                        if(pixyCount > 0)
                        {
                            float tempPixyValue = 0;
                            if(Monster.DIC_HERO[monster.GetMonsterDicIndex()].BASE_PSKILL2_PERCENT * pixyCount > 200)
                            {
                                tempPixyValue = 2f;
                            }
                            else
                            {
                                tempPixyValue = Monster.DIC_HERO[monster.GetMonsterDicIndex()].BASE_PSKILL2_PERCENT * pixyCount / 100f;
                            }

                            AttackObj.InitStatePassive2(tempPixyValue, tempPixyValue, 0f, 0f, 0f);
                            monster.SetPassive2_UpdateMaxAndCurrentHpByRate(tempPixyValue);
                        }
                    }
                    break;
                // 궁휴
                case 67:
                    // Below the LIMITPERCENT share of HP, the skill skin and damage reduction are
                    // on; at or above it they are off.
                    if(eventType == 4)
                    {
                        if( ((float)monster.GetCurrentHp() / (float)monster.GetMaxHp()) < Monster.DIC_HERO[monster.GetMonsterDicIndex()].BASE_PSKILL2_LIMITPERCENT/100f)
                        {
                            _Spine.skeleton.SetSkin(ENUM_SKIN.UP_SKILL);
                            monster.SetPassive2_ReduceDamageShield(Monster.DIC_HERO[monster.GetMonsterDicIndex()].BASE_PSKILL2_PERCENT);
                        }
                        else
                        {
                            _Spine.skeleton.SetSkin(ENUM_SKIN.UP);
                            monster.SetPassive2_ReduceDamageShield(0);
                        }
                    }
                    break;
                // 산타고블린
                case 68:
                    // Starts the endless projectile loop once, at init.
                    if(eventType == 0)
                    {
                        StartCoroutine(CoAniPassive2_68(Monster.DIC_HERO[monster.GetMonsterDicIndex()].BASE_PSKILL2_TIME/StatesSpeed.BASE_WEIGHTED_SPEED));
                    }
                    break;
            }
        }

        return isPlus;
    }

    /// <summary>
    /// Starts the active skill for this unit's index when the skill-start animation event arrives.
    /// Most cases arm AttackObj and then a collider, a projectile or a coroutine, and every case is
    /// followed by passive event 2.
    /// </summary>
    bool SkillActiveStart()
    {
        // Indexes below 1000 show a speech comment over the unit.
        if(monster.GetMonsterDicIndex() < 1000)
        {
            Manager_StagePlay.Instance.ShowComment(this.gameObject, monster.GetMonsterDicIndex());
        }
        switch(monster.GetMonsterDicIndex())
        {
            // 뱀파이어
            case 0:
                // A looping skill: the sound, the skill object and DELEY_STATE all end together
                // when CoAniSkillLoop_0 calls SkillActiveInit.
                SoundManager.Instance.SkillLoopVampire(true);
                AttackObj.ActiveAttackState();
                AttackObj.SetStateSkill(0, monster.GetMonsterDicIndex(), true, 0);
                BulletSkill = (GameObject) Instantiate(Manager_StagePlay.Instance.GetSkillIndex(monster.GetMonsterDicIndex()), atkPos.position, Quaternion.identity);
                BulletSkill.GetComponent<SkillBaseVampire>().InitState(this, CURRENT_IS_RIGHT, monster.GetBaseAskillCastTime()/StatesSpeed.BASE_WEIGHTED_SPEED);
                StartCoroutine(CoAniSkillLoop_0(monster.GetBaseAskillCastTime()/StatesSpeed.BASE_WEIGHTED_SPEED));
                break;
            // 몬스터
            case 1:
                SoundManager.Instance.SkillCastFrankenstein();
                // Activates the skill collider; SimpleSkillCastEnd turns it off at cast end.
                SkillCast.SetActive(true);
                AttackObj.ActiveAttackState();
                AttackObj.SetStateSkill(1, monster.GetMonsterDicIndex(), true, 0);
                SkillCast.GetComponent<ColliderSkill>().SetAttackState(true);
                break;
            // 올빼미
            case 2:
                SoundManager.Instance.SkillCastSiren();
                SkillCast.SetActive(true);
                AttackObj.ActiveAttackState();
                AttackObj.SetStateSkill(1, monster.GetMonsterDicIndex(), true, 0);
                // Heals every ally on this side by the skill's magic value.
                Manager_StagePlay.Instance.ShowHealAllPoint(monster.GetBattleWaveIndex(), IS_PLAYER, monster.GetSkillDamageStageMagic());
                break;
            // 좀비
            case 3:
                SoundManager.Instance.SkillLoopKarakasaobake(true);
                SkillCast.SetActive(true);
                StartCoroutine(CoAniSkillLoop_3(monster.GetBaseAskillCastTime()/StatesSpeed.BASE_WEIGHTED_SPEED, Monster.DIC_HERO[monster.GetMonsterDicIndex()].BASE_ASKILL_RANGE));
                break;
            // 타노
            case 4:
                SoundManager.Instance.SkillCastWendigo();
                List<int> ran_4 = new List<int>();
                // Fires only when a closest target exists.
                ran_4 = Manager_StagePlay.Instance.FindTargetListByClose(IS_PLAYER, transform, 1);
                if(ran_4 != null && ran_4.Count > 0)
                {
                    AttackObj.ActiveAttackState();
                    AttackObj.SetStateSkill(1, monster.GetMonsterDicIndex(), true, 0);
                    BulletSkill = (GameObject) Instantiate(Manager_StagePlay.Instance.GetSkillIndex(monster.GetMonsterDicIndex()), atkPos.position, Quaternion.identity);
                    BulletSkill.GetComponent<ColliderSkillWendigo>().InitState(this, CURRENT_IS_RIGHT, ran_4[0]);
                }
                break;
            // 파라옹
            case 5:
                SoundManager.Instance.SkillCastBanshee();
                AttackObj.ActiveAttackState();
                AttackObj.SetStateSkill(2, monster.GetMonsterDicIndex(), true, 0);
                BulletSkill = (GameObject) Instantiate(Manager_StagePlay.Instance.GetSkillIndex(monster.GetMonsterDicIndex()), atkPos.position, Quaternion.identity);
                if(CURRENT_IS_RIGHT)
                {
                    BulletSkill.GetComponent<ColliderSkillBanshee>().InitState(this, new Vector3(atkPos.position.x + CommonUtil.ConvertMonsterRange(Monster.DIC_HERO[monster.GetMonsterDicIndex()].BASE_ASKILL_RANGE), atkPos.position.y, atkPos.position.z), CURRENT_IS_RIGHT);
                }
                else
                {
                    BulletSkill.GetComponent<ColliderSkillBanshee>().InitState(this, new Vector3(-(atkPos.position.x + CommonUtil.ConvertMonsterRange(Monster.DIC_HERO[monster.GetMonsterDicIndex()].BASE_ASKILL_RANGE)), atkPos.position.y, atkPos.position.z), CURRENT_IS_RIGHT);
                }
                break;
            // 눈보라유키온나
            case 6:
                SoundManager.Instance.SkillCastJangsi();
                SkillCast.SetActive(true);
                AttackObj.ActiveAttackState();
                AttackObj.SetStateSkill(1, monster.GetMonsterDicIndex(), true, 0);
                SkillCast.GetComponent<ColliderSkill>().SetAttackState(true);
                break;
            // 미라
            case 7:
                // The previous skill object is destroyed before the new one is created.
                if(BulletSkill != null)
                {
                    Destroy(BulletSkill);
                }
                SoundManager.Instance.SkillCastMummy();
                AttackObj.ActiveAttackState();
                AttackObj.SetStateSkill(1, monster.GetMonsterDicIndex(), true, 0);
                AttackObj.ResetTempDamageSkill();
                BulletSkill = (GameObject) Instantiate(Manager_StagePlay.Instance.GetSkillIndex(monster.GetMonsterDicIndex()), atkPos.position, Quaternion.identity);
                if(CURRENT_IS_RIGHT)
                {
                    BulletSkill.GetComponent<ColliderSkillMummy>().InitState(this, new Vector3(atkPos.position.x + CommonUtil.ConvertMonsterRange(Monster.DIC_HERO[monster.GetMonsterDicIndex()].BASE_ASKILL_RANGE), atkPos.position.y, atkPos.position.z), CURRENT_IS_RIGHT);
                }
                else
                {
                    BulletSkill.GetComponent<ColliderSkillMummy>().InitState(this, new Vector3(-(atkPos.position.x + CommonUtil.ConvertMonsterRange(Monster.DIC_HERO[monster.GetMonsterDicIndex()].BASE_ASKILL_RANGE)), atkPos.position.y, atkPos.position.z), CURRENT_IS_RIGHT);
                }
                break;
            // 태촐캅카브라
            case 8:
                SoundManager.Instance.SkillCastSuccubus();
                AttackObj.ActiveAttackState();
                AttackObj.SetStateSkill(1, monster.GetMonsterDicIndex(), true, 0);
                BulletSkill = (GameObject) Instantiate(Manager_StagePlay.Instance.GetSkillIndex(monster.GetMonsterDicIndex()), atkPos.position, Quaternion.identity);
                BulletSkill.GetComponent<SkillBaseSuccubus>().InitState(this, CURRENT_IS_RIGHT, new Vector2(TARGET_ATK_POS.x, TARGET_ATK_POS.y + 0.3f));
                break;
            // 이누엄
            case 9:
                SoundManager.Instance.SkillCastQuetzalcoatl();
                AttackObj.ActiveAttackState();
                AttackObj.SetStateSkill(0, monster.GetMonsterDicIndex(), true, 0);
                BulletSkill = (GameObject) Instantiate(Manager_StagePlay.Instance.GetSkillIndex(monster.GetMonsterDicIndex()), atkPos.position, Quaternion.identity);
                // Targets the six closest opposing units.
                BulletSkill.GetComponent<SkillBaseQuetzalcoatl>().InitState(this, CURRENT_IS_RIGHT, Manager_StagePlay.Instance.FindTargetListByClose(IS_PLAYER, transform, 6));
                break;
            // 케찰코아틀
            case 10:
                SoundManager.Instance.SkillCastBasilisk();
                AttackObj.ActiveAttackState();
                AttackObj.SetStateSkill(1, monster.GetMonsterDicIndex(), true, 0);
                BulletSkill = (GameObject) Instantiate(Manager_StagePlay.Instance.GetSkillIndex(monster.GetMonsterDicIndex()), atkPos.position, Quaternion.identity);
                BulletSkill.GetComponent<SkillBaseBasilisk>().InitState(this, CURRENT_IS_RIGHT, TARGET_ATK_POS);
                break;
            // 바실리스크
            case 11:
                SoundManager.Instance.SkillCastGolem();
                // Transformation skill. The first cast starts the timer at the full cast time.
                // Recasts while it runs add 50 percent, then 10 percent, of the cast time, and
                // stop adding at three stacks. With a 4 second cast: 4, then +2, then +0.4, then
                // nothing more.
                if(CoTransformation == null)
                {
                    TRANSFORMATION.time = monster.GetBaseAskillCastTime()/StatesSpeed.BASE_WEIGHTED_SPEED;
                    // The callback clears the handle, so the next cast starts a fresh timer.
                    CoTransformation = StartCoroutine(CoAniSkillTransformation(true, (bool onComplete)=>{
                        if(onComplete)
                        {
                            CoTransformation = null;
                        }
                    }));
                    
                    TRANSFORMATION.count += 1;
                }
                else
                {
                    if(TRANSFORMATION.count < 3)
                    {
                        if(TRANSFORMATION.count == 0)
                        {
                            TRANSFORMATION.time = monster.GetBaseAskillCastTime()/StatesSpeed.BASE_WEIGHTED_SPEED;
                        }
                        else if(TRANSFORMATION.count == 1)
                        {
                            TRANSFORMATION.time += (monster.GetBaseAskillCastTime() * 0.5f)/StatesSpeed.BASE_WEIGHTED_SPEED;
                        }
                        else if(TRANSFORMATION.count == 2)
                        {
                            TRANSFORMATION.time += (monster.GetBaseAskillCastTime() * 0.1f)/StatesSpeed.BASE_WEIGHTED_SPEED;
                        }
                        TRANSFORMATION.count += 1;    
                    }
                }
                break;
            // 케르베로스
            case 12:
                SoundManager.Instance.SkillCastCerberus();
                // Attack delay is halved during the transformation and restored from
                // TEMP_ATK_SPEED when the timer finishes.
                CURRENT_ATK_SPEED = TEMP_ATK_SPEED * 0.5f;
                if(CoTransformation == null)
                {
                    TRANSFORMATION.time = monster.GetBaseAskillCastTime()/StatesSpeed.BASE_WEIGHTED_SPEED;
                    CoTransformation = StartCoroutine(CoAniSkillTransformation(true, (bool onComplete)=>{
                        if(onComplete)
                        {
                            CoTransformation = null;
                            CURRENT_ATK_SPEED = TEMP_ATK_SPEED;
                        }
                    }));

                    TRANSFORMATION.count += 1;
                }
                else
                {
                    if(TRANSFORMATION.count < 3)
                    {
                        if(TRANSFORMATION.count == 0)
                        {
                            TRANSFORMATION.time = monster.GetBaseAskillCastTime()/StatesSpeed.BASE_WEIGHTED_SPEED;
                        }
                        else if(TRANSFORMATION.count == 1)
                        {
                            TRANSFORMATION.time += (monster.GetBaseAskillCastTime() * 0.5f)/StatesSpeed.BASE_WEIGHTED_SPEED;
                        }
                        else if(TRANSFORMATION.count == 2)
                        {
                            TRANSFORMATION.time += (monster.GetBaseAskillCastTime() * 0.1f)/StatesSpeed.BASE_WEIGHTED_SPEED;
                        }
                        TRANSFORMATION.count += 1;    
                    }
                }
                break;
            // 구미호
            case 13:
                SoundManager.Instance.SkillCastBoogieman();
                AttackObj.ActiveAttackState();
                AttackObj.SetStateSkill(1, monster.GetMonsterDicIndex(), true, 0);
                BulletSkill = (GameObject) Instantiate(Manager_StagePlay.Instance.GetSkillIndex(monster.GetMonsterDicIndex()), atkPos.position, Quaternion.identity);
                BulletSkill.GetComponent<SkillBaseBoogieman>().InitState(this, CURRENT_IS_RIGHT, Manager_StagePlay.Instance.FindTargetListByClose(IS_PLAYER, transform, 4));
                break;
            // 예티
            case 14:
                SoundManager.Instance.SkillCastWillothewisp();
                AttackObj.ActiveAttackState();
                AttackObj.SetStateSkill(1, monster.GetMonsterDicIndex(), true, 0);
                BulletSkill = (GameObject) Instantiate(Manager_StagePlay.Instance.GetSkillIndex(monster.GetMonsterDicIndex()), atkPos.position, Quaternion.identity);
                BulletSkill.GetComponent<SkillBaseWillothewisp>().InitState(this, CURRENT_IS_RIGHT, Manager_StagePlay.Instance.FindTargetListByHighAttack(IS_PLAYER, transform, 3));
                break;
            // 제로
            case 15:
                SoundManager.Instance.SkillCastYukionna();
                if(IS_PLAYER)
                {
                    // The effect spawns relative to the camera, at a different offset for each
                    // side.
                    BulletSkill = (GameObject) Instantiate(Manager_StagePlay.Instance.GetSkillIndex(monster.GetMonsterDicIndex()), new Vector3(Manager_StagePlay.Instance.mainCam.transform.position.x+0.5f, 0f, 0f), Quaternion.identity);
                }
                else
                {
                    BulletSkill = (GameObject) Instantiate(Manager_StagePlay.Instance.GetSkillIndex(monster.GetMonsterDicIndex()), new Vector3(Manager_StagePlay.Instance.mainCam.transform.position.x+2f, 0f, 0f), Quaternion.identity);
                }
                BulletSkill.GetComponent<SkillBaseYukionna>().InitSkill(IS_PLAYER);
                StartCoroutine(CoAniSkillLoop_15(monster.GetBaseAskillCastTime()/StatesSpeed.BASE_WEIGHTED_SPEED, IS_PLAYER));
                break;
            // 유키온나
            case 16:
                GameObject effectSkillCast16 = (GameObject) Instantiate(Manager_StagePlay.Instance.PrefSkillCast[0], this.transform.position, Quaternion.identity);
                effectSkillCast16.GetComponent<SpriteRenderer>().sortingOrder = _Spine.GetComponent<MeshRenderer>().sortingOrder + 1;
                if(CoActiveSkillLoop == null)
                {
                    // The unit is not edible while leaping; the index 30 swallow check reads this
                    // through GetIsEnableEat.
                    monster.SetIsEnableEat(false);
                    CoActiveSkillLoop = StartCoroutine(CoAniSkillLoop_16((bool onComplete)=>{
                        if(onComplete)
                        {
                            monster.SetIsEnableEat(true);
                            CoActiveSkillLoop = null;
                        }
                    }));
                }

                break;
            // 카라스
            case 17:
                SoundManager.Instance.SkillCastZombie();
                SkillCast.SetActive(true);
                AttackObj.ActiveAttackState();
                AttackObj.SetStateSkill(0, monster.GetMonsterDicIndex(), true, 0);
                SkillCast.GetComponent<ColliderSkill>().SetAttackState(true);
                break;
            // 실시라
            case 18:
                SoundManager.Instance.SkillCastNopperabo();
                SkillCast.SetActive(true);
                AttackObj.ActiveAttackState();
                AttackObj.SetStateSkill(1, monster.GetMonsterDicIndex(), true, 0);
                SkillCast.GetComponent<ColliderSkill>().SetAttackState(true);
                break;
            // 드라우간
            case 19:
                SoundManager.Instance.SkillCastGoomeeho();
                AttackObj.ActiveAttackState();
                AttackObj.SetStateSkill(1, monster.GetMonsterDicIndex(), true, 0);
                BulletSkill = (GameObject) Instantiate(Manager_StagePlay.Instance.GetSkillIndex(monster.GetMonsterDicIndex()), atkPos.position, Quaternion.identity);
                if(CURRENT_IS_RIGHT)
                {
                    BulletSkill.GetComponent<ColliderSkillGoomeeho>().InitState(this, new Vector3(atkPos.position.x + CommonUtil.ConvertMonsterRange(Monster.DIC_HERO[monster.GetMonsterDicIndex()].BASE_ASKILL_RANGE), atkPos.position.y, atkPos.position.z), CURRENT_IS_RIGHT);
                }
                else
                {
                    BulletSkill.GetComponent<ColliderSkillGoomeeho>().InitState(this, new Vector3(-(atkPos.position.x + CommonUtil.ConvertMonsterRange(Monster.DIC_HERO[monster.GetMonsterDicIndex()].BASE_ASKILL_RANGE)), atkPos.position.y, atkPos.position.z), CURRENT_IS_RIGHT);
                }
                break;
            // 미미크
            case 20:
                SoundManager.Instance.SkillCastDokkebi();
                // Applies condition 8 to all units through the stage manager, for the table's
                // condition time.
                Manager_StagePlay.Instance.SetConditionAll(8, Monster.DIC_HERO[monster.GetMonsterDicIndex()].BASE_ASKILL_CONDITION_TIME, AttackObj, IS_PLAYER);
                break;
            // 그리폰
            case 21:
                SoundManager.Instance.SkillCastSunwokong();
                SkillCast.SetActive(true);
                AttackObj.ActiveAttackState();
                AttackObj.SetStateSkill(1, monster.GetMonsterDicIndex(), true, 0);
                SkillCast.GetComponent<ColliderSkill>().SetAttackState(true);
                break;
            // 헤라
            case 22:
                SoundManager.Instance.SkillCastZhubajil();
                AttackObj.ActiveAttackState();
                AttackObj.SetStateSkill(1, monster.GetMonsterDicIndex(), true, 0);
                BulletSkill = (GameObject) Instantiate(Manager_StagePlay.Instance.GetSkillIndex(monster.GetMonsterDicIndex()), atkPos.position, Quaternion.identity);
                BulletSkill.GetComponent<SkillBaseZhubajie>().InitState(this, CURRENT_IS_RIGHT, new Vector2(TARGET_ATK_POS.x, TARGET_ATK_POS.y + 0.3f));
                break;
            // 카라스
            case 23:
                SoundManager.Instance.SkillCastShawujing();
                if(CoTransformation == null)
                {
                    TRANSFORMATION.time = monster.GetBaseAskillCastTime()/StatesSpeed.BASE_WEIGHTED_SPEED;
                    CoTransformation = StartCoroutine(CoAniSkillTransformation(true, (bool onComplete)=>{
                        if(onComplete)
                        {
                            CoTransformation = null;
                        }
                    }));
                    TRANSFORMATION.count += 1;
                }
                else
                {
                    if(TRANSFORMATION.count < 3)
                    {
                        if(TRANSFORMATION.count == 0)
                        {
                            TRANSFORMATION.time = monster.GetBaseAskillCastTime()/StatesSpeed.BASE_WEIGHTED_SPEED;
                        }
                        else if(TRANSFORMATION.count == 1)
                        {
                            TRANSFORMATION.time += (monster.GetBaseAskillCastTime() * 0.5f)/StatesSpeed.BASE_WEIGHTED_SPEED;
                        }
                        else if(TRANSFORMATION.count == 2)
                        {
                            TRANSFORMATION.time += (monster.GetBaseAskillCastTime() * 0.1f)/StatesSpeed.BASE_WEIGHTED_SPEED;
                        }
                        TRANSFORMATION.count += 1;
                    }
                }
                break;
            // 실시라
            case 24:
                SoundManager.Instance.SkillCastChupacabra();
                if(CoTransformation == null)
                {
                    AttackObj.SetTempDamageNormalPoint(SKILL_DAMAGE);
                    TRANSFORMATION.time = monster.GetBaseAskillCastTime()/StatesSpeed.BASE_WEIGHTED_SPEED;
                    CoTransformation = StartCoroutine(CoAniSkillTransformation(true, (bool onComplete)=>{
                        if(onComplete)
                        {
                            AttackObj.ResetTempDamageNormal();
                            CoTransformation = null;
                        }
                    }));

                    TRANSFORMATION.count += 1;
                }
                else
                {
                    if(TRANSFORMATION.count < 3)
                    {
                        if(TRANSFORMATION.count == 0)
                        {
                            TRANSFORMATION.time = monster.GetBaseAskillCastTime()/StatesSpeed.BASE_WEIGHTED_SPEED;
                        }
                        else if(TRANSFORMATION.count == 1)
                        {
                            TRANSFORMATION.time += (monster.GetBaseAskillCastTime() * 0.5f)/StatesSpeed.BASE_WEIGHTED_SPEED;
                        }
                        else if(TRANSFORMATION.count == 2)
                        {
                            TRANSFORMATION.time += (monster.GetBaseAskillCastTime() * 0.1f)/StatesSpeed.BASE_WEIGHTED_SPEED;
                        }
                        TRANSFORMATION.count += 1;
                    }
                }
                break;
            // 니비루
            case 25:
                SoundManager.Instance.SkillCastChangsanbum();
                AttackObj.ActiveAttackState();
                AttackObj.SetStateSkill(1, monster.GetMonsterDicIndex(), true, 0);
                BulletSkill = (GameObject) Instantiate(Manager_StagePlay.Instance.GetSkillIndex(monster.GetMonsterDicIndex()), atkPos.position, Quaternion.identity);
                BulletSkill.GetComponent<SkillBaseChangsanbum>().InitState(this, CURRENT_IS_RIGHT);
                break;
            // 헤라
            case 26:
                SoundManager.Instance.SkillCastKobold();
                SkillCast.SetActive(true);
                AttackObj.ActiveAttackState();
                AttackObj.SetStateSkill(0, monster.GetMonsterDicIndex(), true, 0);
                SkillCast.GetComponent<ColliderSkill>().SetAttackState(true);
                if(IS_PLAYER)
                {
                    // In single-play mode, a player cast also grants gold. The reward is the drop
                    // plus the drop times the relic and skill bonus percent, or plus 25 times the
                    // drop when MAX_GOLD is below that bonus sum. A drop of 100 with 40 percent
                    // gives 140, or 2600 in the capped case.
                    if(StatesCurrent.MAIN_PLAY_MODE == ENUM_PLAY_MODE.SINGLE)
                    {
                        SoundManager.Instance.FxGainGold();
                        ulong JewelReward = (ulong)Formula.GetMonsterDropGold((int)StatesCurrent.MAIN_STAGE);
                        if(Constant.MAX_GOLD < Relic.GET_GOLD_PLAYER + Skill.GET_GOLD_PLAYER)
                        {
                            JewelReward += (ulong)(JewelReward * 25f);
                        }
                        else
                        {
                            JewelReward += (ulong)(JewelReward * ((Relic.GET_GOLD_PLAYER + Skill.GET_GOLD_PLAYER)/100f));
                        }
                        StatesResources.IncomeGold(JewelReward);   
                    }
                }
                break;
            // 카라스
            case 27:
                SoundManager.Instance.SkillCastWerewolf();
                SkillCast.SetActive(true);
                AttackObj.ActiveAttackState();
                AttackObj.SetStateSkill(0, monster.GetMonsterDicIndex(), true, 0);
                SkillCast.GetComponent<ColliderSkill>().SetAttackState(true);
                // Each cast flips the toggle, so EventSkillCastEnd alternates between repeating
                // the cast and ending it.
                CoActiveSkillLoopEnable = !CoActiveSkillLoopEnable;
                break;
            // 실시바
            case 28:
                SoundManager.Instance.SkillCastYeti();
                SkillCast.SetActive(true);
                AttackObj.ActiveAttackState();
                AttackObj.SetStateSkill(1, monster.GetMonsterDicIndex(), true, 0);
                SkillCast.GetComponent<ColliderSkill>().SetAttackState(true);
                break;
            // 드라우간
            case 29:
                SoundManager.Instance.SkillCastDraugr();
                GameObject effectSkillCast29 = (GameObject) Instantiate(Manager_StagePlay.Instance.PrefSkillCast[1], new Vector3(this.transform.position.x, this.transform.position.y + 0.6f, this.transform.position.z), Quaternion.identity);
                effectSkillCast29.GetComponent<SpriteRenderer>().sortingOrder = _Spine.GetComponent<MeshRenderer>().sortingOrder + 1;
                // Adds an illusion copy 1.5 converted range units toward +x, which dies after the
                // cast time divided by the speed weight.
                Manager_StagePlay.Instance.AddMonster(monster, 
                    new Vector3(this.transform.position.x + CommonUtil.ConvertMonsterRange(1.5f), 
                    this.transform.position.y, 
                    this.transform.position.z), true, monster.GetBaseAskillCastTime()/StatesSpeed.BASE_WEIGHTED_SPEED);
                break;
            // 미믹
            case 30:
                SoundManager.Instance.SkillCastMimic();
                // The first cast starts the swallow coroutine. The next cast, with the toggle set,
                // releases the swallowed unit in front and ends the cast. The toggle is flipped at
                // the end of both paths.
                if(CoActiveSkillLoopEnable == false)
                {
                    CoActiveSkillLoop = StartCoroutine(CoAniSkillLoop_30(monster.GetBaseAskillCastTime()/StatesSpeed.BASE_WEIGHTED_SPEED, (bool onComplete)=>{
                        if(CoActiveSkillTarget)
                        {
                            CoActiveSkillTarget.SetActive(true);
                            if(CURRENT_IS_RIGHT)
                            {
                                CoActiveSkillTarget.transform.position = new Vector3(this.transform.position.x + 0.4f, this.transform.position.y, this.transform.position.z);
                            }
                            else
                            {
                                CoActiveSkillTarget.transform.position = new Vector3(this.transform.position.x - 0.4f, this.transform.position.y, this.transform.position.z);    
                            }
                            CoActiveSkillTarget = null;   
                        }
                        // If nothing was swallowed, the toggle is flipped back and the cast ends
                        // at once.
                        if(onComplete == false)
                        {
                            CoActiveSkillLoopEnable = !CoActiveSkillLoopEnable;
                            CoActiveSkillLoop = null;
                            SimpleSkillCastEnd();
                        }
                    }));
                }
                else
                {
                    if(CoActiveSkillTarget)
                    {
                        CoActiveSkillTarget.SetActive(true);
                        if(CURRENT_IS_RIGHT)
                        {
                            CoActiveSkillTarget.transform.position = new Vector3(this.transform.position.x + 0.4f, this.transform.position.y, this.transform.position.z);
                        }
                        else
                        {
                            CoActiveSkillTarget.transform.position = new Vector3(this.transform.position.x - 0.4f, this.transform.position.y, this.transform.position.z);    
                        }
                        CoActiveSkillTarget = null;   
                    }
                    SimpleSkillCastEnd();
                }
                CoActiveSkillLoopEnable = !CoActiveSkillLoopEnable;
                break;
            // 핀
            case 31:
                // Only one bounce sequence runs at a time, and the unit is not edible until it
                // finishes.
                if(CoActiveSkillLoop == null)
                {
                    monster.SetIsEnableEat(false);
                    CoActiveSkillLoop = StartCoroutine(CoAniSkillLoop_31(3, (bool onComplete)=>{
                        if(onComplete)
                        {
                            monster.SetIsEnableEat(true);
                            CoActiveSkillLoop = null;
                            targetAnimation = idle;
                        }
                    }));
                }
                break;
            // 요정
            case 32:
                SoundManager.Instance.SkillCastMinotaurs();
                SkillCast.SetActive(true);
                AttackObj.ActiveAttackState();
                AttackObj.SetStateSkill(1, monster.GetMonsterDicIndex(), true, 0);
                SkillCast.GetComponent<ColliderSkill>().SetAttackState(true);
                break;
            // 마봉
            case 33:
                SoundManager.Instance.SkillCastMephisto();
                AttackObj.ActiveAttackState();
                AttackObj.SetStateSkill(1, monster.GetMonsterDicIndex(), true, 0);
                BulletSkill = (GameObject) Instantiate(Manager_StagePlay.Instance.GetSkillIndex(monster.GetMonsterDicIndex()), atkPos.position, Quaternion.identity);
                if(CURRENT_IS_RIGHT)
                {
                    BulletSkill.GetComponent<ColliderSkillMephisto>().InitState(this, new Vector3(atkPos.position.x + CommonUtil.ConvertMonsterRange(Monster.DIC_HERO[monster.GetMonsterDicIndex()].BASE_ASKILL_RANGE), atkPos.position.y, atkPos.position.z), CURRENT_IS_RIGHT);
                }
                else
                {
                    BulletSkill.GetComponent<ColliderSkillMephisto>().InitState(this, new Vector3(-(atkPos.position.x + CommonUtil.ConvertMonsterRange(Monster.DIC_HERO[monster.GetMonsterDicIndex()].BASE_ASKILL_RANGE)), atkPos.position.y, atkPos.position.z), CURRENT_IS_RIGHT);
                }
                break;
            // 사탄
            case 34:
                SoundManager.Instance.SkillCastSatan();
                AttackedSkillList.Clear();
                // Picks up to three random targets, and sets AttackedSkillState on each so its
                // hits are counted.
                AttackedSkillList = Manager_StagePlay.Instance.FindTargetListByRandom(IS_PLAYER, transform, 3, true);

                // Only the shortfall is instantiated, and the new objects are paired with the
                // first tagSatanCount targets.
                int tagSatanCount = AttackedSkillList.Count - BulletSkillList.Count;
                for(int a=0; a<tagSatanCount; a++)
                {
                    BulletSkillList.Add((GameObject) Instantiate(Manager_StagePlay.Instance.GetSkillIndex(monster.GetMonsterDicIndex()), atkPos.position, Quaternion.identity)); 
                    if(IS_PLAYER)
                    {
                        BulletSkillList[BulletSkillList.Count-1].GetComponent<SkillBaseSatan>().InitState(this, Manager_StagePlay.Instance.EnemyMonsters[AttackedSkillList[a]].GetComponent<CharacterBase>(), CURRENT_SPEED, 4.0f);
                        Manager_StagePlay.Instance.EnemyMonsters[AttackedSkillList[a]].GetComponent<CharacterBase>().SetAttackedSkillState(true);
                    }
                    else
                    {
                        BulletSkillList[BulletSkillList.Count-1].GetComponent<SkillBaseSatan>().InitState(this, Manager_StagePlay.Instance.PlayerMonsters[AttackedSkillList[a]].GetComponent<CharacterBase>(), CURRENT_SPEED, 4.0f);
                        Manager_StagePlay.Instance.PlayerMonsters[AttackedSkillList[a]].GetComponent<CharacterBase>().SetAttackedSkillState(true);
                    }
                }
                break;
            // 블레멘스
            case 36:
                SoundManager.Instance.SkillCastDullahan();
                SkillCast.SetActive(true);
                AttackObj.ActiveAttackState();
                AttackObj.SetStateSkill(1, monster.GetMonsterDicIndex(), true, 0);
                SkillCast.GetComponent<ColliderSkill>().SetAttackState(true);
                break;
            // 센티널
            case 37:
                SoundManager.Instance.SkillCastGoblin();

                Manager_StagePlay.Instance.AddDoll(monster,
                    new Vector3(this.transform.position.x + CommonUtil.ConvertMonsterRange(1.5f), 
                    this.transform.position.y, 
                    this.transform.position.z), Manager_StagePlay.Instance.GetSkillIndex(monster.GetMonsterDicIndex()));
                break;
            // 고블린
            case 38:
                SoundManager.Instance.SkillCastCatsith();
                AttackObj.ActiveAttackState();
                AttackObj.SetStateSkill(1, monster.GetMonsterDicIndex(), true, 0);
                BulletSkill = (GameObject) Instantiate(Manager_StagePlay.Instance.GetSkillIndex(monster.GetMonsterDicIndex()), atkPos.position, Quaternion.identity);
                BulletSkill.GetComponent<SkillBaseCatsith>().InitState(this, CURRENT_IS_RIGHT, new Vector2(TARGET_ATK_POS.x, TARGET_ATK_POS.y + 0.3f));
                break;
            // 사드나
            case 39:
                SoundManager.Instance.SkillCastSedna();
                AttackObj.ActiveAttackState();
                AttackObj.SetStateSkill(2, monster.GetMonsterDicIndex(), true, 0);
                BulletSkill = (GameObject) Instantiate(Manager_StagePlay.Instance.GetSkillIndex(monster.GetMonsterDicIndex()), atkPos.position, Quaternion.identity);
                if(CURRENT_IS_RIGHT)
                {
                    BulletSkill.GetComponent<ColliderSkillSedna>().InitState(this, new Vector3(atkPos.position.x + CommonUtil.ConvertMonsterRange(Monster.DIC_HERO[monster.GetMonsterDicIndex()].BASE_ASKILL_RANGE), atkPos.position.y, atkPos.position.z), CURRENT_IS_RIGHT, (monster.GetMonsterGrade() > 4));
                }
                else
                {
                    BulletSkill.GetComponent<ColliderSkillSedna>().InitState(this, new Vector3(-(atkPos.position.x + CommonUtil.ConvertMonsterRange(Monster.DIC_HERO[monster.GetMonsterDicIndex()].BASE_ASKILL_RANGE)), atkPos.position.y, atkPos.position.z), CURRENT_IS_RIGHT, (monster.GetMonsterGrade() > 4));
                }
                break;
            // 전설의 화장실 귀신
            case 42:
                AttackedSkillList.Clear();

                // Grade above 4 picks four random targets; otherwise two.
                if(monster.GetMonsterGrade() > 4)
                {
                    AttackedSkillList = Manager_StagePlay.Instance.FindTargetListByRandom(IS_PLAYER, transform, 4, false);
                }    
                else
                {
                    AttackedSkillList = Manager_StagePlay.Instance.FindTargetListByRandom(IS_PLAYER, transform, 2, false);
                }

                int tagMothmanCount = AttackedSkillList.Count;
                for(int a=0; a<tagMothmanCount; a++)
                {
                    BulletSkill = (GameObject) Instantiate(Manager_StagePlay.Instance.GetSkillIndex(monster.GetMonsterDicIndex()), atkPos.position, Quaternion.identity); 
                    if(IS_PLAYER)
                    {
                        BulletSkill.GetComponent<SkillBaseMothman>().InitState(this, Manager_StagePlay.Instance.EnemyMonsters[AttackedSkillList[a]].GetComponent<CharacterBase>());
                        Manager_StagePlay.Instance.EnemyMonsters[AttackedSkillList[a]].GetComponent<CharacterBase>().SetAttackedSkillState(true);
                    }
                    else
                    {
                        BulletSkill.GetComponent<SkillBaseMothman>().InitState(this, Manager_StagePlay.Instance.PlayerMonsters[AttackedSkillList[a]].GetComponent<CharacterBase>());
                        Manager_StagePlay.Instance.PlayerMonsters[AttackedSkillList[a]].GetComponent<CharacterBase>().SetAttackedSkillState(true);
                    }
                }
                break;
            // 켈파
            case 51:
                SoundManager.Instance.SkillCastKappa();
                // Gives maximum mana to two random allies.
                Manager_StagePlay.Instance.HealedManaMaxRandom(2, IS_PLAYER, monster.GetBattleWaveIndex(), 51);
                break;
            // 픽시
            case 53:
                SoundManager.Instance.SkillCastPixy();
                SkillCast.SetActive(true);
                AttackObj.ActiveAttackState();
                AttackObj.SetStateSkill(0, monster.GetMonsterDicIndex(), true, 0);
                SkillCast.GetComponent<ColliderSkill>().SetAttackState(true);
                break;
            // 촌촌
            case 58:
                SoundManager.Instance.SkillCastChonchon();
                SkillCast.SetActive(true);
                AttackObj.ActiveAttackState();
                AttackObj.SetStateSkill(1, monster.GetMonsterDicIndex(), true, 0);
                SkillCast.GetComponent<ColliderSkill>().SetAttackState(true);
                break;
            // 루돌프
            case 67:
                SoundManager.Instance.SkillCastRudolf();
                SkillCast.SetActive(true);
                AttackObj.ActiveAttackState();
                AttackObj.SetStateSkill(1, monster.GetMonsterDicIndex(), true, ENUM_ATTACK_TYPE.KNOCKBACK);
                SkillCast.GetComponent<ColliderSkill>().SetAttackState(true);
                break;
            // 산타고블린
            case 68:
                SoundManager.Instance.SkillCastSantagoblin();
                AttackObj.ActiveAttackState();
                AttackObj.SetStateSkill(1, monster.GetMonsterDicIndex(), true, 0);
                BulletSkill = (GameObject) Instantiate(Manager_StagePlay.Instance.GetSkillIndex(monster.GetMonsterDicIndex()), atkPos.position, Quaternion.identity);
                BulletSkill.GetComponent<SkillBaseSantagoblin>().InitState(this, CURRENT_IS_RIGHT, Manager_StagePlay.Instance.FindTargetListByRandomRange(IS_PLAYER, transform, 2));
                break;
            case ENUM_CUSTOM_MONSTER_INDEX.NIKO:
                AttackObj.ActiveAttackState();
                AttackObj.SetStateSkill(2, monster.GetMonsterDicIndex(), true, 0);
                StartCoroutine(CoAniSkillCast_2000(0.2f/StatesSpeed.BASE_WEIGHTED_SPEED));
                // The visual is parented to the play view at the camera's x.
                GameObject effect2000 = (GameObject) Instantiate(Manager_StagePlay.Instance.GetSkillIndex(monster.GetMonsterDicIndex()), new Vector3(Manager_StagePlay.Instance.mainCam.transform.position.x, 2.3f, 0f), Quaternion.identity, Manager_StagePlay.Instance.PlayView.transform);
                break;
            case ENUM_CUSTOM_MONSTER_INDEX.GANESHA:
                AttackObj.ActiveAttackState();
                AttackObj.SetStateSkill(2, monster.GetMonsterDicIndex(), true, 0);
                // Random.Range with ints excludes the upper bound, so 3 to 5 closest targets are
                // hit.
                int tempCount2001 = UnityEngine.Random.Range(3,6);
                List<int> tempMonList2001 = Manager_StagePlay.Instance.FindTargetListByClose(IS_PLAYER, transform, tempCount2001);
                for(int a=0; a<tempMonList2001.Count; a++)
                {
                    BulletSkill = (GameObject) Instantiate(Manager_StagePlay.Instance.GetSkillIndex(monster.GetMonsterDicIndex()), atkPos.position, Quaternion.identity); 
                    if(IS_PLAYER)
                    {
                        BulletSkill.GetComponent<SkillBaseGanesha>().InitState(this, CURRENT_IS_RIGHT, Manager_StagePlay.Instance.EnemyMonsters[tempMonList2001[a]].transform.position, tempMonList2001[a]);
                    }
                    else
                    {
                        BulletSkill.GetComponent<SkillBaseGanesha>().InitState(this, CURRENT_IS_RIGHT, Manager_StagePlay.Instance.PlayerMonsters[tempMonList2001[a]].transform.position, tempMonList2001[a]);
                    }
                }
                break;
            case ENUM_CUSTOM_MONSTER_INDEX.HUGIN_MUNIN:
                AttackObj.ActiveAttackState();
                AttackObj.SetStateSkill(2, monster.GetMonsterDicIndex(), true, 0);
                Vector3 tempPos2003 = new Vector3();
                // Three projectiles start at heights 3, 2.3 and 1.6, each with up to 0.5 of random
                // x offset around atkPos.
                for(int a=0; a<3; a++)
                {
                    if(a == 0)
                    {
                        tempPos2003.Set(UnityEngine.Random.Range(atkPos.position.x-0.5f, atkPos.position.x+0.5f), 3f, atkPos.position.z);
                    }
                    if(a == 1)
                    {
                        tempPos2003.Set(UnityEngine.Random.Range(atkPos.position.x-0.5f, atkPos.position.x+0.5f), 2.3f, atkPos.position.z);
                    }
                    if(a == 2)
                    {
                        tempPos2003.Set(UnityEngine.Random.Range(atkPos.position.x-0.5f, atkPos.position.x+0.5f), 1.6f, atkPos.position.z);
                    }
                    
                    BulletSkill = (GameObject) Instantiate(Manager_StagePlay.Instance.GetSkillIndex(monster.GetMonsterDicIndex()), tempPos2003, Quaternion.identity); 
                    if(CURRENT_IS_RIGHT)
                    {
                        tempPos2003.Set(atkPos.position.x + CommonUtil.ConvertMonsterRange(Monster.DIC_HERO[monster.GetMonsterDicIndex()].BASE_ASKILL_RANGE), atkPos.position.y, atkPos.position.z);
                        BulletSkill.GetComponent<ColliderSkillBigeye>().InitState(this, new Vector3(atkPos.position.x + CommonUtil.ConvertMonsterRange(Monster.DIC_HERO[monster.GetMonsterDicIndex()].BASE_ASKILL_RANGE), atkPos.position.y, atkPos.position.z), CURRENT_IS_RIGHT);
                    }
                    else
                    {
                        tempPos2003.Set(-(atkPos.position.x + CommonUtil.ConvertMonsterRange(Monster.DIC_HERO[monster.GetMonsterDicIndex()].BASE_ASKILL_RANGE)), atkPos.position.y, atkPos.position.z);
                        BulletSkill.GetComponent<ColliderSkillBigeye>().InitState(this, tempPos2003, CURRENT_IS_RIGHT);
                    }
                }

                break;
            case ENUM_CUSTOM_MONSTER_INDEX.TAKTA_WA:
                SkillCast.SetActive(true);
                AttackObj.ActiveAttackState();
                AttackObj.SetStateSkill(1, monster.GetMonsterDicIndex(), true, 0);
                SkillCast.GetComponent<ColliderSkill>().SetAttackState(true);
                break;
            case ENUM_CUSTOM_MONSTER_INDEX.YAMATANOROCHI:
                // 3 to 5 random targets share eight delayed projectiles round-robin; with three
                // targets they get 3, 3 and 2.
                int tempCount2004 = UnityEngine.Random.Range(3,6);
                int tempCountIndex2004 = 0;
                List<int> tempMonList2004 = Manager_StagePlay.Instance.FindTargetListByRandom(IS_PLAYER, transform, tempCount2004, false);
                if(tempMonList2004.Count > 0)
                {
                    AttackObj.ActiveAttackState();
                    AttackObj.SetStateSkill(2, monster.GetMonsterDicIndex(), true, 0);
                    for(int a=0; a<8; a++)
                    {
                        if(tempCountIndex2004 >= tempMonList2004.Count)
                        {
                            tempCountIndex2004 = 0;
                        }
                        StartCoroutine(CoAniSkillCast_2004(tempMonList2004[tempCountIndex2004], UnityEngine.Random.Range(0f, 0.7f)));
                        tempCountIndex2004++;
                    }    
                }
                break;
            case ENUM_CUSTOM_MONSTER_INDEX.BOSS_SLIME:
                // Spawns 5 to 8 monsters, each after up to 0.2 seconds.
                int tempCount2005 = UnityEngine.Random.Range(5,9);
                for(int a=0; a<tempCount2005; a++)
                {
                    StartCoroutine(CoAniSkillCast_2005(UnityEngine.Random.Range(0f, 0.2f)));
                }
                break;
            // 항아귀
            case 2007:
                if(CoTransformation == null)
                {
                    TRANSFORMATION.time = monster.GetBaseAskillCastTime()/StatesSpeed.BASE_WEIGHTED_SPEED;
                    CoTransformation = StartCoroutine(CoAniSkillTransformation(true, (bool onComplete)=>{
                        if(onComplete)
                        {
                            CoTransformation = null;
                        }
                    }));
                    
                    TRANSFORMATION.count += 1;
                }
                else
                {
                    if(TRANSFORMATION.count < 3)
                    {
                        if(TRANSFORMATION.count == 0)
                        {
                            TRANSFORMATION.time = monster.GetBaseAskillCastTime()/StatesSpeed.BASE_WEIGHTED_SPEED;
                        }
                        else if(TRANSFORMATION.count == 1)
                        {
                            TRANSFORMATION.time += (monster.GetBaseAskillCastTime() * 0.5f)/StatesSpeed.BASE_WEIGHTED_SPEED;
                        }
                        else if(TRANSFORMATION.count == 2)
                        {
                            TRANSFORMATION.time += (monster.GetBaseAskillCastTime() * 0.1f)/StatesSpeed.BASE_WEIGHTED_SPEED;
                        }
                        TRANSFORMATION.count += 1;
                    }
                }
                break;
            default:
                break;
        }
        // Passive event 2 runs after every skill start, which includes the index 9 attack-speed
        // effect.
        SkillPassive2Start(2);
        return true;
    }

    /// <summary>
    /// Per-index clean-up when a skill ends, on enable and on removal; indexes without a case have
    /// no clean-up here.
    /// </summary>
    void SkillActiveInit()
    {
        switch(monster.GetMonsterDicIndex())
        {
            // Index 0 ends its loop: it finishes the skill object, idles, searches and stops the
            // loop sound.
            case 0:
                DELEY_STATE = false;

                if(BulletSkill != null)
                {
                    BulletSkill.GetComponent<SkillBaseVampire>().Finish();
                    BulletSkill = null;
                }
                    
                targetAnimation = idle;
                
                AniStart();

                // 스킬 종료 후 처리
                FindMoveNAttackEnemy();

                SoundManager.Instance.SkillLoopVampire(false);
                break;
            // Index 3 shows the mesh again and turns off its dash collider.
            case 3:
                DELEY_STATE = false;
                _Spine.GetComponent<MeshRenderer>().enabled = true;
                SkillCast.SetActive(false);
                AttackObj.ResetOneTimeState();

                SoundManager.Instance.SkillLoopKarakasaobake(false);
                break;
            case 13:
                if(BulletSkill != null)
                {
                    BulletSkill.GetComponent<SkillBaseBoogieman>().Finish();
                }
                break;
            case 14:
                if(BulletSkill != null)
                {
                    BulletSkill.GetComponent<SkillBaseWillothewisp>().Finish();
                }
                break;
            case 22:
                if(BulletSkill != null)
                {
                    BulletSkill.GetComponent<SkillBaseZhubajie>().Finish();
                }
                break;
            case 23:
                if(BulletSkill != null)
                {
                    BulletSkill.GetComponent<SkillBaseShawujing>().Finish();
                }
                break;
            case 25:
                if(BulletSkill != null)
                {
                    BulletSkill.GetComponent<SkillBaseChangsanbum>().Finish();
                }
                break;
        }
    }

    /// <summary>
    /// Fires a normal attack when the animation's hit event arrives. It resets conditions on
    /// AttackObj and runs passive event 1. Ranged units get a pooled bullet aimed at the target;
    /// melee units arm their collider. It then adds mana and starts the attack delay.
    /// </summary>
    bool EventAttack()
    {
        // 스탯 상태 이펙트 초기화
        AttackObj.SetConditionState( 0);
        // plusState is true only when the passive chose the alternate bullet.
        bool plusState = SkillPassive2Start(1);
        if(MONSTER_TYPE == ENUM_MONSTER.BOSS)
        {
            AttackObj.SetAttackType(ENUM_ATTACK_TYPE.BOSS);
        }
        // 원거리
        if(Monster.DIC_HERO[monster.GetMonsterDicIndex()].BASE_ATK_RANGE > 1f)
        {
            // Units whose table range exceeds 1 shoot; all others arm the melee collider.
            Bullet = null;
            Vector2 tempTarget = new Vector2(TARGET_ATK_POS.x, TARGET_ATK_POS.y + 0.3f);

            int tempBulletIndex = monster.GetMonsterDicIndex();
            if(plusState)
            {
                switch(monster.GetMonsterDicIndex())
                {
                    // 이펙트 전용
                    case ENUM_EFFECT.KAPA_PASSIVE_2:
                        // The alternate bullet sits in the pool at the table index plus
                        // EFFECT_INDEX_PLUS.
                        tempBulletIndex += ENUM_BATTLE.EFFECT_INDEX_PLUS;
                        break;
                }
            }
            // The pool keys bullets by table index.
            Bullet = SingletonForSimplePool<PoolBulletBase>.Instance.GetItem(tempBulletIndex);
            switch(monster.GetMonsterDicIndex())
            {
                case 0:
                    Bullet.GetComponent<BulletBaseVampire>().InitState(atkPos.position, tempTarget, -1, CURRENT_IS_RIGHT, this);    
                    break;
                case 38:
                    // Index 38 bullets home on the closest target, and grade above 4 selects the
                    // forward direction.
                    List<int> tempList = new List<int>();
                    tempList = Manager_StagePlay.Instance.FindTargetListByClose(IS_PLAYER, transform, 1);
                    if(tempList.Count > 0)
                    {
                        if(monster.GetMonsterGrade() > 4)
                        {
                            Bullet.GetComponent<BulletBaseCatsith>().InitState(atkPos.position, tempList[0], Monster.DIC_HERO[monster.GetMonsterDicIndex()].BASE_ATK_TYPE, CURRENT_IS_RIGHT, this, ENUM_DIR.FORWARD);   
                        }
                        else
                        {
                            Bullet.GetComponent<BulletBaseCatsith>().InitState(atkPos.position, tempList[0], Monster.DIC_HERO[monster.GetMonsterDicIndex()].BASE_ATK_TYPE, CURRENT_IS_RIGHT, this, ENUM_DIR.BACKWARD);   
                        }
                    }
                    break;
                default:
                    Bullet.GetComponent<ColliderBullet>().InitState(atkPos.position, tempTarget, Monster.DIC_HERO[monster.GetMonsterDicIndex()].BASE_ATK_TYPE, CURRENT_IS_RIGHT, this, tempBulletIndex);    
                    break;
            }
            // An active slot 4 condition switches the damage rate to PASSIVE_2_RATE.
            if(ConditionList[4].count > 0)
            {
                AttackObj.SetState(true, Monster.DIC_HERO[monster.GetMonsterDicIndex()].BASE_ATK_TYPE, ENUM_RATE.PASSIVE_2_RATE);
            }
            else
            {
                AttackObj.SetState(true, Monster.DIC_HERO[monster.GetMonsterDicIndex()].BASE_ATK_TYPE, ENUM_RATE.BASE_RATE);
            }
            // Attack이 true인지 false인지에 따라서 애니메이션 동작함
            switch(monster.GetMonsterDicIndex())
            {
                case 0:
                    Bullet.GetComponent<BulletBaseVampire>().AniStart();
                    // Under LOCKON the bullet is put on the opposing side's layer instead of this
                    // side's.
                    if(ConditionList[(int)ENUM_CONDITION.LOCKON].count > 0)
                    {
                        Bullet.GetComponent<BulletBaseVampire>().SetLayer(ENEMY_COLLIDER_LAYER);
                    }
                    else
                    {
                        Bullet.GetComponent<BulletBaseVampire>().SetLayer(CURRENT_COLLIDER_LAYER);
                    }
                    break;
                case 38:
                    Bullet.GetComponent<BulletBaseCatsith>().AniStart();
                    if(ConditionList[(int)ENUM_CONDITION.LOCKON].count > 0)
                    {
                        Bullet.GetComponent<BulletBaseCatsith>().SetLayer(ENEMY_COLLIDER_LAYER);
                    }
                    else
                    {
                        Bullet.GetComponent<BulletBaseCatsith>().SetLayer(CURRENT_COLLIDER_LAYER);
                    }
                    break;
                default:
                    Bullet.GetComponent<ColliderBullet>().AniStart();
                    if(ConditionList[(int)ENUM_CONDITION.LOCKON].count > 0)
                    {
                        Bullet.GetComponent<ColliderBullet>().SetLayer(ENEMY_COLLIDER_LAYER);
                    }
                    else
                    {
                        Bullet.GetComponent<ColliderBullet>().SetLayer(CURRENT_COLLIDER_LAYER);
                    }
                    break;
            }
        }
        
        // 근거리 : 몸통박치기 아머 
        else
        {
            if(ConditionList[4].count > 0)
            {
                AttackObj.SetState(true, 0, ENUM_RATE.PASSIVE_2_RATE);
            }
            else
            {
                AttackObj.SetState(true, 0, ENUM_RATE.BASE_RATE);
            }
            // 암 공격 : 근거리 기본 AI에 있음
            if(Arms != null)
            {
                switch(monster.GetMonsterDicIndex())
                {
                    case 23:
                        // Index 23 throws a skill object while transformed, instead of using its
                        // arms.
                        if(TRANSFORMATION.isTransformation)
                        {
                            BulletSkill = (GameObject) Instantiate(Manager_StagePlay.Instance.GetSkillIndex(monster.GetMonsterDicIndex()), atkPos.position, Quaternion.identity);
                            BulletSkill.GetComponent<SkillBaseShawujing>().InitState(this, CURRENT_IS_RIGHT, monster.GetBaseAskillCastTime()/StatesSpeed.BASE_WEIGHTED_SPEED);
                        }
                        else
                        {
                            Arms.GetComponent<ColliderArms>().SetAttackState(true);
                        }
                        break;
                    default:
                        Arms.GetComponent<ColliderArms>().SetAttackState(true);
                        break;
                }
            }
        }

        // Each attack adds the per-hit mana charge for non-boss units, which can make the skill
        // ready for the next Update.
        UpdateEnableSkill((int)monster.GetManaChargeHit());

        // The delay is the attack delay plus 0.2, stretched by (2 - slow) while slowed: 0.9
        // becomes 1.1, or 1.43 with slow 0.7.
        if(ConditionList[(int)ENUM_CONDITION.SLOW].count > 0)
        {
            SetDeley((CURRENT_ATK_SPEED + 0.2f) * (2f - ConditionList[(int)ENUM_CONDITION.SLOW].slow));
        }
        else
        {
            SetDeley(CURRENT_ATK_SPEED + 0.2f);
        }

        return true;
    }

    /// <summary>
    /// Ends a normal attack and returns to idle. It turns the arms off, then clears the body target
    /// if the attack is still on; otherwise it resets the one-time state and the skill collider.
    /// </summary>
    void EventAttackEnd()
    {
        if(Arms != null)
        {
            Arms.GetComponent<ColliderArms>().SetAttackState(false);
        }
        if(AttackObj.GetAttackState())
        {
            ResetTarget(true, true);
        }
        else
        {
            AttackObj.ResetOneTimeState();
            if(SkillCast != null)
            {
                SkillCast.GetComponent<ColliderSkill>().SetAttackState(false);
            }
        }

        // Index 51 at grade above 4 drops the per-attack flat bonus its passive may have added.
        if(monster.GetMonsterDicIndex() == 51)
        {
            if(monster.GetMonsterGrade() > 4)
            {
                AttackObj.ResetTempDamageNormal();
            }
        }   
        
        targetAnimation = idle;
        AniStart();
    }

    /// <summary>
    /// Ends a skill cast for each index, mostly through SimpleSkillCastEnd. Some indexes only
    /// return to idle, because their effect object or coroutine cleans up on its own. Every case is
    /// followed by AniStart.
    /// </summary>
    void EventSkillCastEnd()
    {
        switch(monster.GetMonsterDicIndex())
        {
            // 뱀파이어
            case 0:
                // The cast end hands over to the loop animation when one exists.
                if(skill_loop != null)
                {
                    targetAnimation = skill_loop;
                }
                else
                {
                    targetAnimation = idle;
                }
                break;
            // 프랑켄슈타인
            case 1:
                SimpleSkillCastEnd();
                break;
            // 올빼미
            case 2:
                SimpleSkillCastEnd();
                break;
            // 좀비
            case 3:
                SimpleSkillCastEnd();
                break;
            // 타노
            case 4:
                SimpleSkillCastEnd();
                break;
            // 파라옹
            case 5:
                targetAnimation = idle;
                break;
            // 눈보라유키온나
            case 6:
                SimpleSkillCastEnd();
                break;
            // 미라
            case 7:
                SimpleSkillCastEnd();
                break;
            // 태촐캅카브라
            case 8:
                targetAnimation = idle;
                break;
            // 이누엄
            case 9:
                targetAnimation = idle;
                break;
            // 케찰코아틀
            case 10:
                targetAnimation = idle;
                break;
            // 바실리스크
            case 11:
                SimpleSkillCastEnd();
                break;
            // 케르베로스
            case 12:
                SimpleSkillCastEnd();
                break;
            // 구미호
            case 13:
                targetAnimation = idle;
                break;
            // 예티
            case 14:
                SimpleSkillCastEnd();
                break;
            // 제로
            case 15:
                break;
            // 유키온나
            case 16:
                break;
            // 카라스
            case 17:
                SimpleSkillCastEnd();
                break;
            // 실시라
            case 18:
                SimpleSkillCastEnd();
                break;
            // 드라우간
            case 19:
                // Index 19 turns off the attack and both colliders without clearing the one-time
                // state.
                AttackObj.InactiveAttackState();
                if(SkillCast != null)
                {
                    SkillCast.GetComponent<ColliderSkill>().SetAttackState(false);
                }
                if(Arms != null)
                {
                    Arms.GetComponent<ColliderArms>().SetAttackState(false);
                }
                targetAnimation = idle;
                break;
            // 미미크
            case 20:
                SimpleSkillCastEnd();
                break;
            // 그리폰
            case 21:
                SimpleSkillCastEnd();
                break;
            // 헤라
            case 22:
                SimpleSkillCastEnd();
                break;
            // 카라스
            case 23:
                SimpleSkillCastEnd();
                break;
            // 실시라
            case 24:
                SimpleSkillCastEnd();
                break;
            // 니비루
            case 25:
                SimpleSkillCastEnd();
                break;
            // 헤라
            case 26:
                SimpleSkillCastEnd();
                break;
            // 카라스
            case 27:
                // With the toggle on, idle is applied and then targetAnimation is set back to
                // skill_cast, so the AniStart at the end restarts the cast animation.
                if(CoActiveSkillLoopEnable)
                {
                    targetAnimation = idle;
                    AniStart();
                    targetAnimation = skill_cast;    
                }
                else
                {
                    SimpleSkillCastEnd();
                }
                break;
            // 실시라
            case 28:
                SimpleSkillCastEnd();
                break;
            // 드라우간
            case 29:
                SimpleSkillCastEnd();
                break;
            // 미믹
            case 30:
                if(CoActiveSkillLoopEnable)
                {
                    if(skill_loop != null)
                    {
                        // After a successful swallow, the shield appears with absorb equal to the
                        // skill damage and the loop animation plays.
                        Shield.SetActive(true);
                        ShildHp = Monster.GetSkillDamage(monster.GetMonsterDicIndex(), monster);

                        targetAnimation = skill_loop;
                    }
                    else
                    {
                        targetAnimation = idle;
                    }
                }
                else
                {
                    // Without the toggle, the delay is released and a search runs straight away.
                    DELEY_STATE = false;

                    targetAnimation = idle;
                    // 스킬 종료 후 처리
                    FindMoveNAttackEnemy();
                }
                AniStart();
                break;
            // 핀
            case 31:
                SimpleSkillCastEnd();
                break;
            // 요정
            case 32:
                SimpleSkillCastEnd();
                break;
            // 사탄
            case 34:
                SimpleSkillCastEnd();
                break;
            // 블레멘스
            case 36:
                SimpleSkillCastEnd();
                break;
            // 센티널
            case 37:
                SimpleSkillCastEnd();
                break;
            // 켈파
            case 51:
                SimpleSkillCastEnd();
                break;
            // 픽시
            case 53:
                SimpleSkillCastEnd();
                break;
            // 촌촌
            case 58:
                // Self-destructing skill. After the bomb effect, grade above 4 may arm a revive
                // worth a share of current HP. That share is computed before SetDeadState sets HP
                // to 0.
                Manager_StagePlay.Instance.ShowSimpleBomb(gameObject.transform.position, _Spine.GetComponent<MeshRenderer>().sortingOrder);
                SimpleSkillCastEnd();
                if(monster.GetMonsterGrade() > 4)
                {
                    int temLimit = UnityEngine.Random.Range(0, 100);
                    if(temLimit < Monster.DIC_HERO[monster.GetMonsterDicIndex()].BASE_PSKILL2_LIMITPERCENT)
                    {
                        IS_REVIVE = true;
                        // With 800 HP left and 50 percent, the unit revives at 400.
                        REVIVE_HP = (ulong)((double)monster.GetCurrentHp() * (double)(Monster.DIC_HERO[monster.GetMonsterDicIndex()].BASE_PSKILL2_PERCENT/100f));
                    }
                }
                SetDeadState();
                break;
            // 루돌프
            case 67:
                SimpleSkillCastEnd();
                break;
            // 산타고블린
            case 68:
                targetAnimation = idle;
                break;
            default:
                // The default case mirrors EventAttackEnd's reset, for indexes without a rule of
                // their own.
                if(AttackObj.GetAttackState())
                {
                    ResetTarget(true, true);
                }
                else
                {
                    AttackObj.ResetOneTimeState();
                    if(SkillCast != null)
                    {
                        SkillCast.GetComponent<ColliderSkill>().SetAttackState(false);
                    }
                    if(Arms != null)
                    {
                        Arms.GetComponent<ColliderArms>().SetAttackState(false);
                    }
                }
                targetAnimation = idle;
                break;
        }
        AniStart();
    }
    /// <summary>
    /// Standard cast end: deactivates and resets AttackObj, turns off both colliders and sets idle
    /// without starting it.
    /// </summary>
    void SimpleSkillCastEnd()
    {
        AttackObj.InactiveAttackState();
        AttackObj.ResetOneTimeState();
        if(SkillCast != null)
        {
            SkillCast.GetComponent<ColliderSkill>().SetAttackState(false);
        }
        if(Arms != null)
        {
            Arms.GetComponent<ColliderArms>().SetAttackState(false);
        }
        targetAnimation = idle;
    }

    /// <summary>
    /// Blocks Update for the given time divided by the speed weight, with a random offset either
    /// way. 1.1 seconds with an offset of 0.1 lasts between 1.0 and 1.2 seconds.
    /// </summary>
    void SetDeley(float deleyTime)
    {
        DELEY_STATE = true;
        deleyTime = deleyTime / StatesSpeed.BASE_WEIGHTED_SPEED;
        Invoke("UnsetDeley", UnityEngine.Random.Range(deleyTime-StatesSpeed.BASE_DELEY_RANDOM_OFFSET, deleyTime+StatesSpeed.BASE_DELEY_RANDOM_OFFSET));
    }

    void UnsetDeley()
    {
        DELEY_STATE = false;
    }

    void SetActivePassive_2()
    {
        IS_ACTIVE_SKILL_PASSIVE_2 = true;
    }

    /// <summary>
    /// Ends the timed passive 2: index 9 restores the attack delay, and index 17 dies here.
    /// </summary>
    void UnsetActivePassive_2()
    {
        switch(monster.GetMonsterDicIndex())
        {
            // 이누엄
            case 9:
                CURRENT_ATK_SPEED = TEMP_ATK_SPEED;

                IS_ACTIVE_SKILL_PASSIVE_2 = false;
                break;
            // 카니발
            case 17:
                if(IS_ACTIVE_SKILL_PASSIVE_2)
                {
                    IS_ACTIVE_SKILL_PASSIVE_2 = true;
                    SetDeadState();
                }
                break;
        }
    }

    /// <summary>
    /// Applies one status condition with its stacking rules. Some conditions clear or block others,
    /// and a type with no running timer starts one. Bleed stacks up to 5 with one timer per stack;
    /// other running types stack up to 3 with shrinking extensions.
    /// </summary>
    void UI_SetCondition(int conditionType, float duration)
    {
        // Coroutines cannot start on an inactive object, so nothing is applied then.
        if(gameObject.activeInHierarchy == false)
        {
            return;
        }

        // Corrupt soul clears sleep, taunt, slow, hold and fear. Sleep is refused under corrupt
        // soul and clears the other four. Those four are refused under either.
        if(conditionType == ENUM_CONDITION.CURRUPT_SOUL)
        {
            ConditionList[(int)ENUM_CONDITION.SLEEP].Reset((int)ENUM_CONDITION.SLEEP);
            CoConditionList[(int)ENUM_CONDITION.SLEEP] = null;
            
            ConditionList[(int)ENUM_CONDITION.TAUNT].Reset((int)ENUM_CONDITION.TAUNT);
            CoConditionList[(int)ENUM_CONDITION.TAUNT] = null;

            ConditionList[(int)ENUM_CONDITION.SLOW].Reset((int)ENUM_CONDITION.SLOW);
            CoConditionList[(int)ENUM_CONDITION.SLOW] = null;

            ConditionList[(int)ENUM_CONDITION.HOLD].Reset((int)ENUM_CONDITION.HOLD);
            CoConditionList[(int)ENUM_CONDITION.HOLD] = null;

            ConditionList[(int)ENUM_CONDITION.FEAR].Reset((int)ENUM_CONDITION.FEAR);
            CoConditionList[(int)ENUM_CONDITION.FEAR] = null;
        }
        else if(conditionType == ENUM_CONDITION.SLEEP)
        {
            if(ConditionList[(int)ENUM_CONDITION.CURRUPT_SOUL].count > 0)
            {
                return;
            }

            ConditionList[(int)ENUM_CONDITION.TAUNT].Reset((int)ENUM_CONDITION.TAUNT);
            CoConditionList[(int)ENUM_CONDITION.TAUNT] = null;

            ConditionList[(int)ENUM_CONDITION.SLOW].Reset((int)ENUM_CONDITION.SLOW);
            CoConditionList[(int)ENUM_CONDITION.SLOW] = null;

            ConditionList[(int)ENUM_CONDITION.HOLD].Reset((int)ENUM_CONDITION.HOLD);
            CoConditionList[(int)ENUM_CONDITION.HOLD] = null;

            ConditionList[(int)ENUM_CONDITION.FEAR].Reset((int)ENUM_CONDITION.FEAR);
            CoConditionList[(int)ENUM_CONDITION.FEAR] = null;
        }
        else if(conditionType == ENUM_CONDITION.TAUNT || conditionType == ENUM_CONDITION.SLOW || conditionType == ENUM_CONDITION.HOLD || conditionType == ENUM_CONDITION.FEAR)
        {
            if(ConditionList[(int)ENUM_CONDITION.CURRUPT_SOUL].count > 0 || ConditionList[(int)ENUM_CONDITION.SLEEP].count > 0)
            {
                return;
            }
        }

        // No running timer: set the time, start the timer and count one stack.
        if(CoConditionList[conditionType] == null)
        {
            ConditionList[conditionType].time = duration;
            CoConditionList[conditionType] = StartCoroutine(CoConditionTimer(conditionType, (bool onComplete)=>{
                if(onComplete)
                {
                    // When any timer finishes, handles whose time has run out are cleared, and the
                    // indicator hides once none is still running.
                    bool isFinish = true;
                    for(int a=0; a<CoConditionList.Length; a++)
                    {
                        if(CoConditionList[a] != null)
                        {
                            if(ConditionList[a].time > 0)
                            {
                                isFinish = false;
                            }
                            else
                            {
                                CoConditionList[a] = null;
                            }
                            continue;
                        }
                    }
                    if(isFinish)
                    {
                        Condition.gameObject.SetActive(false);
                    }
                }
            }));
            // A newly timed condition starts at a count of 1.
            ConditionList[conditionType].count += 1;
        }
        else if(conditionType == ENUM_CONDITION.BLEED)
        {
            // Bleed stacks beyond the first each take a free TICK slot timer; if all four are
            // busy, the BLEED slot itself is used.
            if(ConditionList[conditionType].count < 5)
            {
                int tempTick = conditionType;
                // 새로운 Coroutine이 들어가지 않았거나 완료 됨
                if(CoConditionList[(int)ENUM_CONDITION.TICK] == null)
                {
                    tempTick = (int)ENUM_CONDITION.TICK;
                }
                else if(CoConditionList[(int)ENUM_CONDITION.TICK_2] == null)
                {
                    tempTick = (int)ENUM_CONDITION.TICK_2;
                }
                else if(CoConditionList[(int)ENUM_CONDITION.TICK_3] == null)
                {
                    tempTick = (int)ENUM_CONDITION.TICK_3;
                }
                else if(CoConditionList[(int)ENUM_CONDITION.TICK_4] == null)
                {
                    tempTick = (int)ENUM_CONDITION.TICK_4;
                }
                
                ConditionList[conditionType].time = duration;
                ConditionList[tempTick].time = duration;
                CoConditionList[tempTick] = StartCoroutine(CoConditionTimer(tempTick, (bool onComplete)=>{
                    if(onComplete)
                    {
                        // Each finished bleed stack removes one count, so the tick damage in
                        // AttackedByTick drops with it.
                        ConditionList[conditionType].count--;
                        CoConditionList[tempTick] = null;
                        bool isFinish = true;
                        for(int a=0; a<CoConditionList.Length; a++)
                        {
                            if(CoConditionList[a] != null)
                            {
                                isFinish = false;
                                break;
                            }
                        }
                        if(isFinish)
                        {
                            Condition.gameObject.SetActive(false);
                        }
                    }
                }));
                ConditionList[conditionType].count += 1;
            }
        }
        else
        {
            // Refreshing a running condition: the second stack adds half the duration and the
            // third a tenth. With 2 seconds that is +1, then +0.2.
            if(ConditionList[conditionType].count < 3)
            {
                if(ConditionList[conditionType].count == 0)
                {
                    ConditionList[conditionType].time = duration;
                }
                else if(ConditionList[conditionType].count == 1)
                {
                    ConditionList[conditionType].time += (duration * 0.5f);
                }
                else if(ConditionList[conditionType].count == 2)
                {
                    ConditionList[conditionType].time += (duration * 0.1f);
                }
                ConditionList[conditionType].count += 1;
            }
        }
        // The indicator is shown for the latest condition, even when the stack was already full.
        Condition.gameObject.SetActive(true);
        Condition.SetCondition(conditionType);
    }

    /// <summary>
    /// Side effects of a condition turning on or off. Corrupt soul moves both colliders to layer 10
    /// and back. Taunt and corrupt soul force a new search. Bleed starts or stops the damage tick.
    /// </summary>
    void SetDetailConditionState(int conditionType, bool enable)
    {
        if(conditionType == ENUM_CONDITION.CURRUPT_SOUL){
            if(enable == true)
            {
                if(Arms != null)
                {
                    Arms.GetComponent<ColliderArms>().SetLayer(10);
                }
                if(Body != null)
                {
                    Body.SetCollider(true);
                    Body.SetLayer(10);
                }
            }
            else
            {
                if(Arms != null)
                {
                    Arms.GetComponent<ColliderArms>().SetLayer(CURRENT_COLLIDER_LAYER);
                }
                if(Body != null)
                {
                    Body.SetCollider(true);
                    Body.SetLayer(CURRENT_COLLIDER_LAYER);
                }
            }
            ResetTarget(true, true);
            FindMoveNAttackEnemy();
        }
        else if(conditionType == ENUM_CONDITION.TAUNT){
            FindMoveNAttackEnemy();
        }
        else if(conditionType == ENUM_CONDITION.BLEED){
            if(enable == true)
            {
                // Bleed ticks at once, then once per second divided by the speed weight.
                InvokeRepeating("AttackedByTick", 0f, 1f/StatesSpeed.BASE_WEIGHTED_SPEED);
            }
            else
            {
                CancelInvoke("AttackedByTick");
            }
        }
    }

    /// <summary>
    /// Applies the stored ratio and shows or hides the base bar.
    /// </summary>
    void UI_UpdateHpBar(bool active = true)
    {
        HpBaseBar.SetActive(active);
        HpBaseBar.GetComponent<HpBar>().Show();
        HpBar.transform.localScale = HpBarScale;
    }
    /// <summary>
    /// Ratio of current to max HP; 250 of 1000 gives 0.25. It also runs passive event 4, so
    /// HP-threshold passives update on every bar refresh.
    /// </summary>
    void UpdateHpBar()
    {
        HpBarScale.Set((float)monster.GetCurrentHp() / (float)monster.GetMaxHp(), 1, 1);
        SkillPassive2Start(4);
    }

    /// <summary>
    /// Faces the target by x. A target at a smaller x gives facing -x and scale 1; otherwise facing
    /// +x and scale -1.
    /// </summary>
    void UpdateFlipX()
    {
        if(!TARGET_TRANS)
        {
            return;
        }

        if(transform.position.x > TARGET_TRANS.position.x)
        {
            CURRENT_IS_RIGHT = false;
            _Spine.gameObject.transform.localScale = new Vector3(1, 1, 1);
        }
        else
        {
            CURRENT_IS_RIGHT = true;
            _Spine.gameObject.transform.localScale = new Vector3(-1, 1, 1);
        }
    }

    /// <summary>
    /// 공통 스킬 실행
    /// </summary>
    void InvokeBossSkill()
    {
        // Boss timer tick: stops all invokes if the object is inactive, and marks the skill as
        // usable.
        if(!gameObject.activeInHierarchy)
        {
            CancelInvoke();
        }
        IS_ENABLE_SKILL = true;
    }

    /// <summary>
    /// Spends all mana and consumes the ready flag when Update chooses the skill. Indexes 27 and 58
    /// walk to a target first, and their coroutine switches to the cast.
    /// </summary>
    void UseSkill()
    {
        // 공통처리
        monster.SetCurrentMana(0);
        // Clearing the flag here makes the skill fire once per full mana bar or boss tick.
        IS_ENABLE_SKILL = false;
        if(monster.GetMonsterDicIndex() == 27)
        {
            targetAnimation = walk;
            StartCoroutine(CoAniSkillLoop_27());
        }
        else if(monster.GetMonsterDicIndex() == 58)
        {
            targetAnimation = walk;
            StartCoroutine(CoAniSkillLoop_58());
        }

        if(monster.GetIsTauntDoll() == false)
        {
            ShowBattleModeListUpdate();
        }
    }

    /// <summary>
    /// Adds mana for non-boss units and sets the ready flag from the result; a gain of 0 just
    /// re-checks the flag. Bosses ignore mana.
    /// </summary>
    void UpdateEnableSkill(int appendMana = 0)
    {
        if(MONSTER_TYPE != ENUM_MONSTER.BOSS)
        {
            // The passive fraction is truncated before it is added: 10 with 0.3 adds 10 + 3 = 13.
            monster.IncreaseCurrentMana(appendMana + (int)(PASSIVE_2_MANACHARGE * appendMana));
            if(monster.GetCurrentMana() >= monster.GetMaxMana())
            {
                IS_ENABLE_SKILL = true;
            }
            else
            {
                IS_ENABLE_SKILL = false;
            }

            if(monster.GetIsTauntDoll() == false)
            {
                ShowBattleModeListUpdate();
            }
        }
    }

    /// <summary>
    /// Single play mode returns without refreshing the battle list UI.
    /// </summary>
    void ShowBattleModeListUpdate(bool isdead = false)
    {
        if(StatesCurrent.MAIN_PLAY_MODE == ENUM_PLAY_MODE.SINGLE)
        {
            return;
        }
        Manager_StagePlay.Instance.ShowBattleModeListUpdate(monster.GetBattleWaveIndex(), IS_PLAYER, isdead);
    }
    
    /// <summary>
    /// Puts the unit into the dead state. It runs per-index skill clean-up, hides the condition and
    /// shield, sets HP to 0 and disables the body. It then plays effects and the dead animation,
    /// and schedules CallDeadState unless a revive is pending.
    /// </summary>
    void SetDeadState()
    {
        switch(monster.GetMonsterDicIndex())
        {
            // 일시적으로 이벤트 강제 종료
            case 3:
                _Spine.GetComponent<MeshRenderer>().enabled = true;
                SkillCast.SetActive(false);
                break;
            case 23:
                if(BulletSkill != null)
                {
                    BulletSkill.GetComponent<SkillBaseShawujing>().Finish();
                }
                break;
            // 가짜 미믹 보상 처리
            case 30:
                // A swallowed unit is released next to this one when it dies.
                if(CoActiveSkillTarget)
                {
                    CoActiveSkillTarget.SetActive(true);
                    if(CURRENT_IS_RIGHT)
                    {
                        CoActiveSkillTarget.transform.position = new Vector3(this.transform.position.x + 0.4f, this.transform.position.y, this.transform.position.z);
                    }
                    else
                    {
                        CoActiveSkillTarget.transform.position = new Vector3(this.transform.position.x - 0.4f, this.transform.position.y, this.transform.position.z);    
                    }
                }
                break;
        }
        Condition.gameObject.SetActive(false);
        if (Shield != null)
        {
            Shield.SetActive(false);
        }
        // The dead flag is set before HP is zeroed and the bar refreshed; the refresh also runs
        // passive event 4.
        monster.SetDeadState(true);
        Body.SetCollider(false);
        monster.SetCurrentHp(0);
        UpdateHpBar();
        UI_UpdateHpBar();
        
        if(MONSTER_TYPE == ENUM_TYPE.BOSS)
        {
            Manager_StagePlay.Instance.ShowDeadEffect(transform.position, true);
        }
        else
        {
            Manager_StagePlay.Instance.ShowDeadEffect(transform.position, false);
        }
        
        SoundManager.Instance.BattleDeath();
        targetAnimation = dead;
        CURRENT_IS_LOOP = false;
        AniStart();
        
        if(monster.GetIsTauntDoll() == false)
        {
            ShowBattleModeListUpdate(true);
        }

        // 부활이 아닌 경우만 호출
        if(IS_REVIVE == false)
        {
            // With a revive pending, the death-animation event in HandleEvent restores the unit
            // instead.
            Invoke("CallDeadState", INVOKE_DEAD_STATE_TIME);
        }
    }

    /// <summary>
    /// Lets the index 30 shield absorb damage before HP. With 300 absorb, 500 damage leaves 200 and
    /// closes the shield, while 200 damage leaves 0 with 100 absorb remaining. Returns whether any
    /// damage is left.
    /// </summary>
    bool ShieldDamage(ref ulong damage)
    {
        switch(monster.GetMonsterDicIndex())
        {
            case 30:
                // 미믹 쉴드
                if(Shield.activeInHierarchy)
                {
                    if(ShildHp <= damage)
                    {
                        damage = damage - ShildHp;
                        ShildHp = 0;
                        Shield.SetActive(false);
                    }
                    else
                    {
                        ShildHp -= damage;
                        damage = 0;
                    }
                }
                break;
        }
        if(damage > 0)
        {
            return true;
        }
        
        return false;
    }

    // Public
    public int GetColliderLayer()
    {
        // Layer used by this unit's colliders for its side.
        return CURRENT_COLLIDER_LAYER;
    }
    
    /// <summary>
    /// Reads the dead flag from the shared battle data.
    /// </summary>
    public bool GetDeadState()
    {
        return monster.GetDeadState();
    }
    
    /// <summary>
    /// Bleed damage tick: deals stacks times tickDamage, so 3 stacks of 40 deal 120. It stops
    /// itself when no stacks remain. For a dead unit it only schedules CallDeadState.
    /// </summary>
    public void AttackedByTick()
    {
        // The Spine state's text is compared with an entry of Monster.ANI_KIND as a second death
        // check.
        if(monster.GetDeadState() || _Spine.state.ToString().Equals(Monster.ANI_KIND[7]))
        {
            if(IS_REVIVE == false && !IsInvoking("CallDeadState"))
            {
                Invoke("CallDeadState", INVOKE_DEAD_STATE_TIME);
            }
            return;
        }

        if(!gameObject.activeInHierarchy)
        {
            // An inactive object cancels all of its invokes, including this tick.
            CancelInvoke();
        }

        if(ConditionList[(int)ENUM_CONDITION.BLEED].count > 0)
        {
            ulong tempDamage = (ulong)ConditionList[(int)ENUM_CONDITION.BLEED].count * ConditionList[(int)ENUM_CONDITION.BLEED].tickDamage;

            // The number is shown before the shield absorbs, so it can exceed the HP actually
            // lost.
            digitPos = new Vector3(HpBaseBar.transform.position.x + 0.15f, HpBaseBar.transform.position.y, HpBaseBar.transform.position.z);
            if(IS_PLAYER)
            {
                Manager_StagePlay.Instance.ShowDamage(tempDamage, digitPos, ENUM_DAMAGE.ENEMY);
            }
            else
            {
                Manager_StagePlay.Instance.ShowDamage(tempDamage, digitPos, ENUM_DAMAGE.PLAYER);
            }

            ShieldDamage(ref tempDamage);
            // The code treats a false result as fatal. A lethal tick plays the death visuals
            // without SetDeadState; CallDeadState is scheduled later by a call that finds the unit
            // dead.
            if(monster.DecreaseCurrentHp(tempDamage) == false)
            {
                monster.SetDeadState(true);
                Body.SetCollider(false);
                UpdateHpBar();
                UI_UpdateHpBar();
                
                if(MONSTER_TYPE == ENUM_TYPE.BOSS)
                {
                    Manager_StagePlay.Instance.ShowDeadEffect(transform.position, true);
                }
                else
                {
                    Manager_StagePlay.Instance.ShowDeadEffect(transform.position, false);
                }
                
                SoundManager.Instance.BattleDeath();
                targetAnimation = dead;
                CURRENT_IS_LOOP = false;
                AniStart();
            }
            else
            {
                monster.SetDeadState(false);
                UpdateHpBar();
                UI_UpdateHpBar();
            }
        }
        else
        {
            CancelInvoke("AttackedByTick");
        }
    }

    /// <summary>
    /// Direct damage with no accuracy roll or mitigation, used for reflected damage. The shield
    /// absorbs first, and the number shown is what remains.
    /// </summary>
    public void AttackedSimpleDamage(ulong damage)
    {
        // A hit on a dead unit schedules CallDeadState once, unless a revive is pending, and does
        // nothing else.
        if(monster.GetDeadState() || _Spine.state.ToString().Equals(Monster.ANI_KIND[7]))
        {
            if(IS_REVIVE == false && !IsInvoking("CallDeadState"))
            {
                Invoke("CallDeadState", INVOKE_DEAD_STATE_TIME);
            }
            return;
        }

        ShieldDamage(ref damage);
        digitPos = new Vector3(HpBaseBar.transform.position.x + 0.15f, HpBaseBar.transform.position.y, HpBaseBar.transform.position.z);
        if(IS_PLAYER)
        {
            Manager_StagePlay.Instance.ShowDamage(damage, digitPos, ENUM_DAMAGE.ENEMY);
        }
        else
        {
            Manager_StagePlay.Instance.ShowDamage(damage, digitPos, ENUM_DAMAGE.PLAYER);
        }

        if(monster.DecreaseCurrentHp(damage) == false)
        {
            monster.SetDeadState(true);
            Body.SetCollider(false);
            UpdateHpBar();
            UI_UpdateHpBar();
            
            if(MONSTER_TYPE == ENUM_TYPE.BOSS)
            {
                Manager_StagePlay.Instance.ShowDeadEffect(transform.position, true);
            }
            else
            {
                Manager_StagePlay.Instance.ShowDeadEffect(transform.position, false);
            }
            
            SoundManager.Instance.BattleDeath();
            targetAnimation = dead;
            CURRENT_IS_LOOP = false;
            AniStart();

            if(monster.GetIsTauntDoll() == false)
            {
                ShowBattleModeListUpdate(true);
            }
        }
        else
        {
            monster.SetDeadState(false);
            UpdateHpBar();
            UI_UpdateHpBar();
            if(monster.GetIsTauntDoll() == false)
            {
                ShowBattleModeListUpdate();
            }
            // No attacked animation plays while the Spine state matches one of three ANI_KIND
            // entries, or for bosses.
            if(_Spine.state.ToString().Equals(Monster.ANI_KIND[6]) ||
                _Spine.state.ToString().Equals(Monster.ANI_KIND[4]) ||
                _Spine.state.ToString().Equals(Monster.ANI_KIND[5]) ||
                MONSTER_TYPE == ENUM_TYPE.BOSS)
            {
                return;
            }
            targetAnimation = attacked;
            CURRENT_IS_LOOP = false;
            AniStart();
        }
    }

    /// <summary>
    /// Applies a condition from an attacker. Dead units and dolls are skipped, and so are bosses
    /// and condition-immune units for every type except bleed. Knockback runs its push coroutine;
    /// any other type takes side data from shootObj and a shortened duration, then goes to
    /// UI_SetCondition.
    /// </summary>
    public void AttackedSimpleCondition(int conditionType, float conditionDuration, Attack shootObj)
    {
        // A dead unit has its dead flag re-asserted and CallDeadState scheduled once, unless a
        // revive is pending.
        if(monster.GetDeadState() || _Spine.state.ToString().Equals(Monster.ANI_KIND[7]))
        {
            monster.SetDeadState(true);
            if(IS_REVIVE == false && !IsInvoking("CallDeadState"))
            {
                Invoke("CallDeadState", INVOKE_DEAD_STATE_TIME);
            }
            return;
        }
        if(monster.GetIsTauntDoll())
        {
            return;
        }

        if(conditionType != ENUM_CONDITION.BLEED &&
            MONSTER_TYPE == ENUM_TYPE.BOSS)
        {
            return;
        }
        
        if(conditionType != ENUM_CONDITION.BLEED &&
            monster.GetPassive2_ImmuneConditionsExceptTick())
        {
            return;
        }

        // Type 0 means no condition.
        if(conditionType != 0)
        {
            if(conditionType == ENUM_CONDITION.KNOCKBACK)
            {
                // Knockback lasts 3 frames, or 6 from an index 32 attacker, plus that attacker's
                // percent at grade above 4; 50 percent gives 9.
                int knockbackNum = 3;
                if(shootObj != null && shootObj.AtkCharacterBase != null && shootObj.AtkCharacterBase.monster.GetMonsterDicIndex() == 32)
                {
                    knockbackNum = 6;
                    if(shootObj.AtkCharacterBase.monster.GetMonsterGrade() > 4)
                    {
                        knockbackNum += (int)(knockbackNum * (Monster.DIC_HERO[shootObj.AtkCharacterBase.monster.GetMonsterDicIndex()].BASE_PSKILL2_PERCENT/100f));
                    }
                }

                if(CoKnockback != null)
                {
                    StopCoroutine(CoKnockback);
                }

                // A positive x scale means facing -x, so the push goes toward +x.
                if(_Spine.gameObject.transform.localScale.x > 0)
                {
                    CoKnockback = StartCoroutine(CoKnockbackEvent(0.1352265f, knockbackNum, (bool onComplete)=>{
                        if(onComplete)
                        {
                            ConditionList[(int)ENUM_CONDITION.KNOCKBACK].count = 0;
                            CoKnockback = null;
                        }
                    }));    
                }
                else
                {
                    CoKnockback = StartCoroutine(CoKnockbackEvent(-0.1352265f, knockbackNum, (bool onComplete)=>{
                        if(onComplete)
                        {
                            ConditionList[(int)ENUM_CONDITION.KNOCKBACK].count = 0;
                            CoKnockback = null;
                        }
                    }));    
                }
            }
            else
            {
                if(shootObj != null)
                {
                    if(conditionType == ENUM_CONDITION.SLOW)
                    {
                        // The slow factor is the share of speed that remains: 30 percent gives
                        // 0.7.
                        ConditionList[conditionType].slow = (100 - shootObj.ConditionPercent)/100f;
                    }
                    else if(conditionType == ENUM_CONDITION.TAUNT)
                    {
                        TAUNT_TRANS = shootObj.BaseTrans;
                    }
                    else if(conditionType == ENUM_CONDITION.BLEED)
                    {
                        // Per-tick bleed damage spreads the skill damage over the duration: 900
                        // over 3 seconds with a speed weight of 1 gives 300 per tick.
                        ConditionList[conditionType].tickDamage = (ulong)(
                            (float)shootObj.DamageSkill / 
                            shootObj.ConditionDuration / StatesSpeed.BASE_WEIGHTED_SPEED);
                    }
                }

                // EFFECT
                if(IS_PLAYER)
                {
                    // Relic and skill percents shorten the duration, then the speed weight divides
                    // it: 4 seconds with 25 percent gives 3.
                    conditionDuration = conditionDuration - (conditionDuration * ((Relic.ATKED_CONDITION_TIME_PLAYER + Skill.ATKED_CONDITION_TIME_PLAYER) / 100f));
                    conditionDuration = conditionDuration / StatesSpeed.BASE_WEIGHTED_SPEED;
                }
                else
                {
                    conditionDuration = conditionDuration - (conditionDuration * ((Relic.ATKED_CONDITION_TIME_ENEMY + Skill.ATKED_CONDITION_TIME_ENEMY) / 100f));
                    conditionDuration = conditionDuration / StatesSpeed.BASE_WEIGHTED_SPEED;
                }

                UI_SetCondition(conditionType, conditionDuration);
            }
        }
    }

    /// <summary>
    /// Resolves a hit from shootObj. Order: accuracy roll; damage from the critical or normal value
    /// through defender reductions and attacker bonuses; mana; passives; shield. It then handles
    /// death, or push, conditions and the attacked animation, and returns the dead flag after the
    /// hit.
    /// </summary>
    public bool Attacked(Attack shootObj)
    {
        // A hit on a dead unit re-asserts the flag, schedules CallDeadState once unless a revive
        // is pending, and returns.
        if(monster.GetDeadState() || _Spine.state.ToString().Equals(Monster.ANI_KIND[7]))
        {
            monster.SetDeadState(true);
            if(IS_REVIVE == false && !IsInvoking("CallDeadState"))
            {
                Invoke("CallDeadState", INVOKE_DEAD_STATE_TIME);
            }
            return monster.GetDeadState();
        }

        AttackedCount++;

        ulong tempDamage;
        int conditionType = shootObj.ConditionType;
        digitPos = new Vector3(HpBaseBar.transform.position.x + 0.15f, HpBaseBar.transform.position.y, HpBaseBar.transform.position.z);

        // 명중률 처리
        int tempAccuracy = shootObj.Accuracy;
        // A hit misses when Random.Range(0,100) exceeds the adjusted accuracy. For example, 100
        // minus a defender accuracy stat of 10 minus 5 evasion leaves 85, so rolls of 86 to 99
        // miss: a 14 percent chance.
        if(monster.GetStatAccuracy() > 0)
        {
            tempAccuracy -= monster.GetStatAccuracy();
        }
        tempAccuracy -= monster.GetPassive2_EvasionRate();
        if(UnityEngine.Random.Range(0, 100) > tempAccuracy)
        {
            Manager_StagePlay.Instance.ShowMiss(digitPos);
            return monster.GetDeadState();
        }
        SoundManager.Instance.BattleHit();

        if(shootObj.GetCriticalState())
        {
            // 치명타 대미지
            if(shootObj.IsSkillAttack())
            {
                // Skill damage is reduced by skill defense and raised by skill concentration
                // before the general steps.
                tempDamage = shootObj.CriticalDamageSkill;
                // PASSIVE
                if(monster.GetPassive1_SkillDefense() > 0)
                {
                    tempDamage -= (ulong)(tempDamage * (monster.GetPassive1_SkillDefense()/100f));
                }
                if(shootObj.Passive1_SkillConcentration > 0)
                {
                    tempDamage += (ulong)(tempDamage * shootObj.Passive1_SkillConcentration);
                }
            }
            else
            {
                tempDamage = shootObj.CriticalDamageNormal;
            }
            
            // Mitigation order: general damage reduction; passive 1 defense by attacker range;
            // passive 1 specialist by defender range; passive 2 shield; passive 2 ranged defense
            // and specialist; low-HP bonus; transformation flat reduction; then the 15 percent
            // class modifier. 1000 with 10 percent reduction and a class bonus gives 900, then
            // 1035.
            tempDamage -= (ulong)(tempDamage * (monster.GetStatReduceDamage()/100f));
            // PASSIVE
            if(shootObj.DicIndex != ENUM_BATTLE.DIC_INDEX_INIT)
            {
                // The attacker's table range decides melee (0 or less) versus ranged for the
                // defensive passives; a DicIndex equal to DIC_INDEX_INIT skips them.
                if(monster.GetPassive1_DefenseProximity() > 0 && Monster.DIC_HERO[shootObj.DicIndex].BASE_ATK_RANGE <= 0)
                {
                    tempDamage -= (ulong)(tempDamage * (monster.GetPassive1_DefenseProximity()/100f));
                }
                else if(monster.GetPassive1_DefenseRanged() > 0 && Monster.DIC_HERO[shootObj.DicIndex].BASE_ATK_RANGE > 0)
                {
                    tempDamage -= (ulong)(tempDamage * (monster.GetPassive1_DefenseRanged()/100f));
                }
            }
            if(Monster.DIC_HERO[monster.GetMonsterDicIndex()].BASE_ATK_RANGE <= 0 && shootObj.Passive1_SpecialistProximity > 0)
            {
                tempDamage += (ulong)(tempDamage * shootObj.Passive1_SpecialistProximity);
            }
            else if(Monster.DIC_HERO[monster.GetMonsterDicIndex()].BASE_ATK_RANGE > 0 && shootObj.Passive1_SpecialistRanged > 0)
            {
                tempDamage += (ulong)(tempDamage * shootObj.Passive1_SpecialistRanged);
            }

            if(monster.GetPassive2_ReduceDamageShield() > 0)
            {
                tempDamage -= (ulong)(tempDamage * (monster.GetPassive2_ReduceDamageShield()/100f));
            }
            if(shootObj.DicIndex != ENUM_BATTLE.DIC_INDEX_INIT)
            {
                if(monster.GetPassive2_DefenseRanged() > 0 && Monster.DIC_HERO[shootObj.DicIndex].BASE_ATK_RANGE > 0)
                {
                    tempDamage -= (ulong)(tempDamage * (monster.GetPassive2_DefenseRanged()/100f));
                }
            }
            if(Monster.DIC_HERO[monster.GetMonsterDicIndex()].BASE_ATK_RANGE > 0 && shootObj.Passive2_SpecialistRanged > 0)
            {
                tempDamage += (ulong)(tempDamage * shootObj.Passive2_SpecialistRanged);
            }
            // At half HP or less, the attacker's low-HP passive adds its fraction.
            if(((float)monster.GetCurrentHp()/(float)monster.GetMaxHp()) <= 0.5f && shootObj.Passive2_SpecialistHp > 0)
            {
                tempDamage += (ulong)(tempDamage * shootObj.Passive2_SpecialistHp);
            }
            // Indexes 11 and 2007, while transformed, subtract SKILL_DAMAGE flat, stopping at 0.
            if(monster.GetMonsterDicIndex() == 11 || monster.GetMonsterDicIndex() == 2007)
            {
                if(TRANSFORMATION.isTransformation)
                {
                    ulong tempTransformationDamage = SKILL_DAMAGE;
                    if(tempTransformationDamage > tempDamage)
                    {
                        tempDamage = 0;
                    }
                    else
                    {
                        tempDamage -= tempTransformationDamage;
                    }
                }
            }

            // 언데드 (0) : 무장형(0) +15%, 무방형(2): -15%
            // 무장형 (1) : 언데드(0) -15%, 무방형(2): +15%
            // 무방형 (2) : 무장형(1) -15%, 언데드(0): +15%
            if(CommonUtil.GetKindWeakerThanShooter((int)Monster.DIC_HERO[monster.GetMonsterDicIndex()].BASE_CATEGORY) == (int)shootObj.MonsterClass)
            {
                // When GetKindWeakerThanShooter for the defender's category equals the attacker's
                // class, damage drops 15 percent; when the stronger lookup matches instead, it
                // rises 15 percent.
                tempDamage -= (ulong)(tempDamage * 0.15f);
            }
            else if(CommonUtil.GetKindStrongerThanShooter((int)Monster.DIC_HERO[monster.GetMonsterDicIndex()].BASE_CATEGORY) == (int)shootObj.MonsterClass)
            {
                tempDamage += (ulong)(tempDamage * 0.15f);
            }

            Manager_StagePlay.Instance.ShowDamage(tempDamage, digitPos, ENUM_DAMAGE.CRITICAL);
            Manager_StagePlay.Instance.ShowCritical(digitPos);
        }
        else
        {
            if(shootObj.IsSkillAttack())
            {
                tempDamage = shootObj.DamageSkill;
                // PASSIVE
                if(monster.GetPassive1_SkillDefense() > 0)
                {
                    tempDamage -= (ulong)(tempDamage * (monster.GetPassive1_SkillDefense()/100f));
                }
                if(shootObj.Passive1_SkillConcentration > 0)
                {
                    tempDamage += (ulong)(tempDamage * shootObj.Passive1_SkillConcentration);
                }
            }
            else
            {
                tempDamage = shootObj.DamageNormal;
            }

            tempDamage -= (ulong)(tempDamage * (monster.GetStatReduceDamage()/100f));    
            // PASSIVE
            if(shootObj.DicIndex != ENUM_BATTLE.DIC_INDEX_INIT)
            {
                if(monster.GetPassive1_DefenseProximity() > 0 && Monster.DIC_HERO[shootObj.DicIndex].BASE_ATK_RANGE <= 0)
                {
                    tempDamage -= (ulong)(tempDamage * (monster.GetPassive1_DefenseProximity()/100f));
                }
                else if(monster.GetPassive1_DefenseRanged() > 0 && Monster.DIC_HERO[shootObj.DicIndex].BASE_ATK_RANGE > 0)
                {
                    tempDamage -= (ulong)(tempDamage * (monster.GetPassive1_DefenseRanged()/100f));
                }
            }
            if(Monster.DIC_HERO[monster.GetMonsterDicIndex()].BASE_ATK_RANGE == 0 && shootObj.Passive1_SpecialistProximity > 0)
            {
                tempDamage += (ulong)(tempDamage * shootObj.Passive1_SpecialistProximity);
            }
            else if(Monster.DIC_HERO[monster.GetMonsterDicIndex()].BASE_ATK_RANGE > 0 && shootObj.Passive1_SpecialistRanged > 0)
            {
                tempDamage += (ulong)(tempDamage * shootObj.Passive1_SpecialistRanged);
            }

            if(monster.GetPassive2_ReduceDamageShield() > 0)
            {
                tempDamage -= (ulong)(tempDamage * (monster.GetPassive2_ReduceDamageShield()/100f));
            }
            if(shootObj.DicIndex != ENUM_BATTLE.DIC_INDEX_INIT)
            {
                if(monster.GetPassive2_DefenseRanged() > 0 && Monster.DIC_HERO[shootObj.DicIndex].BASE_ATK_RANGE > 0)
                {
                    tempDamage -= (ulong)(tempDamage * (monster.GetPassive2_DefenseRanged()/100f));
                }
            }
            if(Monster.DIC_HERO[monster.GetMonsterDicIndex()].BASE_ATK_RANGE > 0 && shootObj.Passive2_SpecialistRanged > 0)
            {
                tempDamage += (ulong)(tempDamage * shootObj.Passive2_SpecialistRanged);
            }
            if(((float)monster.GetCurrentHp()/(float)monster.GetMaxHp()) <= 0.5f && shootObj.Passive2_SpecialistHp > 0)
            {
                tempDamage += (ulong)(tempDamage * shootObj.Passive2_SpecialistHp);
            }
            if(monster.GetMonsterDicIndex() == 11 || monster.GetMonsterDicIndex() == 2007)
            {
                if(TRANSFORMATION.isTransformation)
                {
                    ulong tempTransformationDamage = SKILL_DAMAGE;
                    if(tempTransformationDamage > tempDamage)
                    {
                        tempDamage = 0;
                    }
                    else
                    {
                        tempDamage -= tempTransformationDamage;
                    }
                }
            }
            // 언데드 (0) : 무장형(0) +15%, 무방형(2): -15%
            // 무장형 (1) : 언데드(0) -15%, 무방형(2): +15%
            // 무방형 (2) : 무장형(1) -15%, 언데드(0): +15%
            if(CommonUtil.GetKindWeakerThanShooter((int)Monster.DIC_HERO[monster.GetMonsterDicIndex()].BASE_CATEGORY) == (int)shootObj.MonsterClass)
            {
                tempDamage -= (ulong)(tempDamage * 0.15f);
            }
            else if(CommonUtil.GetKindStrongerThanShooter((int)Monster.DIC_HERO[monster.GetMonsterDicIndex()].BASE_CATEGORY) == (int)shootObj.MonsterClass)
            {
                tempDamage += (ulong)(tempDamage * 0.15f);
            }

            if(IS_PLAYER)
            {
                Manager_StagePlay.Instance.ShowDamage(tempDamage, digitPos, ENUM_DAMAGE.ENEMY);
            }
            else
            {
                Manager_StagePlay.Instance.ShowDamage(tempDamage, digitPos, ENUM_DAMAGE.PLAYER);
            }
        }        

        // 마나가 적용되지 않는 몬스터도 호출
        if(!shootObj.IsSkillAttack())
        {
            // Normal hits taken charge mana; skill hits do not.
            UpdateEnableSkill((int)monster.GetManaChargeDamaged());
        }

        if(shootObj.AtkCharacterBase != null)
        {
            if(shootObj.AtkCharacterBase.monster.GetMonsterDicIndex() == 24)
            {
                if(shootObj.AtkCharacterBase.TRANSFORMATION.isTransformation)
                {
                    // A transformed index 24 attacker heals itself by its skill percent of the
                    // damage dealt.
                    ulong tempCatsithHeal = (ulong)(tempDamage * (Monster.DIC_HERO[shootObj.AtkCharacterBase.monster.GetMonsterDicIndex()].BASE_ASKILL_DAMAGE_PERCENT/100f));
                    Manager_StagePlay.Instance.ShowHealSinglePoint(shootObj.AtkCharacterBase.monster.GetBattleWaveIndex(), shootObj.AtkCharacterBase.IS_PLAYER, tempCatsithHeal);    
                }
            }
        }

        if(AttackedSkillState)
        {
            AttackedSkillTickCount++;
        }

        // Passives see the damage before the shield, so reflect and heal amounts include what the
        // shield absorbs.
        SkillPassive2Start(3, shootObj.AtkCharacterBase, tempDamage);
        if(shootObj.AtkCharacterBase != null)
        {
            if(shootObj.IsSkillAttack())
            {
                shootObj.AtkCharacterBase.SkillPassive2Start(2, null, tempDamage);
            }
            else
            {
                shootObj.AtkCharacterBase.SkillPassive2Start(1, null, tempDamage);
            }
        }
        ShieldDamage(ref tempDamage);
        
        // PASSIVE
        if(shootObj.DamageManaRate > 0)
        {
            // Drains mana by a percent of current mana, passed as a negative rate: 20 percent of
            // 50 removes 10.
            HealedManaRateByCurrent(-1*shootObj.DamageManaRate);
        }

        // A false result from DecreaseCurrentHp is treated as a fatal hit.
        if(monster.DecreaseCurrentHp(tempDamage) == false)
        {
            // If a passive returns true, the unit survives the fatal hit, with HP left as
            // DecreaseCurrentHp set it.
            if(SkillPassive2Start(5, shootObj.AtkCharacterBase, tempDamage))
            {
                UpdateHpBar();
                UI_UpdateHpBar();
            }
            else
            {
                if(shootObj.AtkCharacterBase != null)
                {
                    if(shootObj.AtkCharacterBase.monster.GetMonsterGrade() > 4)
                    {
                        // An index 36 attacker at grade above 4 that kills with a skill regains
                        // mana as a percent of its max.
                        if(shootObj.AtkCharacterBase.monster.GetMonsterDicIndex() == 36 && shootObj.IsSkillAttack())
                        {
                            shootObj.AtkCharacterBase.HealedManaRateByMax(Monster.DIC_HERO[36].BASE_PSKILL2_PERCENT);
                        }
                    }
                }
                SetDeadState();
            }
        }
        else
        {
            // 암 는 애니메이션 Attack_end에서 AttackObj.InactiveAttackState();에서 발생, 암을 Attacked에서 멈춤
            if(Arms != null)
            {
                // A surviving hit stops the defender's arms mid-swing.
                Arms.GetComponent<ColliderArms>().SetAttackState(false);
            }
            monster.SetDeadState(false);
            
            // 보스 몬스터는 Attacked 해도 밀리지 않음
            if(MONSTER_TYPE != ENUM_TYPE.BOSS && monster.GetIsTauntDoll() == false)
            {
                // Non-boss, non-doll units are pushed about 0.1 units on normal hits unless
                // StatesBuff.SPEED_GRADE is 100; the direction follows the Spine scale, as with
                // knockback.
                if(shootObj.SimpleAttackType == ENUM_ATTACK_TYPE.NORMAL)
                {
                    if(StatesBuff.SPEED_GRADE != 100)
                    {
                        if(_Spine.gameObject.transform.localScale.x > 0)
                        {
                            transform.position = new Vector2(transform.position.x + 0.10141988f, transform.position.y);
                        }
                        else
                        {
                            transform.position = new Vector2(transform.position.x - 0.10141988f, transform.position.y);
                        }
                    }
                }

                if(shootObj.AttackedMoveType == ENUM_ATTACK_TYPE.TENGU_BACK)
                {
                    StartCoroutine(CoAttackedTypeEvent(ENUM_ATTACK_TYPE.TENGU_BACK));
                }
            }
            
            UpdateHpBar();
            UI_UpdateHpBar();

            // EFFECT
            if(IS_PLAYER)
            {
                // The relic and skill percent is the chance to ignore the condition this hit
                // carries.
                if(Relic.CONDITION_INVALID_PLAYER + Skill.CONDITION_INVALID_PLAYER > UnityEngine.Random.Range(0, 100))
                {
                    conditionType = ENUM_CONDITION.NONE;
                }
            }
            else
            {
                if(Relic.CONDITION_INVALID_ENEMY + Skill.CONDITION_INVALID_ENEMY > UnityEngine.Random.Range(0, 100))
                {
                    conditionType = ENUM_CONDITION.NONE;
                }
            }

            if(conditionType != ENUM_CONDITION.NONE)
            {
                AttackedSimpleCondition(conditionType, shootObj.ConditionDuration, shootObj);
            }

            if(monster.GetIsTauntDoll() == false)
            {
                ShowBattleModeListUpdate();    
            }

            // Same animation exclusion as in AttackedSimpleDamage.
            if(_Spine.state.ToString().Equals(Monster.ANI_KIND[6]) ||
                _Spine.state.ToString().Equals(Monster.ANI_KIND[4]) ||
                _Spine.state.ToString().Equals(Monster.ANI_KIND[5]) ||
                MONSTER_TYPE == ENUM_TYPE.BOSS)
            {
                return monster.GetDeadState();
            }

            // EXCEPTION
            if(shootObj.AtkCharacterBase != null)
            {
                // An index 0 skill hit does not trigger the attacked animation.
                if(shootObj.AtkCharacterBase.monster.GetMonsterDicIndex() == 0 && shootObj.IsSkillAttack())
                {
                    return monster.GetDeadState();
                }
            }
            targetAnimation = attacked;
            CURRENT_IS_LOOP = false;
            AniStart();
        }
        return monster.GetDeadState();
    }

    /// <summary>
    /// Adds HP and clamps it to max.
    /// </summary>
    public void HealedHpPoint(ulong healPoint)
    {
        if(monster.GetDeadState() || _Spine.state.ToString().Equals(Monster.ANI_KIND[7]))
        {
            monster.SetDeadState(true);
        }

        monster.IncreaseCurrentHp(healPoint);
        if(monster.GetCurrentHp() > monster.GetMaxHp())
        {
            monster.SetCurrentHp(monster.GetMaxHp());
        }
    }

    /// <summary>
    /// The amount is a percent of max HP, then clamped: 10 percent of 1000 adds 100.
    /// </summary>
    public void HealedHpRateByCurrent(int healRate)
    {
        if(monster.GetDeadState() || _Spine.state.ToString().Equals(Monster.ANI_KIND[7]))
        {
            monster.SetDeadState(true);
        }
        monster.IncreaseCurrentHp((ulong)(monster.GetMaxHp() * (healRate/100f)));
        if(monster.GetCurrentHp() > monster.GetMaxHp())
        {
            monster.SetCurrentHp(monster.GetMaxHp());
        }

        UpdateHpBar();
        UI_UpdateHpBar();
    }

    /// <summary>
    /// Adds a flat mana amount without re-checking skill readiness.
    /// </summary>
    public void HealedManaPoint(int healPoint)
    {
        if(monster.GetDeadState() || _Spine.state.ToString().Equals(Monster.ANI_KIND[7]))
        {
            monster.SetDeadState(true);
        }

        monster.IncreaseCurrentMana(healPoint);
        if(monster.GetIsTauntDoll() == false)
        {
            ShowBattleModeListUpdate();    
        }
    }

    /// <summary>
    /// Adds a percent of max mana and re-checks readiness: 30 percent of 100 adds 30.
    /// </summary>
    public void HealedManaRateByMax(int healRate)
    {
        if(monster.GetDeadState() || _Spine.state.ToString().Equals(Monster.ANI_KIND[7]))
        {
            monster.SetDeadState(true);
        }

        monster.IncreaseCurrentMana((int)(monster.GetMaxMana() * (healRate/100f)));
        if(monster.GetIsTauntDoll() == false)
        {
            ShowBattleModeListUpdate();    
        }
        UpdateEnableSkill(0);
    }

    /// <summary>
    /// Adds a percent of current mana; negative rates drain it, which is how Attacked uses this
    /// method.
    /// </summary>
    public void HealedManaRateByCurrent(int healRate)
    {
        if(monster.GetDeadState() || _Spine.state.ToString().Equals(Monster.ANI_KIND[7]))
        {
            monster.SetDeadState(true);
        }

        monster.IncreaseCurrentMana((int)(monster.GetCurrentMana() * (healRate/100f)));
        if(monster.GetIsTauntDoll() == false)
        {
            ShowBattleModeListUpdate();    
        }
        UpdateEnableSkill(0);
    }

    /// <summary>
    /// Acts only when enable and isArms are both true: the body's contact target is cleared and its
    /// collider reset.
    /// </summary>
    public void ResetTarget(bool enable, bool isArms = false)
    {
        if(enable == true)
        {
            if(isArms == true)
            {
                if(Body != null)
                {
                    Body.ENEMY_TARGET = null;
                    Body.ResetCollider();
                }
            }
        }
    }

    /// <summary>
    /// Removes the unit: hides the indicator, ends skills, hides the comment and destroys leftover
    /// skill objects, then marks the unit dead and destroys it.
    /// </summary>
    public void FinishObject()
    {
        Condition.gameObject.SetActive(false);
        SkillActiveInit();
        Manager_StagePlay.Instance.HideComment(this.gameObject);

        // Destroy하면 Finish()까지 호출 안되서 배열에서 지워지지 않기 때문에 임시로 호출
        if(monster.GetMonsterDicIndex() == 7 && BulletSkill != null)
        {
            Destroy(BulletSkill);
        }
        for(int a=0; a<BulletSkillList.Count; a++)
        {
            if(BulletSkillList[a] != null)
            {
                Destroy(BulletSkillList[a]);
            }
        }

        Finish();
    }

    /// <summary>
    /// Marks the unit dead before destroying it, so OnDestroy and anything holding the data see the
    /// same flag.
    /// </summary>
    void Finish()
    {
        monster.SetDeadState(true);
        Destroy(this.gameObject);
    }
}
