/*
 * Throws a projectile along an arc to a point 0.3 above the target, then replaces the flying
 * visual with an explosion collider. The collider gets the owner and this skill. InitState must
 * run first, because Update moves the projectile only while the move flag is set. Finish hides
 * both parts, releases the owner's one-time attack state, asks the owner to find an enemy and
 * destroys the skill.
 */
using UnityEngine;

public class SkillBaseCatsith : MonoBehaviour
{
    public GameObject SkillBulletFake;
    public ColliderSkillCatsith SkillBulletBombEffect;

    private CharacterBase Charbase;
    bool CURRENT_MOVE_STATE = false; //날아다니는지 판단.
    private Vector2 TargetPos;

    // 시작 위치
    private Vector3 StartPos;
    // 마무리 위치
    private Vector3 DestPos;

    float StartTime;
    float step = 1;
    
    float Circle_value = 1;
    float Circle_rate = -2;

    void Update()
    {
        if (CURRENT_MOVE_STATE == true)
        {
            
            // The pivot sits 0.1 below the midpoint, since InitState sets Circle_rate to 0.1. From
            // (0,1) to (4,1) the pivot is (2,0.9) and the offsets are (-2,0.1) and (2,0.1).
            // Halfway through the flight, the slerp puts the object near (2,2.9).
            Vector3 center = (StartPos + DestPos) * 0.5F;
            center -= new Vector3(0, Circle_rate, 0);
            Vector3 riseRelCenter = StartPos - center;
            Vector3 setRelCenter = DestPos - center;
            // Slerp clamps rate to 1, which guarantees an exact landing once
            // BULLET_SLERP_ANI_SPEED seconds have passed.
            float rate = ((Time.time - StartTime) * 1.0f) / StatesSpeed.BULLET_SLERP_ANI_SPEED;

            transform.position = Vector3.Slerp(riseRelCenter, setRelCenter, rate);
            transform.position += center;
        }

        // The distance uses only x and y, and the flag check makes Bomb run once.
        if(Vector2.Distance(this.transform.position, DestPos ) < 0.01 && CURRENT_MOVE_STATE == true)
        {
            CURRENT_MOVE_STATE = false;
            Bomb();
        }
    }

    public void InitState(CharacterBase charbase, bool isRight, Vector2 targetPos)
    {
        Charbase = charbase;

        StartTime = Time.time;
        StartPos = this.transform.position;
        DestPos = new Vector2(targetPos.x, targetPos.y + 0.3f);

        this.transform.localScale = new Vector3(CommonUtil.GetFlipX(this.transform.localScale.x, isRight), this.transform.localScale.y, 1f);
        Circle_value = CommonUtil.GetFlipX(1, isRight);
        Circle_rate = 0.1f;               

        SkillBulletFake.gameObject.SetActive(true);
        SkillBulletBombEffect.gameObject.SetActive(false);
        TargetPos = new Vector2(targetPos.x, targetPos.y + 0.3f);
        CURRENT_MOVE_STATE = true;
      
    }
    
    // 폭발
    private void Bomb()
    {
        SoundManager.Instance.SkillEffectCatsith();        
        SkillBulletFake.gameObject.SetActive(false);
        SkillBulletBombEffect.gameObject.SetActive(true);
        SkillBulletBombEffect.InitState(Charbase, this );        
    }

    //스킬 Effect 오브젝트 비활성화.
    public void Finish()
    {
        SkillBulletFake.gameObject.SetActive(false);
        SkillBulletBombEffect.gameObject.SetActive(false);

		// Unity's null check skips an owner destroyed before the explosion finished.
		if ( Charbase )
		{
			Charbase.AttackObj.ResetOneTimeState();
			Charbase.FindMoveNAttackEnemy();
		}
        Destroy(this.gameObject);
    }
}
