using UnityEngine;

public class ColliderSkillSatan : MonoBehaviour
{
    private CharacterBase CharBase;
    private Rigidbody2D SkillRigidbody;
    private int Count;

    public void InitState(CharacterBase charbase)
    {
        CharBase = charbase;
        // A null owner skips all setup, so SkillRigidbody stays unset.
        if (CharBase != null)
        {
            this.gameObject.layer = CharBase.GetColliderLayer();
            SkillRigidbody = GetComponent<Rigidbody2D>();
            SetColliderActive(false);
        }
    }

    public void SetColliderActive(bool isActive)
    {
        SkillRigidbody.simulated = isActive;
        if (isActive)
        {
            if(SkillRigidbody.IsSleeping())
            {
                SkillRigidbody.WakeUp();
            }

            // Count is cleared only on activation, so each activation allows one new hit.
            Count = 0;
        }
    }

    void OnTriggerEnter2D(Collider2D coll)
    {
        // Contacts that arrive without an owner, or after a hit, switch physics off and deal no
        // damage.
        if (CharBase == null || Count > 0)
        {
            SetColliderActive(false);
            return; // in INIT timing, CharBase has null state
        }

        if (coll.tag.Equals(CharBase.ENEMY_TAG) && coll.gameObject.transform.parent.gameObject.activeInHierarchy)
        {
            Attack temp_attack = CharBase.AttackObj.Clone();
            // Example: a percent of 150 gives a rate of 1.5.
            temp_attack.SetTempDamageNormalSubRate(Monster.DIC_HERO[CharBase.monster.GetMonsterDicIndex()].BASE_ASKILL_DAMAGE_PERCENT / 100f);

            coll.gameObject.transform.parent.GetComponent<CharacterBase>().Attacked(temp_attack);
            coll.gameObject.transform.parent.GetComponent<CharacterBase>().ResetAttackedSkillState();

            temp_attack.ResetTempDamageNormal();

            Count++;
            SetColliderActive(false);
        }
    }
}
