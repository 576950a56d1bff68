/*
 * Repeatedly spawns five bat colliders around a point offset from this object until the skill
 * ends. InitState faces the object, hides every bat's parent, then starts five InvokeRepeating
 * timers. Each timer has its own random first delay of 0 to 0.5 seconds and its own period of 0.2
 * to 0.3 seconds, so the bats fire out of step. Every tick re-activates one bat, re-initialises it
 * with the caster and moves its parent to a random spot. After loopTime, Finish hides every bat,
 * resets the caster's one-time attack state and destroys this object, which ends the repeating
 * invokes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SkillBaseVampire : MonoBehaviour
{
    public ColliderSkillVampire[] SkillBullet;

    private CharacterBase Charbase;
    /// <summary>
    /// Evaluates to 0.1; GetRanPosX spreads 0.1 either side of this, so x falls between position.x
    /// and position.x + 0.2.
    /// </summary>
    private const float OFFSET_X = .4f * .25f;
    /// <summary>
    /// Bats appear 0.4 below this object, within 0.05 up or down; y = 1 gives 0.55 to 0.65.
    /// </summary>
    private const float OFFSET_Y = -0.4f;

    #region InitState
    public void InitState(CharacterBase charbase,
                          bool isRight,
                          float loopTime)
    {
        Charbase = charbase;

        // Unlike SkillBaseShawujing and SkillBaseWillothewisp, isRight maps to a positive x scale
        // here.
        if (isRight)
        {
            transform.localScale = new Vector3(1f, 1f, 1f);
        }
        else
        {
            transform.localScale = new Vector3(-1f, 1f, 1f);
        }

        // Disable all bullets
        for (int i = 0; i < SkillBullet.Length; i++)
        {
            // Each bat is shown, hidden and positioned through its parent object, not through the
            // collider's own object.
            SkillBullet[i].transform.parent.gameObject.SetActive(false);
        }

        // Start bullet shot with delay
        InvokeRepeating("BulletActiveBat_1",
                        UnityEngine.Random.Range(0f, 0.5f),
                        UnityEngine.Random.Range(0.2f, 0.3f));
        InvokeRepeating("BulletActiveBat_2",
                        UnityEngine.Random.Range(0f, 0.5f),
                        UnityEngine.Random.Range(0.2f, 0.3f));
        InvokeRepeating("BulletActiveBat_3",
                        UnityEngine.Random.Range(0f, 0.5f), 
                        UnityEngine.Random.Range(0.2f, 0.3f));
        InvokeRepeating("BulletActiveBat_4",
                        UnityEngine.Random.Range(0f, 0.5f),
                        UnityEngine.Random.Range(0.2f, 0.3f));
        InvokeRepeating("BulletActiveBat_5",
                        UnityEngine.Random.Range(0f, 0.5f),
                        UnityEngine.Random.Range(0.2f, 0.3f));
        // loopTime is the whole skill duration; if it is shorter than a bat's first delay, that
        // bat never appears.
        Invoke("Finish", loopTime);
    }
    IEnumerator BulletActiveBat(int index,
                                float startDelay,
                                float repeatDelay)
    {
        yield return new WaitForSeconds(startDelay);

        while (true)
        {
            SkillBullet[index].transform.parent.gameObject.SetActive(true);
            SkillBullet[index].InitState(Charbase);
            SkillBullet[index].transform.parent.position = new Vector2(GetRanPosX(), GetRanPosY());

            yield return new WaitForSeconds(repeatDelay);
        }
    }

    private void BulletActiveBat_1()
    {
        // InitState is called on every tick, even if the bat is still active from the previous
        // one, which restarts it at a new spot.
        SkillBullet[0].transform.parent.gameObject.SetActive(true);
        SkillBullet[0].InitState(Charbase);
        SkillBullet[0].transform.parent.position = new Vector2(GetRanPosX(), GetRanPosY());
    }

    private void BulletActiveBat_2()
    {
        SkillBullet[1].transform.parent.gameObject.SetActive(true);
        SkillBullet[1].InitState(Charbase);
        SkillBullet[1].transform.parent.position = new Vector2(GetRanPosX(), GetRanPosY());
    }

    private void BulletActiveBat_3()
    {
        SkillBullet[2].transform.parent.gameObject.SetActive(true);
        SkillBullet[2].InitState(Charbase);
        SkillBullet[2].transform.parent.position = new Vector2(GetRanPosX(), GetRanPosY());
    }

    private void BulletActiveBat_4()
    {
        SkillBullet[3].transform.parent.gameObject.SetActive(true);
        SkillBullet[3].InitState(Charbase);
        SkillBullet[3].transform.parent.position = new Vector2(GetRanPosX(), GetRanPosY());
    }

    private void BulletActiveBat_5()
    {
        SkillBullet[4].transform.parent.gameObject.SetActive(true);
        SkillBullet[4].InitState(Charbase);
        SkillBullet[4].transform.parent.position = new Vector2(GetRanPosX(), GetRanPosY());
    }    

    float GetRanPosX()
    {
        return UnityEngine.Random.Range(transform.position.x + OFFSET_X - (OFFSET_X),
                                        transform.position.x + OFFSET_X + (OFFSET_X));
    }

    float GetRanPosY()
    {
        return UnityEngine.Random.Range(transform.position.y + OFFSET_Y - 0.05f,
                                        transform.position.y + OFFSET_Y + 0.05f);
    }
    #endregion

    #region Finish
    public void Finish()
    {
        for (int i = 0; i < SkillBullet.Length; i++)
        {
            SkillBullet[i].transform.parent.gameObject.SetActive(false);
        }

        if (Charbase)
        {
            Charbase.AttackObj.ResetOneTimeState();
        }
        Destroy(gameObject);
    }
    #endregion
}
