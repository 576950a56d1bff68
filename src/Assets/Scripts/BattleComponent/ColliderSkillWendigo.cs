using UnityEngine;

public class ColliderSkillWendigo : MonoBehaviour
{
    private CharacterBase CharBase;
    private int TargetIndex;
    private Transform Target;
    float step = 1f;

    private void Update()
    {
        if (CharBase == null) return;

        if (Target == null || Target.gameObject.activeInHierarchy == false || Target.GetComponent<CharacterBase>().GetDeadState())
        {
            Finish();
            return;
        }

        step = StatesSpeed.BULLET_STRAIGHT_ANI_SPEED * Time.deltaTime;
        Vector3 destPos = new Vector3(Target.position.x, Target.position.y + 0.3f, Target.position.z);
        this.transform.position = Vector3.MoveTowards(transform.position, destPos, step);
    }

    public void InitState(CharacterBase charbase, bool isRight, int targetIndex)
    {
        CharBase = charbase;
        TargetIndex = targetIndex;
        this.gameObject.layer = CharBase.GetColliderLayer();
        transform.localScale = new Vector3(CommonUtil.GetFlipX(transform.localScale.x, isRight), transform.localScale.y, 1.0f);

        var targets = CharBase.IS_PLAYER ? Manager_StagePlay.Instance.EnemyMonsters : Manager_StagePlay.Instance.PlayerMonsters;
        Target = (targetIndex > -1 && targets.Count > targetIndex && targets[targetIndex]) ? targets[targetIndex].transform : null;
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
        if (CharBase)
        {
            CharBase.AttackObj.ResetOneTimeState();
        }
        CharBase = null;
        Destroy(this.gameObject);
    }
}
