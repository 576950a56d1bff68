/*
 * Drives the game's once-per-tick countdowns. AllTimerStart clears every pending Invoke on this
 * component and then schedules twelve repeating callbacks by method name. Each one fires first
 * with no delay, then at an interval of one second times the time scale read when it was
 * scheduled. Each callback lowers shared counters in StatesCurrent, StatesBuff, Shop and
 * EndContent by one per tick and asks Manager_Menu to redraw the matching UI. The ticket callbacks
 * also add one ticket when their countdown reaches zero and report the new count through
 * ServerManager. SetTimeScale is separate: it updates StatesSpeed and then the stage-play spine
 * time scale.
 */
using UnityEngine;

public class TimerManager : Singleton<TimerManager>
{
    /// <summary>
    /// tempSpeedGrade defaults to -1 and is passed unchanged to StatesSpeed.UpdateSpeed; the spine
    /// time scale refresh is called only after that update.
    /// </summary>
    public void SetTimeScale(int tempSpeedGrade = -1)
    {
        StatesSpeed.UpdateSpeed(tempSpeedGrade);

        Singleton<Manager_StagePlay>.Instance.SetSpineTimeScale();
    }

    public void AllTimerStart()
    {
        // Cancels every Invoke and InvokeRepeating pending on this component first. Calling
        // AllTimerStart again therefore restarts the timers instead of adding a second repeat of
        // each, which would make every counter fall twice per interval.
        CancelInvoke();
        StartMineTimer();
        StartTrainningTimer();
        StartSkillCoolTimer();
        StartRefreshTimer();
        StartAdventureTimer();
        StartBuffTimer();
        StartAdsCoolTimer();
        StartPvpTicket();
        StartRoundTicket();
        StartCursedTicket();
        StartDanteTicket();
        StartPvpLeague();
    }

    public void StartMineTimer()
    {
        // The interval is computed once here from the current Time.timeScale, so a scale of 2
        // gives a 2-second interval; a later scale change leaves it as is until the timers are
        // restarted. The method is looked up by its string name, which must match the private
        // method below exactly. These Start methods do not cancel first, so calling one while its
        // timer runs adds another repeat.
        InvokeRepeating("UpdateMineTimeCheck", 0, 1f * Time.timeScale);
    }
    public void StartTrainningTimer()
    {
        InvokeRepeating("UpdateTrainningTimeCheck", 0, 1f * Time.timeScale);
    }
    public void StartSkillCoolTimer()
    {
        InvokeRepeating("UpdateSkillCoolTimeCheck", 0, 1f * Time.timeScale);
    }
    public void StartRefreshTimer()
    {
        InvokeRepeating("UpdateRefreshTimeCheck", 0, 1f * Time.timeScale);
    }
    public void StartAdventureTimer()
    {
        InvokeRepeating("UpdateDungeonAdventureTimeCheck", 0, 1f * Time.timeScale);
    }
    public void StartBuffTimer()
    {
        InvokeRepeating("UpdateBuffTimeCheck", 0, 1f * Time.timeScale);
    }
    public void StartAdsCoolTimer()
    {
        InvokeRepeating("UpdateAdsCoolTimeCheck", 0, 1f * Time.timeScale);
    }
    public void StartPvpTicket()
    {
        InvokeRepeating("UpdatePvpFillTicket", 0, 1f * Time.timeScale);
    }
    public void StartCursedTicket()
    {
        InvokeRepeating("UpdateCursedFillTicket", 0, 1f * Time.timeScale);
    }
    public void StartRoundTicket()
    {
        InvokeRepeating("UpdateRoundFillTicket", 0, 1f * Time.timeScale);
    }
    public void StartDanteTicket()
    {
        InvokeRepeating("UpdateDanteFillTicket", 0, 1f * Time.timeScale);
    }
    public void StartPvpLeague()
    {
        InvokeRepeating("UpdatePvpLeague", 0, 1f * Time.timeScale);
    }

    //광석채굴 남은시간 갱신
    private void UpdateMineTimeCheck()
    {
        // Passes -1 to SetRemainTime on every mine entry once per tick; an empty list does
        // nothing.
        for (int i = 0; i < StatesCurrent.MINE_LIST.Count; i++)
        {
            StatesCurrent.MINE_LIST[i].SetRemainTime(-1);
        }
    }

    //훈련 남은시간 갱신
    private void UpdateTrainningTimeCheck()
    {
        for (int i = 0; i < StatesCurrent.TRAINING_LIST.Count; i++)
        {
            StatesCurrent.TRAINING_LIST[i].SetRemainTime(-1);
        }
    }

