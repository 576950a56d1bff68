/*
 * Strikes each listed target directly instead of firing a projectile. InitState faces the object,
 * hides every effect and starts one BulletActive coroutine per target index, pairing the i-th
 * effect with the i-th target after a random wait of up to 0.3 seconds. Each coroutine places its
 * effect 0.3 above the target, applies the caster's attack through Attacked, and hides the effect
 * 0.6 seconds later. Finish runs one second after InitState, hides everything, resets the caster's
 * one-time attack state and destroys this object.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SkillBaseWillothewisp : MonoBehaviour
{
    public GameObject[] SkillBullet;

    private CharacterBase Charbase;

    #region InitState
    public void InitState(CharacterBase charbase,
                          bool isRight,
                          List<int> targetIndex)
    {
        Charbase = charbase;

        if (isRight)
        {
            transform.localScale = new Vector3(-1f, 1f, 1f);
        }
        else
        {
            transform.localScale = new Vector3(1f, 1f, 1f);
        }

        for (int i = 0; i < SkillBullet.Length; i++)
        {
            SkillBullet[i].SetActive(false);
        }

        // Effects are matched to targets by list position, so targetIndex needs no more entries
        // than SkillBullet has. A duplicated index hits the same target twice.
        for (int i = 0; i < targetIndex.Count; i++)
        {
            StartCoroutine(BulletActive(i,
                                        targetIndex[i],
                                        UnityEngine.Random.Range(0f, 0.3f),
                                        0.6f));
        }

        // One second outlasts the longest coroutine, which is 0.3 seconds of delay plus 0.6
        // seconds shown, so effects hide themselves before Finish.
        Invoke("Finish", 1f);
    }
    IEnumerator BulletActive(int index,
                             int targetIndex,
                             float startDelay,
                             float endTime)
    {
        if (Charbase.IS_PLAYER)
        {
            yield return new WaitForSeconds(startDelay);

            // Damage is dealt only if the index still points to a live entry in the current list.
            // Otherwise nothing is shown, but the coroutine still waits out endTime.
            if (targetIndex > -1 &&
                Manager_StagePlay.Instance.EnemyMonsters.Count > targetIndex &&
                Manager_StagePlay.Instance.EnemyMonsters[targetIndex])
            {
                SkillBullet[index].SetActive(true);
                SkillBullet[index].transform.position = new Vector3(Manager_StagePlay.Instance.EnemyMonsters[targetIndex].transform.position.x, Manager_StagePlay.Instance.EnemyMonsters[targetIndex].transform.position.y + 0.3f, Manager_StagePlay.Instance.EnemyMonsters[targetIndex].transform.position.z);
                // Damage is applied directly here when the effect appears, with no collider
                // involved.
                Manager_StagePlay.Instance.EnemyMonsters[targetIndex].GetComponent<CharacterBase>().Attacked(Charbase.AttackObj);
            }
            yield return new WaitForSeconds(endTime);

            // Unity's bool check skips an effect that has been destroyed in the meantime.
            if (SkillBullet[index] &&
                SkillBullet[index].activeInHierarchy)
            {
                SkillBullet[index].SetActive(false);
            }
        }
        else
        {
            yield return new WaitForSeconds(startDelay);

            if (targetIndex > -1 &&
                Manager_StagePlay.Instance.PlayerMonsters.Count > targetIndex &&
                Manager_StagePlay.Instance.PlayerMonsters[targetIndex])
            {
                SkillBullet[index].SetActive(true);
                SkillBullet[index].transform.position = new Vector3(Manager_StagePlay.Instance.PlayerMonsters[targetIndex].transform.position.x, Manager_StagePlay.Instance.PlayerMonsters[targetIndex].transform.position.y + 0.3f, Manager_StagePlay.Instance.PlayerMonsters[targetIndex].transform.position.z);
                Manager_StagePlay.Instance.PlayerMonsters[targetIndex].GetComponent<CharacterBase>().Attacked(Charbase.AttackObj);
            }

            yield return new WaitForSeconds(endTime);

            if (SkillBullet[index] &&
                SkillBullet[index].activeInHierarchy)
            {
                SkillBullet[index].SetActive(false);
            }
        }
    }
    #endregion

    #region Finish
    public void Finish()
    {
        for (int i = 0; i < SkillBullet.Length; i++)
        {
            SkillBullet[i].SetActive(false);
        }

        if (Charbase)
        {
            Charbase.AttackObj.ResetOneTimeState();
        }
        Destroy(gameObject);
    }
    #endregion
}
