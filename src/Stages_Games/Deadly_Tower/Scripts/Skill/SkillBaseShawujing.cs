/*
 * Places a single collider effect at this object's position, facing the caster's side, and hands
 * it the caster and a reference back to this object. Finish hides the collider, resets the
 * caster's one-time attack state and destroys this object.
 */
using UnityEngine;

public class SkillBaseShawujing : MonoBehaviour
{
    public ColliderSkillShawujing SkillBullet;

    private CharacterBase Charbase;

    #region InitState
    public void InitState(CharacterBase charbase,
                          bool isRight,
                          float loopTime)
    {
        Charbase = charbase;

        // Facing is set to a fixed scale of plus or minus one, which replaces any scale the prefab
        // had.
        if (isRight)
        {
            transform.localScale = new Vector3(-1f, 1f, 1f);
        }
        else
        {
            transform.localScale = new Vector3(1f, 1f, 1f);
        }

        SkillBullet.gameObject.SetActive(true);
        SkillBullet.transform.position = transform.position;
        SkillBullet.InitState(Charbase, this);
    }
    #endregion

    #region Finish
    public void Finish()
    {
        SkillBullet.gameObject.SetActive(false);

        if (Charbase)
        {
            Charbase.AttackObj.ResetOneTimeState();
        }
        Destroy(gameObject);
    }
    #endregion
}
