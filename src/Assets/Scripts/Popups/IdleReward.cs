using System;
using UnityEngine;

// 복귀 보상: 앱이 내려가면 서버에 종료 시각을 남기고, 돌아오면(접속하면) 그 사이 방치 전투와 채굴소가 번 골드를 준다
public class IdleReward : MonoBehaviour
{
    public const int MIN_IDLE_SEC = 60;             // 1분 미만은 보상 없음
    public const int MAX_IDLE_SEC = 20 * 60 * 60;   // 방치 전투는 20시간까지

    void OnApplicationPause(bool pause)
    {
        if (pause)
        {
            Singleton<ServerManager>.Instance.Start_Co_API_UPDATE_END_SERVER_TIME();
        }
        else
        {
            Singleton<ServerManager>.Instance.Start_Co_API_REQUEST_SERVER_TIME((bool done) => {
                if (done)
                {
                    GiveReward();
                }
            });
        }
    }

    // SERVER_END_TIME(마지막 종료) ~ SERVER_START_TIME(이번 접속) 사이의 보상
    public static void GiveReward()
    {
        double idleSec = (StatesCurrent.SERVER_START_TIME - StatesCurrent.SERVER_END_TIME).TotalSeconds;
        if (idleSec < MIN_IDLE_SEC || StatesCurrent.MAIN_PLAY_MODE != 0)
            return;
        int sec = (int)Math.Min(idleSec, MAX_IDLE_SEC);
        StatesCurrent.SERVER_END_TIME = StatesCurrent.SERVER_START_TIME;

        // 방치 전투: 분당 IDEL_SPEED 스테이지, 스테이지마다 도달 가능 스테이지의 웨이브 몬스터 처치 골드
        StatesCurrent.UpdateIdeleSpeed();
        int stage = StatesCurrent.GetIdelMaxReachableStage();
        StageInfo info = Stage.STAGE_INFO[Stage.GetStageInfoIndex(stage)];
        int killPerStage = info.ENEMY_COUNT_WAVE1 + info.ENEMY_COUNT_WAVE2 + info.ENEMY_COUNT_WAVE3;
        ulong battleGold = (ulong)(sec / 60f * StatesCurrent.IDEL_SPEED * killPerStage * Formula.GetMonsterDropGold(stage));

        // 채굴소: 분당 채굴 수익 (PopupMyInfo 의 방치 골드와 같은 비율)
        Mine.UpdateAverageStat();
        ulong mineGold = (ulong)(sec / 60f * Mine.GOLD_EARNING_PER_MINUTE * 0.2f);

        if (battleGold + mineGold == 0)
            return;
        StatesResources.IncomeGold(battleGold + mineGold);
        Manager_Menu.Instance.UpdateGold();
        Singleton<ServerManager>.Instance.Start_Co_API_STAGE_CHANGE_INFO();

        Singleton<Manager_Popup>.Instance.PopIdleReward.GetComponent<PopupIdleReward>().InitState(sec, battleGold, mineGold);
        Singleton<Manager_Popup>.Instance.PopupOpen(1020);
    }
}
