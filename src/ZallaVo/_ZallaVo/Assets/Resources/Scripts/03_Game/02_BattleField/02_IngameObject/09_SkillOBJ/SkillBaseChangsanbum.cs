/*
 * Activates and starts every bullet of the skill at once, in the facing direction. Finish stops
 * and hides them, releases the owner's one-time attack state and destroys the skill.
 */
using UnityEngine;

public class SkillBaseChangsanbum : MonoBehaviour
{
    public ColliderSkillChangsanbum[] SkillBullet;    

    private CharacterBase Charbase;
    
    public void InitState(CharacterBase charbase, bool isRight)
    {
        this.Charbase = charbase;
        // Only x is flipped; the prefab's z scale is kept.
        this.transform.localScale = new Vector3( CommonUtil.GetFlipX(this.transform.localScale.x, isRight), this.transform.localScale.y, this.transform.localScale.z);                

        for (int i = 0; i < SkillBullet.Length; ++i )
        {
            SkillBullet[i].gameObject.SetActive(true);
            SkillBullet[i].InitState(Charbase, isRight );
        }
    }
    //스킬 Effect 오브젝트 비활성화.    
    public void Finish()
    {
        for (int i = 0; i < SkillBullet.Length; ++i)
        {
            // Each bullet's movement is cleared before it is hidden.
            SkillBullet[i].CURRENT_MOVE_STATE = false;
            SkillBullet[i].gameObject.SetActive(false);
        }
        if ( Charbase )
        {
            Charbase.AttackObj.ResetOneTimeState();
        }
        Destroy(this.gameObject);
    }
}
