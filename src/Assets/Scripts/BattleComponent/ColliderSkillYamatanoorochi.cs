using UnityEngine;

public class ColliderSkillYamatanoorochi : MonoBehaviour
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

        if (Vector2.Distance(transform.position, DestPos) < 0.01)
        {
            Finish();
        }
    }

    public void InitState(CharacterBase charbase, Vector3 destPos, bool isRight, int targetIndex)
    {
        CharBase = charbase;
        DestPos = destPos;
        TargetIndex = targetIndex;
        this.gameObject.layer = CharBase.GetColliderLayer();
        transform.localScale = new Vector3(CommonUtil.GetFlipX(transform.localScale.x, isRight), transform.localScale.y, 1.0f);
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
                Finish();
            }
        }
    }

    public void Finish()
    {
        CharBase = null;
        Destroy(this.gameObject);
    }
}
