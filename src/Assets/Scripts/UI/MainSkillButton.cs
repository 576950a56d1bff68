/*
 * Drives one active-skill button on the play screen, chosen by Index into
 * StatesCurrent.SKILL_LIST. Update redraws the whole button only when the skill's UI-update flag
 * is cleared. While the skill is cooling down, Update also animates the cooldown fill smoothly
 * between changes of REMAIN_COOL_TIME. UseActiveSkill starts the skill, spawns its effect and
 * schedules one of the effect methods, which damage, debuff or heal every live enemy or ally. The
 * delayed methods are called through Invoke by their string names, so renaming them breaks the
 * call.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class MainSkillButton : MonoBehaviour
{
    public GameObject SkillObject;
    public GameObject PlayView;
    public GameObject Open;
    public GameObject Lock;
    public Image CoolTimeBg;
    public Text CoolTimeTxt;
    public Image SkillIcon;
    public Button BtnSkill;
    public int Index;//skill number
    /// <summary>
    /// Last REMAIN_COOL_TIME seen. A change in that value resyncs currentTime.
    /// </summary>
    private int beforeTime;
    /// <summary>
    /// Locally counted-down cooldown used only to smooth the fill between changes of
    /// REMAIN_COOL_TIME.
    /// </summary>
    private float currentTime;
    private void Update()
    {
        if (!StatesCurrent.SKILL_LIST[Index].GetUiUpdateState())
            UI_Update();

        if (!StatesCurrent.SKILL_LIST[Index].GetActiveState())
        {
            CoolTimeTxt.text = StatesCurrent.SKILL_LIST[Index].STR_REMAIN_COOL_TIME;
            if (beforeTime == StatesCurrent.SKILL_LIST[Index].REMAIN_COOL_TIME)
            {
                // Between changes, the local copy counts down in real seconds. Dividing deltaTime
                // by timeScale removes the game-speed scaling.
                currentTime -= Time.deltaTime / Time.timeScale;
            }
            else
            {
                beforeTime = StatesCurrent.SKILL_LIST[Index].REMAIN_COOL_TIME;
                currentTime = StatesCurrent.SKILL_LIST[Index].REMAIN_COOL_TIME;
            }
            // Example: with BASE_COOL_TIME 60 and currentTime 29.5, the fill is 30.5 / 60 ≈ 0.508.
            CoolTimeBg.fillAmount = (StatesCurrent.SKILL_LIST[Index].BASE_COOL_TIME - currentTime) / StatesCurrent.SKILL_LIST[Index].BASE_COOL_TIME;
        }
    }

    public void UseActiveSkill()
    {
        StatesCurrent.SKILL_LIST[Index].UseActiveSkill();
        Vector3 pos = new Vector3(Singleton<Manager_StagePlay>.Instance.mainCam.transform.position.x, 0, 0);

        // Only indices 0, 5, 10, 15 and 20 have effects. Any other index only consumes the skill.
        switch (Index)
        {
            case 0://metro
                pos = new Vector3(Singleton<Manager_StagePlay>.Instance.mainCam.transform.position.x + 0.5f, 0, 0);
                // The delay shrinks with game speed. Example: at BASE_WEIGHTED_SPEED 2, 0.5 / 2
                // gives 0.25 seconds.
                Invoke("SkillMetro", 0.5f / StatesSpeed.BASE_WEIGHTED_SPEED);

                GameObject.Instantiate(SkillObject, pos, Quaternion.identity, PlayView.transform);
                break;
            case 5://tsunami
                pos = new Vector3(Singleton<Manager_StagePlay>.Instance.mainCam.transform.position.x - 4, 2.8f, 0);
                Invoke("SkillTsunami", 0.5f / StatesSpeed.BASE_WEIGHTED_SPEED);
                SoundManager.Instance.ActiveSkillTsunami();

                GameObject.Instantiate(SkillObject, pos, Quaternion.identity, PlayView.transform);
                break;
            case 10://yggdrasil
                pos = new Vector3(Singleton<Manager_StagePlay>.Instance.mainCam.transform.position.x, 3, 0);
                StartCoroutine(CoSkillYggdrasil(5));
                SoundManager.Instance.ActiveSkillYggdrasil();

                GameObject.Instantiate(SkillObject, pos, Quaternion.identity, PlayView.transform);
                break;
            case 15://curseofsteel
                pos = new Vector3(Singleton<Manager_StagePlay>.Instance.mainCam.transform.position.x, 3.28f, 0);
                Invoke("SkillCurseofsteel", 0.2f / StatesSpeed.BASE_WEIGHTED_SPEED);
                SoundManager.Instance.ActiveSkillCurseofsteel();

                // This effect is parented to the menu UI object instead of PlayView.
                GameObject.Instantiate(SkillObject, pos, Quaternion.identity, Manager_Menu.Instance.UI_GameObject.transform);
                break;
            case 20://earthquake
                pos = new Vector3(Singleton<Manager_StagePlay>.Instance.mainCam.transform.position.x, 2.3f, 0);
                Invoke("SkillEarthquake", 0.2f / StatesSpeed.BASE_WEIGHTED_SPEED);
                SoundManager.Instance.ActiveSkillEarthQuake();

                GameObject.Instantiate(SkillObject, pos, Quaternion.identity, PlayView.transform);
                break;
        }
    }

    void SkillMetro()
    {
        // Damage is the average stage attack of the roster scaled by the skill level. Example:
        // attacks of 100, 200 and 300 sum to 600 and average 200. A LEVEL value of 150 then gives
        // 300. Integer division truncates the average.
        ulong atk = 0;
        for (int i = 0; i < StatesCurrent.MONSTER_LIST.Count; i++)
        {
            atk += StatesCurrent.MONSTER_LIST[i].GetStatAtkStage(true);
        }
        atk = atk / (ulong)StatesCurrent.MONSTER_LIST.Count;
        // LEVEL is indexed by GetLevel() - 1, so level 1 reads LEVEL[0]. The entry is a
        // percentage.
        atk = (ulong)(atk * (Skill.DIC_SKILL[(int)SKILL_INDEX.METRO].LEVEL[
            StatesCurrent.SKILL_LIST[(int)SKILL_INDEX.METRO].GetLevel() - 1] / 100f));

        Attack attack = new Attack();
        attack.InitState(null, true, transform, atk, atk, 1, 0, (int)ATT_LAND.AIR, (int)SKILL_ATTACK.ALL_TARGET);
        attack.SetState(true, 1, 100);

        for (int i = 0; i < Singleton<Manager_StagePlay>.Instance.EnemyMonsters.Count; i++)
        {
            // Unity's object truth test skips destroyed enemies still in the list.
            if (Singleton<Manager_StagePlay>.Instance.EnemyMonsters[i])
                Singleton<Manager_StagePlay>.Instance.EnemyMonsters[i].GetComponent<CharacterBase>().Attacked(attack);
        }
    }
    void SkillTsunami()
    {
        ulong atk = 0;
        for (int i = 0; i < StatesCurrent.MONSTER_LIST.Count; i++)
        {
            atk += StatesCurrent.MONSTER_LIST[i].GetStatAtkStage(true);
        }
        atk = atk / (ulong)StatesCurrent.MONSTER_LIST.Count;
        atk = (ulong)(atk * (Skill.DIC_SKILL[(int)SKILL_INDEX.TSUNAMI].LEVEL[
            StatesCurrent.SKILL_LIST[(int)SKILL_INDEX.TSUNAMI].GetLevel() - 1] / 100f));
        Attack attack = new Attack();
        attack.InitState(null, true, transform, atk, atk, 1, 0, (int)ATT_LAND.AIR, (int)SKILL_ATTACK.ALL_TARGET);
        // Unlike SkillMetro, this attack is switched to its active-attack state and configured
        // through the six-argument SetState.
        attack.ActiveAttackState();
        attack.SetState(1, 7, 0, 0, true, 1);

        for (int i = 0; i < Singleton<Manager_StagePlay>.Instance.EnemyMonsters.Count; i++)
        {
            if (Singleton<Manager_StagePlay>.Instance.EnemyMonsters[i])
                Singleton<Manager_StagePlay>.Instance.EnemyMonsters[i].GetComponent<CharacterBase>().Attacked(attack);
        }
    }

    IEnumerator CoSkillYggdrasil(int count)
    {
        int currentCont = 0;
        int startStage = (int)StatesCurrent.MAIN_STAGE;
        // Total duration is shortened by the second skill's percentage when it is open, then split
        // across the ticks. Example: 10 seconds less 20% is 8 seconds, and 5 ticks give 1.6
        // seconds between heals.
        float duation = Skill.DIC_SKILL[(int)SKILL_INDEX.YGGDRASIL_SYMPHONY].DURATION;
        if (StatesCurrent.SKILL_LIST[(int)SKILL_INDEX.YGGDRASIL_SYMPHONY_2].GetOpenState())
        {
            duation -= duation * (Skill.DIC_SKILL[(int)SKILL_INDEX.YGGDRASIL_SYMPHONY_2].LEVEL[
                StatesCurrent.SKILL_LIST[(int)SKILL_INDEX.YGGDRASIL_SYMPHONY_2].GetLevel() - 1] / 100f);
        }

        duation /= count;

        while (currentCont < count)
        {
            // Stops healing if the main stage changes while the coroutine is running.
            if (startStage != (int)StatesCurrent.MAIN_STAGE)
                break;

            // Each tick heals the skill's LEVEL value divided by count, so the full amount is
            // spread over all ticks.
            Singleton<Manager_StagePlay>.Instance.ShowHealAllRate(-1, true, Skill.DIC_SKILL[(int)SKILL_INDEX.YGGDRASIL_SYMPHONY].LEVEL[
                StatesCurrent.SKILL_LIST[(int)SKILL_INDEX.YGGDRASIL_SYMPHONY].GetLevel() - 1] / count);
            currentCont++;

            yield return new WaitForSeconds(duation);
        }
    }
    void SkillCurseofsteel()
    {
        Attack attack = new Attack();
        // This attack deals no damage. Its effect comes entirely from the state set below.
        attack.InitState(null, true, transform, 0, 0, 1, 0, (int)ATT_LAND.AIR, (int)SKILL_ATTACK.ALL_TARGET);

        float duration = Skill.DIC_SKILL[(int)SKILL_INDEX.CURSE_OF_STEEL].DURATION;
        // An open second skill extends the duration by its percentage. Example: 10 seconds plus
        // 20% gives 12 seconds.
        if (StatesCurrent.SKILL_LIST[(int)SKILL_INDEX.CURCE_OF_STEEL_2].GetOpenState())
        {
            duration += duration * (Skill.DIC_SKILL[(int)SKILL_INDEX.CURCE_OF_STEEL_2].LEVEL[
                StatesCurrent.SKILL_LIST[(int)SKILL_INDEX.CURCE_OF_STEEL_2].GetLevel() - 1] / 100f);
        }

        attack.ActiveAttackState();
        attack.SetState(1, 2, duration,
            Skill.DIC_SKILL[(int)SKILL_INDEX.CURSE_OF_STEEL].LEVEL[
            StatesCurrent.SKILL_LIST[(int)SKILL_INDEX.CURSE_OF_STEEL].GetLevel() - 1], true, 1);

        for (int i = 0; i < Singleton<Manager_StagePlay>.Instance.EnemyMonsters.Count; i++)
        {
            if (Singleton<Manager_StagePlay>.Instance.EnemyMonsters[i])
                Singleton<Manager_StagePlay>.Instance.EnemyMonsters[i].GetComponent<CharacterBase>().Attacked(attack);
        }
    }
    void SkillEarthquake()
    {
        ulong atk = 0;
        for (int i = 0; i < StatesCurrent.MONSTER_LIST.Count; i++)
        {
            atk += StatesCurrent.MONSTER_LIST[i].GetStatAtkStage(true);
        }
        atk = atk / (ulong)StatesCurrent.MONSTER_LIST.Count;
        atk = (ulong)(atk * (Skill.DIC_SKILL[(int)SKILL_INDEX.EARTHQUAKE].LEVEL[
            StatesCurrent.SKILL_LIST[(int)SKILL_INDEX.EARTHQUAKE].GetLevel() - 1] / 100f));

        Attack attack = new Attack();
        attack.InitState(null, true, transform, atk, atk, 1, 0, (int)ATT_LAND.AIR, (int)SKILL_ATTACK.ALL_TARGET);
        attack.ActiveAttackState();
        // Uses the base DURATION directly, with no modifier from a second skill.
        attack.SetState(1, 1, Skill.DIC_SKILL[(int)SKILL_INDEX.EARTHQUAKE].DURATION, 0, true, 1);

        for (int i = 0; i < Singleton<Manager_StagePlay>.Instance.EnemyMonsters.Count; i++)
        {
            if (Singleton<Manager_StagePlay>.Instance.EnemyMonsters[i])
                Singleton<Manager_StagePlay>.Instance.EnemyMonsters[i].GetComponent<CharacterBase>().Attacked(attack);
        }
    }

    public void UI_Update()
    {
        Open.SetActive(StatesCurrent.SKILL_LIST[Index].GetOpenState());
        Lock.SetActive(!StatesCurrent.SKILL_LIST[Index].GetOpenState());
        // The cooldown text shows only during cooldown, and the button is clickable only while the
        // skill is active.
        CoolTimeTxt.gameObject.SetActive(!StatesCurrent.SKILL_LIST[Index].GetActiveState());
        BtnSkill.enabled = StatesCurrent.SKILL_LIST[Index].GetActiveState() ? true : false;
        if (StatesCurrent.SKILL_LIST[Index].GetActiveState())
            SkillIcon.color = StatesColor.WHITE;
        else
            SkillIcon.color = StatesColor.SKILL_INACTIVE;
        // Resyncs the smoothing state so Update's countdown starts from the current remaining
        // time.
        beforeTime = StatesCurrent.SKILL_LIST[Index].REMAIN_COOL_TIME;
        currentTime = StatesCurrent.SKILL_LIST[Index].REMAIN_COOL_TIME;
        // Example: with BASE_COOL_TIME 60 and REMAIN_COOL_TIME 45, the fill is 15 / 60 = 0.25.
        CoolTimeBg.fillAmount = (float)(StatesCurrent.SKILL_LIST[Index].BASE_COOL_TIME - StatesCurrent.SKILL_LIST[Index].REMAIN_COOL_TIME)
                            / (float)StatesCurrent.SKILL_LIST[Index].BASE_COOL_TIME;

        // Marks the UI as current, so Update skips the full redraw until the skill entry clears
        // this flag.
        StatesCurrent.SKILL_LIST[Index].SetUiUpdateState(true);
    }
}
