/*
 * Launches one bullet per target index, each after its own random delay, and removes the whole
 * skill after 1.5 seconds. Player-owned skills aim at enemy monsters and enemy-owned ones at
 * player monsters, looked up by index in the stage manager's lists. Each bullet gets its target's
 * position and index and is then placed next to the skill. Finish hides every bullet, releases the
 * owner's one-time attack state and destroys the object, which also stops any launch still waiting
 * on its delay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SkillBaseBoogieman : MonoBehaviour
{    
    public ColliderSkillBoogieman[] SkillBullet;    

    private CharacterBase Charbase;
    //target id list
    public void InitState(CharacterBase charbase, bool isRight, List<int> targetIndex)
    {
        this.Charbase = charbase;
        
        this.transform.localScale = new Vector3(CommonUtil.GetFlipX(this.transform.localScale.x, isRight), this.transform.localScale.y, 1f);

        //Clear
        for (int i = 0; i < SkillBullet.Length; ++i)
        {
            SkillBullet[i].gameObject.SetActive(false);
        }
        // Bullet i serves targetIndex[i], so targetIndex must hold no more entries than
        // SkillBullet.
        for ( int i = 0; i < targetIndex.Count; ++i )
        {
            StartCoroutine( BulletActive( i, targetIndex[i], Random.Range(0.0f, 0.2f) ) );            
        }
        // Finish runs 1.5 seconds after the cast, whatever progress the bullets have made.
        Invoke("Finish", 1.5f);
    }

    IEnumerator BulletActive( int index, int targetIndex, float startDelay )
    {
        yield return new WaitForSeconds(startDelay);
        if ( Charbase.IS_PLAYER )
        {
            // A negative index, an index past the end of the list, or a destroyed monster leaves
            // this bullet hidden.
            if ( targetIndex > -1 && Singleton<Manager_StagePlay>.Instance.EnemyMonsters.Count > targetIndex && Singleton<Manager_StagePlay>.Instance.EnemyMonsters[targetIndex] )
            {
				SkillBullet[index].gameObject.SetActive(true);
				SkillBullet[index].InitState(Charbase, Singleton<Manager_StagePlay>.Instance.EnemyMonsters[targetIndex].transform.position, targetIndex );
				// The position is set after InitState, so the bullet starts beside the skill
				// rather than at its target.
				SkillBullet[index].transform.position = new Vector2( GetRanPosX(), GetRanPosY() );
			}
			else
			{
                
				SkillBullet[index].gameObject.SetActive(false);				
			}
        }
        else
        {
            if ( targetIndex > -1 && Singleton<Manager_StagePlay>.Instance.PlayerMonsters.Count > targetIndex && Singleton<Manager_StagePlay>.Instance.PlayerMonsters[targetIndex])
            {                
				SkillBullet[index].gameObject.SetActive(true);
				SkillBullet[index].InitState(Charbase, Singleton<Manager_StagePlay>.Instance.PlayerMonsters[targetIndex].transform.position, targetIndex );
				SkillBullet[index].transform.position = new Vector2( GetRanPosX(), GetRanPosY() );
			}
			else
			{
				SkillBullet[index].gameObject.SetActive(false);
			}
        }
    }
    
    private float GetRanPosX()
    {
        return Random.Range( this.transform.position.x + 0.05f, this.transform.position.x + 0.05f );
    }

    private float GetRanPosY()
    {
        return Random.Range( this.transform.position.y + 0.05f, this.transform.position.y + 0.05f );
    }

    //스킬 Effect 오브젝트 비활성화.
    public void Finish()
    {
        for (int i = 0; i < SkillBullet.Length; ++i)
        {
            SkillBullet[i].gameObject.SetActive(false);
        }
        if ( Charbase )
        {
            Charbase.AttackObj.ResetOneTimeState();
        }
        Destroy(this.gameObject);
    }
}