    //스킬 사용후 얼마나 지났는지 체크 한다 
    private void UpdateSkillCoolTimeCheck()
    {
        // Only entries 0, 5, 10, 15 and 20 are ticked, so SKILL_LIST needs at least 21 entries or
        // this indexing throws; the entries in between are not touched here.
        StatesCurrent.SKILL_LIST[0].SetRemainTime(-1);
        StatesCurrent.SKILL_LIST[5].SetRemainTime(-1);
        StatesCurrent.SKILL_LIST[10].SetRemainTime(-1);
        StatesCurrent.SKILL_LIST[15].SetRemainTime(-1);
        StatesCurrent.SKILL_LIST[20].SetRemainTime(-1);

    }

    //갱신 남아있는 시간 체크
    private void UpdateRefreshTimeCheck()
    {
        //몬스터 갱신 시간 
        if (StatesCurrent.MONSTER_REFRESH_TIME > 0)
        {
            // Each refresh counter stops at 0. At 1 it drops to 0 and the UI is redrawn once; at 0
            // the block is skipped and the UI is not touched. The three counters are independent.
            StatesCurrent.MONSTER_REFRESH_TIME--;

            Manager_Menu.Instance.UI_UpdateSummonsRefreshTime();
        }

        //유물 갱신 시간
        if (StatesCurrent.RELIC_REFRESH_TIME > 0)
        {
            StatesCurrent.RELIC_REFRESH_TIME--;

            Manager_Menu.Instance.UI_UpdateRelicRefreshTime();
        }


        //PVP 갱신 시간
        if (StatesCurrent.PVP_REFRESH_TIME > 0)
        {
            StatesCurrent.PVP_REFRESH_TIME--;

            Manager_Menu.Instance.UI_UpdatePvpRefreshTime();
        }

    }

    //던전 탐험 남은시간 갱신
    private void UpdateDungeonAdventureTimeCheck()
    {
        for (int i = 0; i < StatesCurrent.DUNGEON_LIST.Count; i++)
        {
            StatesCurrent.DUNGEON_LIST[i].SetRemainTime(-1);
        }
    }

    //버프 남아있는 시간 체크
    private void UpdateBuffTimeCheck()
    {
        //속도 버프 시간
        if (StatesBuff.SPEED_REMAIN_TIME > 0)
        {
            StatesBuff.SPEED_REMAIN_TIME--;

            Manager_Menu.Instance.UI_UpdateBuffSpeedTime();
        }
        else if (StatesBuff.ENABLE_SPEED)
        {
            // Reached only when the counter is 0 or below and ENABLE_SPEED is still set, and it
            // keeps subtracting. Trace: 1 becomes 0 on one tick, then -1, -2 on the following
            // ticks while the flag stays set, with the UI redrawn every tick. The stats, warp,
            // soul and ruby blocks below follow the same rule.
            StatesBuff.SPEED_REMAIN_TIME--;

            Manager_Menu.Instance.UI_UpdateBuffSpeedTime();
        }

        //스텟 버프 시간
        if (StatesBuff.STATS_REMAIN_TIME > 0)
        {
            StatesBuff.STATS_REMAIN_TIME--;

            Manager_Menu.Instance.UI_UpdateBuffStatsTime();
        }
        else if (StatesBuff.ENABLE_STATS)
        {
            StatesBuff.STATS_REMAIN_TIME--;

            Manager_Menu.Instance.UI_UpdateBuffStatsTime();
        }

        //워프 버프 시간
        if (StatesBuff.WARP_REMAIN_TIME > 0)
        {
            StatesBuff.WARP_REMAIN_TIME--;

            Manager_Menu.Instance.UI_UpdateBuffWarpTime();
        }
        else if (StatesBuff.ENABLE_WARP)
        {
            StatesBuff.WARP_REMAIN_TIME--;

            Manager_Menu.Instance.UI_UpdateBuffWarpTime();
        }

        //SOUL 버프 시간  
        if (StatesBuff.SOUL_REMAIN_TIME > 0)
        {
            StatesBuff.SOUL_REMAIN_TIME--;

            Manager_Menu.Instance.UI_UpdateBuffSoulTime();
            // The soul buff also redraws the cooldown-state UI each tick, which speed, stats and
            // warp do not.
            Manager_Menu.Instance.UI_UpdateCoolTimeStateChange();
        }
        else if (StatesBuff.ENABLE_SOUL)
        {
            StatesBuff.SOUL_REMAIN_TIME--;

            Manager_Menu.Instance.UI_UpdateBuffSoulTime();
            Manager_Menu.Instance.UI_UpdateCoolTimeStateChange();
        }

        //루비광석 버프 시간  
        if (StatesBuff.RUBY_IRON_REMAIN_TIME > 0)
        {
            StatesBuff.RUBY_IRON_REMAIN_TIME--;

            // The ruby buff has no timer UI call of its own here and only redraws the
            // cooldown-state UI.
            Manager_Menu.Instance.UI_UpdateCoolTimeStateChange();
        }
        else if (StatesBuff.ENABLE_RUBY_IRON)
        {
            StatesBuff.RUBY_IRON_REMAIN_TIME--;

            Manager_Menu.Instance.UI_UpdateCoolTimeStateChange();
        }
    }


