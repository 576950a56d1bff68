/*
 * Flies a projectile along an arc to a target point, then swaps it for a damaging blast. InitState
 * records the start and a destination 0.3 above the target, shows the projectile and hides the
 * blast. Update moves the projectile by spherical interpolation around a centre 0.1 below the
 * midpoint. Within 0.01 of the destination it calls Bomb, which plays a sound and starts the blast
 * collider. Finish hides both parts, resets the caster's one-time attack state, asks the caster to
 * find its next target and destroys this object.
 */
using UnityEngine;

public class SkillBaseSuccubus : MonoBehaviour
{
    public GameObject SkillBulletFake;
    public ColliderSkillSuccubus SkillBulletBombEffect;

    private CharacterBase Charbase;
    private bool CURRENT_MOVE_STATE;
    private Vector2 TargetPos;
    private Vector3 StartPos;
    private Vector3 DestPos;
    private float StartTime;

    float step = 1f;
    float Circle_value = 1f;
    float Circle_rate = -2f;

    #region Update
    private void Update()
    {
        if (CURRENT_MOVE_STATE)
        {
            Vector3 center = ((StartPos + DestPos) * 0.5f);
            center -= new Vector3(0, Circle_rate, 0);
            Vector3 startRelCenter = StartPos - center;
            Vector3 endRelCenter = DestPos - center;

            // fracComplete grows from 0 over time and Vector3.Slerp clamps it to 1, so the flight
            // ends after BULLET_SLERP_ANI_SPEED seconds. A value of 0.5 puts the projectile
            // half-way around the arc at 0.25 seconds.
            var fracComplete = ((Time.time - StartTime) * step) / StatesSpeed.BULLET_SLERP_ANI_SPEED;

            transform.position = Vector3.Slerp(startRelCenter, endRelCenter, fracComplete);
            transform.position += center;
        }

        // Slerp ends exactly on DestPos, so this triggers on the frame the arc completes at the
        // latest. Clearing the flag first keeps Bomb from running twice, and Vector2.Distance
        // ignores z.
        if (Vector2.Distance(transform.position, DestPos) < 0.01 && CURRENT_MOVE_STATE)
        {
            CURRENT_MOVE_STATE = false;

            Bomb();
        }
    }
    #endregion

    #region InitState
    public void InitState(CharacterBase charbase,
                          bool isRight,
                          Vector2 targetPos)
    {
        Charbase = charbase;
        // StartTime anchors the arc timing, so calling InitState again restarts the flight from
        // the current position.
        StartTime = Time.time;

        StartPos = transform.position;
        DestPos = new Vector2(targetPos.x, targetPos.y + 0.3f);

        transform.localScale = new Vector3(
            CommonUtil.GetFlipX(transform.localScale.x,
                                isRight),
            transform.localScale.y,
            1f);

        Circle_value = CommonUtil.GetFlipX(1f, isRight);
        Circle_rate = 0.1f;
        SkillBulletFake.gameObject.SetActive(true);
        SkillBulletBombEffect.gameObject.SetActive(false);
        TargetPos = new Vector2(targetPos.x, targetPos.y + 0.3f);
        CURRENT_MOVE_STATE = true;
    }
    #endregion

    #region Bomb
    void Bomb()
    {
        SoundManager.Instance.SkillEffectSuccubus();

        SkillBulletFake.gameObject.SetActive(false);
        SkillBulletBombEffect.gameObject.SetActive(true);
        SkillBulletBombEffect.InitState(Charbase, this);
    }
    #endregion

    #region Finish
    public void Finish()
    {
        SkillBulletFake.gameObject.SetActive(false);
        SkillBulletBombEffect.gameObject.SetActive(false);

        if (Charbase)
        {
            Charbase.AttackObj.ResetOneTimeState();
            Charbase.FindMoveNAttackEnemy();
        }
        Destroy(gameObject);
    }
    #endregion
}
