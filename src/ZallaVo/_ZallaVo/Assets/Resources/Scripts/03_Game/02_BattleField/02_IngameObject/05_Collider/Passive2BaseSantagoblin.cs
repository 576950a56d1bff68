/*
 * Follows a targeted character with a Spine effect and turns on its damage collider when the
 * animation signals an explosion. InitState supplies the attacker and the target, and until it is
 * called Update does nothing. The effect destroys itself when either character is gone, inactive
 * or dead, when the play mode or stage differs from the ones recorded in Start, or when the
 * animation signals the explosion's end.
 */
using UnityEngine;
using Spine.Unity;

public class Passive2BaseSantagoblin : MonoBehaviour
{
    public SkeletonAnimation _Spine;
	public ColliderPassive2Santagoblin colliderPassive2Santagoblin;

    CharacterBase AttackCharbase;
    CharacterBase AttackedCharbase;
    bool IsStart = false;
    Transform TransAttacked;

    int beforeStage;
    int beforeMode;
    public void InitState(CharacterBase attackcharbase, CharacterBase attackedcharbase )
    {
        AttackCharbase = attackcharbase;
        AttackedCharbase = attackedcharbase;
        TransAttacked = AttackedCharbase.gameObject.transform;
        IsStart = true;
    }    
   
    void Start()
    {
        _Spine.state.Event += HandleEvent;
        
        // Stage and mode are captured at spawn and compared every frame, so a stage change removes
        // the effect.
        beforeStage = (int)StatesCurrent.MAIN_STAGE;
        beforeMode = StatesCurrent.MAIN_PLAY_MODE;
        colliderPassive2Santagoblin.gameObject.SetActive(false);
    }    

    void Update()
    {
		if ( IsStart == false ) return;

		if ( AttackCharbase == null || AttackedCharbase == null )
		{
			Destroy(this.gameObject);
			return;
		}

		if ( ( AttackCharbase.gameObject.activeInHierarchy == false || AttackCharbase.GetDeadState() )	||
			 ( AttackedCharbase.gameObject.activeInHierarchy == false || AttackedCharbase.GetDeadState() )	)
        {
            Destroy(this.gameObject);
        }

        // 스테이지 변경. 시작시.
        if (beforeMode != StatesCurrent.MAIN_PLAY_MODE || beforeStage != (int)StatesCurrent.MAIN_STAGE)
        {
            Destroy(this.gameObject);
        }

        transform.position = TransAttacked.position;
    }

    // 스파인 이벤트 전달
    void HandleEvent(Spine.TrackEntry entry, Spine.Event e)
    {
        if (e.Data.Name.Equals("explosion"))
        {
            SoundManager.Instance.SkillEffectSantagoblin();
		    colliderPassive2Santagoblin.gameObject.SetActive(true);
            // The collider deals damage on behalf of the attacker, not the character being
            // followed.
            colliderPassive2Santagoblin.InitState( AttackCharbase );
        }
        else if (e.Data.Name.Equals("explosion_end"))
        {
            Destroy(this.gameObject);
        }
    }
}
