using UnityEngine;

public class ColliderSkillBoogieman : MonoBehaviour
{
    private CharacterBase CharBase;
    private Vector3 DestPos;
    private int TargetIndex;
    float step = 1f;

    private void Update()
    {
        if (CharBase == null) return;

        step = StatesSpeed.BULLET_STRAIGHT_ANI_SPEED * Time.deltaTime;
        this.transform.position = Vector3.MoveTowards(transform.position, DestPos, step);
    }

    public void InitState(CharacterBase charbase, Vector3 targetPos, int targetIndex)
    {
        CharBase = charbase;
        DestPos = new Vector3(targetPos.x, targetPos.y + 0.3f, targetPos.z);
        TargetIndex = targetIndex;
        this.gameObject.layer = CharBase.GetColliderLayer();
    }

    void OnTriggerEnter2D(Collider2D coll)
    {
        if (CharBase == null) return;

        if (coll.tag.Equals(CharBase.ENEMY_TAG) && coll.gameObject.transform.parent.gameObject.activeInHierarchy)
        {
            CharacterBase target = coll.gameObject.transform.parent.GetComponent<CharacterBase>();
            if (target.monster.GetBattleWaveIndex() == TargetIndex)
            {
                target.Attacked(CharBase.AttackObj);
                CharBase = null;
                this.gameObject.SetActive(false);
            }
        }
    }
}
