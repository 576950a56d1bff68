using System.Collections.Generic;
using UnityEngine;

// 지점까지 날아가며 닿는 적마다 한 번씩 타격하는 스킬 (밴시, 빅아이, 구미호, 메피스토, 미라)
public class ColliderSkillFlyToPoint : MonoBehaviour
{
    private CharacterBase CharBase;
    private Vector3 DestPos;
    float step = 1f;
    float baseSpeed = StatesSpeed.BULLET_STRAIGHT_ANI_SPEED * 0.8f;
    List<CharacterBase> attackedList = new List<CharacterBase>();

    private void Update()
    {
        if (CharBase == null) return;

        step = baseSpeed * Time.deltaTime;
        this.transform.position = Vector3.MoveTowards(transform.position, DestPos, step);

        if (Vector2.Distance(transform.position, DestPos) < 0.01)
        {
            Finish();
        }
    }

    public void InitState(CharacterBase charbase, Vector3 destPos, bool isRight)
    {
        baseSpeed = StatesSpeed.BULLET_STRAIGHT_ANI_SPEED * 0.8f;
        CharBase = charbase;
        DestPos = destPos;
        this.gameObject.layer = CharBase.GetColliderLayer();
        transform.localScale = new Vector3(CommonUtil.GetFlipX(transform.localScale.x, isRight), transform.localScale.y, 1.0f);

        attackedList.Clear();
    }

    void OnTriggerEnter2D(Collider2D coll)
    {
        if (CharBase == null) return;

        if (coll.tag.Equals(CharBase.ENEMY_TAG) && coll.gameObject.transform.parent.gameObject.activeInHierarchy)
        {
            CharacterBase target = coll.gameObject.transform.parent.GetComponent<CharacterBase>();
            if (!attackedList.Contains(target))
            {
                target.Attacked(CharBase.AttackObj);
                attackedList.Add(target);
            }
        }
    }

    public void Finish()
    {
        if (CharBase)
        {
            CharBase.AttackObj.ResetOneTimeState();
        }
        Destroy(this.gameObject);
    }
}