    //광고 쿨타임 체크
    private void UpdateAdsCoolTimeCheck()
    {
        //속도 버프 시간
        if (Shop.COOL_SPEED_TIME > 0)
        {
            // Seven independent ad cooldowns are each lowered by one per tick while positive and
            // then held at 0. The matching UI is redrawn only on ticks that lowered the counter.
            Shop.COOL_SPEED_TIME--;

            Manager_Menu.Instance.UI_UpdateAdsSpeedCoolTime();
        }

        //스텟 버프 시간
        if (Shop.COOL_STATS_TIME > 0)
        {
            Shop.COOL_STATS_TIME--;

            Manager_Menu.Instance.UI_UpdateAdsStatsCoolTime();
        }

        //스킬 버프 시간
        if (Shop.COOL_SKILL_TIME > 0)
        {
            Shop.COOL_SKILL_TIME--;

            Manager_Menu.Instance.UI_UpdateAdsSkillCoolTime();
        }

        //골드 버프 시간
        if (Shop.COOL_GOLD_TIME > 0)
        {
            Shop.COOL_GOLD_TIME--;

            Manager_Menu.Instance.UI_UpdateAdsGoldCoolTime();
        }

        //루비 버프 시간
        if (Shop.COOL_RUBY_TIME > 0)
        {
            Shop.COOL_RUBY_TIME--;

            Manager_Menu.Instance.UI_UpdateAdsRubyCoolTime();
        }

        //차원이동 버프 시간
        if (Shop.COOL_TELEPORT_TIME > 0)
        {
            Shop.COOL_TELEPORT_TIME--;

            Manager_Menu.Instance.UI_UpdateTeleportCoolTime();
        }

        //주사위 광고 버프
        if (Shop.COOL_DICE_TICKET_TIME > 0)
        {
            Shop.COOL_DICE_TICKET_TIME--;

            Manager_Menu.Instance.UI_UpdateAdsDiceTicketCoolTime();
        }
    }


    //PVP 티겟 충전
    void UpdatePvpFillTicket()
    {
        //충전까지 남은 시간 
        if (EndContent.FILL_PVP_TICKET_REMAIN_TIME > 0)
        {
            // While the countdown is positive it only ticks down and redraws the countdown UI; the
            // refill branch runs on any tick where it is 0 or below.
            EndContent.FILL_PVP_TICKET_REMAIN_TIME--;

            Manager_Menu.Instance.UI_UpdatePvpTicketCoolTIme();
        }
        else
        {
            //5개가 넘지 않을 경우 채워준다 
            if (EndContent.PVP_TICKET < EndContent.PVP_TICKET_MAX)
            {
                // Below the maximum, one ticket is added, the countdown restarts at 3600 ticks and
                // the new count is sent as a string. Trace with a maximum of 5: 4 tickets and
                // countdown 0 give 5 tickets, countdown 3600 and "5" to the server. After 3600
                // more ticks the count equals the maximum, so the else branch runs.
                EndContent.SetPvpTicket(EndContent.PVP_TICKET + 1); //1개 충전 
                EndContent.FILL_PVP_TICKET_REMAIN_TIME = 3600;

                Singleton<ServerManager>.Instance.Start_Co_API_PVP_TICKET_FILL(EndContent.PVP_TICKET.ToString());
            }
            else
            {
                // At the maximum the countdown is pinned to 0, so this branch is reached again on
                // every tick until the count drops below the maximum.
                EndContent.FILL_PVP_TICKET_REMAIN_TIME = 0;
            }

            // The count UI is redrawn on every tick that reaches this branch, including each tick
            // spent at the maximum.
            Manager_Menu.Instance.UI_UpdatePvpTicketCount();
        }
    }

