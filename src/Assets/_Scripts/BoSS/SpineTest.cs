/*
 * Drives a test Spine character that wanders and switches animations at random. Start places it at
 * a random point and schedules SetRandomAniStart every second. Each time that call picks a
 * different looped animation on track 0, it also picks a new destination, which Update approaches
 * at a fixed speed every frame. SetSpineEvent wires the event, start and complete callbacks, and
 * HandleEvent matches event names against Monster.EVENT_KIND.
 */
using UnityEngine;
using Spine.Unity;
using Spine;

public class SpineTest : MonoBehaviour
{
    [Header("Visuals")]
    public SkeletonAnimation _Spine;

    [Header("Animation")]
    public AnimationReferenceAsset attack;
    public AnimationReferenceAsset attacked;
    public AnimationReferenceAsset dead;
    public AnimationReferenceAsset idle;
    public AnimationReferenceAsset mine;
    public AnimationReferenceAsset skill_cast;
    public AnimationReferenceAsset walk;

    AnimationReferenceAsset targetAnimation;
    AnimationReferenceAsset previousTargetAnimation;

    private Vector2 targetPos;

    // Spine AnimationState의 TrackEntry 델리게이트
    static Spine.AnimationState.TrackEntryDelegate asa;

    private void Start()
    {
        transform.position = GetRandomPos();
        targetPos = GetRandomPos();

        // The method is invoked by its name as a string, so renaming SetRandomAniStart stops the
        // cycle without a compile error; the first call happens at once, then once per second.
        InvokeRepeating("SetRandomAniStart", 0f, 1f);
    }

    private void Update()
    {
        // MoveTowards never overshoots, so the object stops exactly on targetPos and waits there
        // until the next animation change picks a new point.
        transform.position = Vector2.MoveTowards(transform.position, targetPos, StatesSpeed.BASE_MONSTER_MOVE * Time.deltaTime);
    }

    Vector2 GetRandomPos()
    {
        // Positions fall in a box with x from -2 to 2 and y from 1 to 2.
        float x = Random.Range(-2f, 2f);
        float y = Random.Range(1f, 2f);
        return new Vector2(x, y);
    }

    void SetRandomAniStart()
    {
        // The int overload excludes the upper bound, giving 0 to 6; walk is mapped to two of the
        // seven cases, so it is chosen 2 times in 7.
        int a = Random.Range(0, 7);
        switch(a)
        {
            case 0: 
                targetAnimation = attack;
                break;
            case 1: 
                targetAnimation = attacked;
                break;
            case 2: 
                targetAnimation = walk;
                break;
            case 3: 
                targetAnimation = idle;
                break;
            case 4:
                targetAnimation = mine;
                break;
            case 5: 
                targetAnimation = skill_cast;
                break;
            case 6: 
                targetAnimation = walk;
                break;
        }

        // Drawing the current animation again changes nothing, so the object keeps heading to its
        // old target.
        if(previousTargetAnimation!=targetAnimation)
        {
            _Spine.state.SetAnimation(0, targetAnimation, true);
            previousTargetAnimation = targetAnimation;
            targetPos = GetRandomPos();
        }
    }

    private void SetSpineEvent()
    {
        //애니메이션 진행간 이벤트 체크 핸들러.
        //애니메이션에서 지정한 이벤트 발생시 이 메서드로 응답을 하도록 한다.
        _Spine.state.Event += HandleEvent;

        //애니메이션 시작하면 이벤트체크 해주는 델리게이트
        _Spine.state.Start += delegate
        {
            return;
        };

        //애니메이션 한번 끝나면 온다. Loop 로 되어있어도 한번끝나면 한번 신호보낸다.
        _Spine.state.Complete += delegate (TrackEntry a)
        {
            if (_Spine.state.ToString().Equals(Monster.ANI_KIND[(int)AType.DEAD]))
            {
            }
            else if (_Spine.state.ToString().Equals(Monster.ANI_KIND[(int)AType.DIE]))
            {
            }

            return;
        };
    }

    //그때그때 해당되는 이벤트 모션이 플레이 될때 마다 호출되는 부분, 여기서 조건 걸어서 처리한다.
    private void HandleEvent(TrackEntry entry, Spine.Event e)
    {
        // Names are tested in order and only the first matching branch runs; the two attack end
        // events share one branch.
        if (e.Data.Name.Equals(Monster.EVENT_KIND[(int)EType.STRIKE]))
        {
        }
        else if (e.Data.Name.Equals(Monster.EVENT_KIND[(int)EType.DASH_RANGEEND]))
        {
        }
        else if (e.Data.Name.Equals(Monster.EVENT_KIND[(int)EType.ATK_RANGEEND]) ||
                e.Data.Name.Equals(Monster.EVENT_KIND[(int)EType.ATK_RANDOMEND]))
        {
        }
        else if (e.Data.Name.Equals(Monster.EVENT_KIND[(int)EType.SKILL_CAST_START]))
        {
        }
        else if (e.Data.Name.Equals(Monster.EVENT_KIND[(int)EType.SKILL_CAST_END]))
        {
        }

        // This substring test is separate from the chain above, so an event can match a named
        // branch and this one as well.
        if(e.Data.Name.Contains("end"))
        {

        }

        return;
    }
}
