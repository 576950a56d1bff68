using System.Collections.Generic;
using UnityEngine;

public class ColliderSkillChangsanbum : MonoBehaviour
{
    public bool CURRENT_MOVE_STATE; // 날아가는 중인지

    private CharacterBase CharBase;
    private float Direction = 1f;
    List<CharacterBase> attackedList = new List<CharacterBase>();

    private void Update()
    {
        if (CURRENT_MOVE_STATE == false) return;

        this.transform.position = new Vector3(transform.position.x + Direction * StatesSpeed.BULLET_STRAIGHT_ANI_SPEED * 0.5f * Time.deltaTime, transform.position.y, transform.position.z);
    }

    public void InitState(CharacterBase charbase, bool isRight)
    {
        CharBase = charbase;
        Direction = isRight ? 1f : -1f;
        this.gameObject.layer = CharBase.GetColliderLayer();
        attackedList.Clear();
        CURRENT_MOVE_STATE = true;
    }

    void OnTriggerEnter2D(Collider2D coll)
    {
        if (CharBase == null || CURRENT_MOVE_STATE == false) return;

        if (coll.tag.Equals(CharBase.ENEMY_TAG) && coll.gameObject.transform.parent.gameObject.activeInHierarchy && CharBase.AttackObj.GetAttackState())
        {
            CharacterBase target = coll.gameObject.transform.parent.GetComponent<CharacterBase>();
            if (!attackedList.Contains(target))
            {
                target.Attacked(CharBase.AttackObj);
                attackedList.Add(target);
            }
        }
    }
}
