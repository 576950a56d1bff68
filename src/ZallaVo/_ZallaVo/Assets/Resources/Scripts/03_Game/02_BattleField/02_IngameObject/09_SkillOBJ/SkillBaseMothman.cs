/*
 * Keeps a Spine effect hovering over a targeted character and enables its damage collider on the
 * animation's explosion event. InitState supplies the attacker and the target, and until it is
 * called Update does nothing. The effect destroys itself when either character is gone, inactive
 * or dead, when the play mode or stage no longer matches the ones captured in Start, or on the
 * explosion_end event.
 */
using UnityEngine;
using Spine.Unity;

public class SkillBaseMothman : MonoBehaviour
{
    public SkeletonAnimation _Spine;
	public ColliderSkillMothman colliderSkillMothman;

    CharacterBase AttackCharbase;
    CharacterBase AttackedCharbase;
    bool IsStart = false;
    /// <summary>
    /// This offset keeps the effect 0.6 units above the target's pivot.
    /// </summary>
    Vector3 Offset = new Vector3( 0, 0.6f, 0 );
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
        beforeStage = (int)StatesCurrent.MAIN_STAGE;
        beforeMode = StatesCurrent.MAIN_PLAY_MODE;
		// The collider stays hidden until the animation's explosion event enables it.
		colliderSkillMothman.gameObject.SetActive(false);
    }

    // Update is called once per frame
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

		transform.position = TransAttacked.position + Offset;        

    }

    // 스파인 이벤트 전달
    void HandleEvent(Spine.TrackEntry entry, Spine.Event e)
    {
        if (e.Data.Name.Equals("explosion"))
        {
            SoundManager.Instance.SkillEffectSantagoblin();
		    colliderSkillMothman.gameObject.SetActive(true);
            // Damage is credited to the attacker, not the character being followed.
            colliderSkillMothman.InitState( AttackCharbase );
        }
        else if (e.Data.Name.Equals("explosion_end"))
        {
            Destroy(this.gameObject);
        }
    }
}
