/*
 * Passes the caster's side to each collider in skillList and destroys this object two seconds
 * later.
 */
using UnityEngine;

public class SkillBaseYukionna : MonoBehaviour
{
    public ColliderSkillYukionna[] skillList;

    public void InitSkill(bool isPlayer)
    {
        for (int i = 0; i < skillList.Length; i++)
        {
            skillList[i].InitSkill(isPlayer);
        }

        Destroy(gameObject, 2f);
    }
}