    //저주받은 토벌 티겟 충전
    private void UpdateCursedFillTicket()
    {
        //충전까지 남은 시간 
        if (EndContent.FILL_CURSED_TICKET_REMAIN_TIME > 0)
        {
            EndContent.FILL_CURSED_TICKET_REMAIN_TIME--;

            Manager_Menu.Instance.UI_UpdateCursedTicketCoolTIme();
        }
        else
        {
            //3개가 넘지 않을 경우 채워준다 
            if (EndContent.CURSED_TICKET < EndContent.CURSED_TICKET_MAX)
            {
                // The cursed count is raised directly here, while the PVP, round and Dante refills
                // go through a setter; otherwise this follows the PVP refill flow.
                EndContent.CURSED_TICKET++; //1개 충전
                EndContent.FILL_CURSED_TICKET_REMAIN_TIME = 3600;

                Singleton<ServerManager>.Instance.Start_Co_API_CURSED_TICKET_FILL(EndContent.CURSED_TICKET.ToString());
            }
            else
            {
                EndContent.FILL_CURSED_TICKET_REMAIN_TIME = 0;
            }

            Manager_Menu.Instance.UI_UpdateCursedTicketCount();
        }
    }

    //라운드 티겟 충전
    void UpdateRoundFillTicket()
    {
        //충전까지 남은 시간 
        if (EndContent.FILL_ROUND_TICKET_REMAIN_TIME > 0)
        {
            EndContent.FILL_ROUND_TICKET_REMAIN_TIME--;

            Manager_Menu.Instance.UI_UpdateRoundTicketCoolTIme();
        }
        else
        {
            //5개가 넘지 않을 경우 채워준다 
            if (EndContent.ROUND_TICKET < EndContent.ROUND_TICKET_MAX)
            {
                // Same refill flow as PVP: one ticket per 3600 ticks while below the maximum, with
                // the countdown held at 0 once the maximum is reached.
                EndContent.SetRoundTicket(EndContent.ROUND_TICKET + 1); //1개 충전
                EndContent.FILL_ROUND_TICKET_REMAIN_TIME = 3600;

                Singleton<ServerManager>.Instance.Start_Co_API_ROUND_TICKET_FILL(EndContent.ROUND_TICKET.ToString());
            }
            else
            {
                EndContent.FILL_ROUND_TICKET_REMAIN_TIME = 0;
            }

            Manager_Menu.Instance.UI_UpdateRoundTicketCount();
        }
    }

    //단테의 시험 티겟 충전
    private void UpdateDanteFillTicket()
    {
        //충전까지 남은 시간 
        if (EndContent.FILL_DANTE_TICKET_REMAIN_TIME > 0)
        {
            EndContent.FILL_DANTE_TICKET_REMAIN_TIME--;

            Manager_Menu.Instance.UI_UpdateDanteTicketCoolTIme();
        }
        else
        {
            //10개가 넘지 않을 경우 채워준다 
            if (EndContent.DANTE_TICKET < EndContent.DANTE_TICKET_MAX)
            {
                EndContent.SetDanteTicket(EndContent.DANTE_TICKET + 1); //1개 충전 

                EndContent.FILL_DANTE_TICKET_REMAIN_TIME = 3600;
                // The server is sent the count read after the setter call, so it receives the new
                // value.
                Singleton<ServerManager>.Instance.Start_Co_API_DANTE_TICKET_FILL(EndContent.DANTE_TICKET.ToString());
            }
            else
            {
                EndContent.FILL_DANTE_TICKET_REMAIN_TIME = 0;
            }

            Manager_Menu.Instance.UI_UpdateDanteTicketCount();
        }
    }

    //리그 얼마나 남았는지
    void UpdatePvpLeague()
    {
        // The four league countdowns are independent. Each stops at 0, and its UI is redrawn only
        // on ticks that lowered it.
        if (EndContent.LEAGUE_DAY_REMAIN_TIME > 0)
        {
            EndContent.LEAGUE_DAY_REMAIN_TIME--;

            Manager_Menu.Instance.UI_UpdateLeagueDayCoolTIme();

        }

        if (EndContent.LEAGUE_WEEK_PVP_REMAIN_TIME > 0)
        {
            EndContent.LEAGUE_WEEK_PVP_REMAIN_TIME--;

            Manager_Menu.Instance.UI_UpdateLeagueWeekPvpCoolTime();
        }

        if (EndContent.LEAGUE_WEEK_CURSED_REMAIN_TIME > 0)
        {
            EndContent.LEAGUE_WEEK_CURSED_REMAIN_TIME--;

            Manager_Menu.Instance.UI_UpdateLeagueWeekCursedCoolTIme();
        }

        if (EndContent.LEAGUE_WEEK_STAGE_REMAIN_TIME > 0)
        {
            EndContent.LEAGUE_WEEK_STAGE_REMAIN_TIME--;

            Manager_Menu.Instance.UI_UpdateLeagueWeekStageCoolTIme();
        }
    }


}
