/*
 * Runs a skill hitbox for its owning CharacterBase, which wires it with SetCharBase, the tag
 * setters and SetLayer, then switches its physics with SetAttackState. A trigger contact with an
 * enemy-tagged collider whose parent is active applies the owner's AttackObj to the parent's
 * CharacterBase and passes the result to the owner's ResetTarget. Animation events sent to
 * AniHandleEvent either hide the object or spawn an explosion, and both paths reset the attack's
 * one-time state.
 */
using UnityEngine;

public class ColliderSkill : MonoBehaviour
{
    string ENEMY_TAG;
    string OUR_TAG;
    public GameObject ExplosionEffect;
    public Collider2D pCollider;
    CharacterBase CharBase;
    Rigidbody2D SkillRigidbody;

    public void AniHandleEvent(int eventType)
    {
        // Event codes 16 and 5 hide the hitbox, and code 3 plays the explosion; any other code
        // does nothing.
        if (eventType == 16 || eventType == 5)
        {
            this.gameObject.SetActive(false);
            CharBase.AttackObj.ResetOneTimeState();
        }
        else if (eventType == 3)
        {
            if (ExplosionEffect != null)
            {
                SoundManager.Instance.SkillEffectFrankenstein();

                // The explosion is placed 0.2 left of and 0.5 above the skill and drawn one
                // sorting order above it.
                GameObject explosionObj = Instantiate(ExplosionEffect, new Vector3(this.transform.position.x -0.2f, this.transform.position.y + 0.5f, this.transform.position.z), Quaternion.identity);
                explosionObj.GetComponent<SpriteRenderer>().sortingOrder = gameObject.GetComponent<SpriteRenderer>().sortingOrder + 1;
            }
            CharBase.AttackObj.ResetOneTimeState();
        }
    }

    public void SetCharBase(CharacterBase charbase)
    {
        CharBase = charbase;
        pCollider = this.gameObject.GetComponent<Collider2D>();
        SkillRigidbody = GetComponent<Rigidbody2D>();
    }

    public void SetLayer(int layer)
    {
        this.gameObject.layer = layer;
    }

    public void SetEnemyTag(string enemy_tag)
    {
        ENEMY_TAG = enemy_tag;
    }

    public void SetOurTag(string our_tag)
    {
        OUR_TAG = our_tag;
    }

    public string GetEnemyTag()
    {
        return ENEMY_TAG;
    }

    public void SetAttackState(bool attackstate)
    {
        SkillRigidbody.simulated = attackstate;
        // A sleeping body is woken so it can report trigger contacts again.
        if (SkillRigidbody.IsSleeping())
        {
            SkillRigidbody.WakeUp();
        }
    }

    void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.tag.Equals(ENEMY_TAG) && coll.gameObject.transform.parent.gameObject.activeInHierarchy)
        {
            if (CharBase.AttackObj.GetAttackState())
            {
                bool is_killed = coll.gameObject.transform.parent.GetComponent<CharacterBase>().Attacked(CharBase.AttackObj);
                CharBase.ResetTarget(is_killed, true);

                // Attack type 0 hits only once: after the first hit, physics is switched off until
                // SetAttackState(true) is called again.
                if (CharBase.AttackObj.AttackType == 0)
                {
                    CharBase.AttackObj.ResetOneTimeState();
                    SetAttackState(false);
                }
            }
        }
    }
}
