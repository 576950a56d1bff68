using UnityEngine;

public class ColliderSkillMothman : MonoBehaviour
{
    private CharacterBase CharBase;
    private Rigidbody2D SkillRigidbody;

    public void InitState(CharacterBase charbase)
    {
        CharBase = charbase;
        this.gameObject.layer = CharBase.GetColliderLayer();
        SkillRigidbody = GetComponent<Rigidbody2D>();
        SkillRigidbody.simulated = true;
        if (SkillRigidbody.IsSleeping())
        {
            SkillRigidbody.WakeUp();
        }
    }

    void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.tag.Equals(CharBase.ENEMY_TAG) && coll.gameObject.transform.parent.gameObject.activeInHierarchy)
        {
            Attack temp_attack = CharBase.AttackObj.Clone();
            // Example: magic stage 40 with BASE_ASKILL_DAMAGE_PERCENT 250 gives 40 × 2.5 = 100
            // bonus.
            ulong temp_normal_damage_plus = (ulong)((float)CharBase.monster.GetStatMagicStage() * 
                (Monster.DIC_HERO[CharBase.monster.GetMonsterDicIndex()].BASE_ASKILL_DAMAGE_PERCENT / 100f));

            //attackSkill damageup
            int count = coll.gameObject.transform.parent.GetComponent<CharacterBase>().GetAttackedSkillTickCount();
            // Each tick adds 5%; with a bonus of 200 and count 3, it becomes 200 + 30 = 230. The
            // enemy's skill state is reset after the hit.
            if (count > 0)
            {
                temp_normal_damage_plus += (ulong)((float)temp_normal_damage_plus * (count * 5 / 100f));
            }

            temp_attack.SetTempDamageNormal(temp_normal_damage_plus);
            coll.gameObject.transform.parent.GetComponent<CharacterBase>().Attacked(temp_attack);
            coll.gameObject.transform.parent.GetComponent<CharacterBase>().ResetAttackedSkillState();
            temp_attack.ResetTempDamageNormal();
        }
    }
}
