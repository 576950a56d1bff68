using System.Collections.Generic;
using UnityEngine;

public class ColliderSkillSedna : MonoBehaviour
{
    private CharacterBase CharBase;
    private bool CURRENT_MOVE_STATE;
    private bool IsKnockBack;
    private Vector3 DestPos;
    private int TargetIndex;
    float step = 1f;
    float baseSpeed = StatesSpeed.BULLET_STRAIGHT_ANI_SPEED * 0.8f;
    /// <summary>
    /// Holds enemies already hit by this projectile, so that touching one again does nothing.
    /// </summary>
    List<CharacterBase> attackedList = new List<CharacterBase>();

    private void Update()
    {
        step = baseSpeed * Time.deltaTime;
        this.transform.position = Vector3.MoveTowards(transform.position, DestPos, step);

        // The distance is checked in 2D, so a difference in z does not stop the projectile from
        // finishing.
        if (Vector2.Distance(transform.position, DestPos) < 0.01)
        {
            Finish();
        }
    }

    public void InitState(CharacterBase charbase, Vector3 destPos, bool isRight, bool isKnockback)
    {
        baseSpeed = StatesSpeed.BULLET_STRAIGHT_ANI_SPEED * 0.8f;
        CharBase = charbase;
        DestPos = destPos;
        this.gameObject.layer = CharBase.GetColliderLayer();
        IsKnockBack = isKnockback;
        // The sprite is flipped to face the direction, and z scale is forced to 1.
        transform.localScale = new Vector3(CommonUtil.GetFlipX(transform.localScale.x, isRight), transform.localScale.y, 1.0f);

        // Cleared so that a reused object can hit the same enemies again.
        attackedList.Clear();
    }

    void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.tag.Equals(CharBase.ENEMY_TAG) && coll.gameObject.transform.parent.gameObject.activeInHierarchy)
        {
            bool isAttacked = false;
            // A linear scan; the list holds at most one entry per enemy.
            for (int i = 0; i < attackedList.Count; i++)
            {
                if (attackedList[i] == coll.gameObject.transform.parent.GetComponent<CharacterBase>())
                {
                    isAttacked = true;
                }
            }

            if (!isAttacked)
            {
                coll.gameObject.transform.parent.GetComponent<CharacterBase>().Attacked(CharBase.AttackObj);

                if (IsKnockBack)
                {
                    // Condition code 7 is applied with a duration of 0 after the damage.
                    coll.gameObject.transform.parent.GetComponent<CharacterBase>().AttackedSimpleCondition(7, 0, CharBase.AttackObj);
                }
                attackedList.Add(coll.gameObject.transform.parent.GetComponent<CharacterBase>());
            }
        }
    }

    public void Finish()
    {
        Destroy(this.gameObject);
    }
}
