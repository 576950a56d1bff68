/*
 * Throws a volley of arcing sub-projectiles from one caster at randomly chosen targets. InitState
 * mirrors the object toward the caster's side and hides every SkillSubSantagoblin. It fires the
 * first at once and each of the rest after 0.1 to 0.2 seconds, each at a target drawn at random
 * from targetIndex. Each BulletActive coroutine reads the enemy list for a player caster and the
 * player list otherwise, and launches only if the chosen slot is still in range and alive. Finish
 * runs two seconds after InitState, resets the caster's one-time attack state and destroys this
 * object without hiding the sub-projectiles.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Spine.Unity;
using UnityEngine;

public class SkillBaseSantagoblin : MonoBehaviour
{
    public SkillSubSantagoblin[] SkillBullet;

    private CharacterBase Charbase;
    private bool IsRight;

    #region InitState
    public void InitState(CharacterBase charbase,
                          bool isRight,
                          List<int> targetIndex)
    {
        Charbase = charbase;
        // Kept because each sub-projectile needs the facing direction when it launches, which can
        // happen after InitState has returned.
        IsRight = isRight;

        transform.localScale = new Vector3(
            CommonUtil.GetFlipX(transform.localScale.x,
                                isRight),
            transform.localScale.y,
            1f);

        // Disable all bullets
        for (int i = 0; i < SkillBullet.Length; i++)
        {
            SkillBullet[i].gameObject.SetActive(false);
        }

        // An empty list starts no shots, yet Finish below still runs after two seconds.
        if (targetIndex.Count > 0)
        {
            // Start bullet shot immediately
            StartCoroutine(BulletActive(0,
                                        targetIndex[UnityEngine.Random.Range(0,
                                                                             targetIndex.Count)],
                                            0f));

            // Start bullet shot with delay
            for (int i = 1; i < SkillBullet.Length; i++)
            {
                StartCoroutine(BulletActive(i,
                                            targetIndex[UnityEngine.Random.Range(0,
                                                                                 targetIndex.Count)],
                                            UnityEngine.Random.Range(0.1f, 0.2f)));
            }
        }

        Invoke("Finish", 2f);
    }
    IEnumerator BulletActive(int index,
                             int targetIndex,
                             float startDelay)
    {
        yield return new WaitForSeconds(startDelay);

        if (Charbase.IS_PLAYER)
        {
            if (targetIndex > -1 &&
                Manager_StagePlay.Instance.EnemyMonsters.Count > targetIndex &&
                Manager_StagePlay.Instance.EnemyMonsters[targetIndex])
            {
                SkillBullet[index].gameObject.SetActive(true);
                // The sub-projectile gets the target's current position rather than its index, so
                // it flies to where the target stood at launch and does not follow it.
                SkillBullet[index].InitState(Charbase,
                                             IsRight,
                                             Manager_StagePlay.Instance.EnemyMonsters[targetIndex].transform.position);
                SkillBullet[index].transform.position = new Vector2(GetRanPosX(), GetRanPosY());
            }
            else
            {
                SkillBullet[index].gameObject.SetActive(false);
            }
        }
        else
        {
            if (targetIndex > -1 &&
                Manager_StagePlay.Instance.PlayerMonsters.Count > targetIndex &&
                Manager_StagePlay.Instance.PlayerMonsters[targetIndex])
            {
                SkillBullet[index].gameObject.SetActive(true);
                SkillBullet[index].InitState(Charbase,
                                             IsRight,
                                             Manager_StagePlay.Instance.PlayerMonsters[targetIndex].transform.position);
                SkillBullet[index].transform.position = new Vector2(GetRanPosX(), GetRanPosY());
            }
            else
            {
                SkillBullet[index].gameObject.SetActive(false);
            }
        }
    }

    float GetRanPosX()
    {
        // Picks x uniformly within 0.05 either side of this object; x = 2 gives a value from 1.95
        // to 2.05.
        return UnityEngine.Random.Range(transform.position.x - 0.05f,
                                        transform.position.x + 0.05f);
    }

    float GetRanPosY()
    {
        return UnityEngine.Random.Range(transform.position.y - 0.05f,
                                        transform.position.y + 0.05f);
    }
    #endregion

    #region Finish
    public void Finish()
    {
        // The sub-projectiles are left as they are here; SkillSubSantagoblin has its own Finish
        // that hides and destroys it.
        if (Charbase)
        {
            Charbase.AttackObj.ResetOneTimeState();
        }
        Destroy(gameObject);
    }
    #endregion
}
