using System;
using System.Collections.Generic;

// 게임 수치 공식: 몬스터 능력치, 레벨업 비용, 보상, 채굴, 시간과 루비
// 표(StatesStatic, Stage, Training...)에 없는 계수는 선택한 값: 비용은 레벨의 2차식, 능력치는 레벨에 비례해 오른다
public static class Formula
{
    // ---- 몬스터 능력치: 기본치 × 골드 레벨 배율 × 영혼 레벨 배율 × 등급 배율 ----
    public static ulong GetNormalStatAtk(int grade, int goldLv, int soulLv, int baseStat) { return NormalStat(grade, goldLv, soulLv, baseStat); }
    public static ulong GetNormalStatHp(int grade, int goldLv, int soulLv, int baseStat) { return NormalStat(grade, goldLv, soulLv, baseStat); }
    public static ulong GetNormalStatMagic(int grade, int goldLv, int soulLv, int baseStat) { return NormalStat(grade, goldLv, soulLv, baseStat); }
    public static ulong GetNormalStatHpForBattle(int grade, int goldLv, int soulLv, int baseStat) { return NormalStat(grade, goldLv, soulLv, baseStat) / HP_BATTLE_WEIGHT; }

    // 5성 이상은 등급 배율과 영혼 레벨당 성장이 더 크다
    public static ulong Get5StatAtk(int grade, int goldLv, int soulLv, int baseStat) { return Stat(baseStat, goldLv, soulLv, 3.5m, 0.06m); }
    public static ulong Get5StatHp(int grade, int goldLv, int soulLv, int baseStat) { return Stat(baseStat, goldLv, soulLv, 3.5m, 0.06m); }
    public static ulong Get5StatMagic(int grade, int goldLv, int soulLv, int baseStat) { return Stat(baseStat, goldLv, soulLv, 3.5m, 0.06m); }
    public static ulong Get5StatHpForBattle(int grade, int goldLv, int soulLv, int baseStat) { return Get5StatHp(grade, goldLv, soulLv, baseStat) / HP_BATTLE_WEIGHT; }

    public static ulong Get6StatAtk(int grade, int goldLv, int soulLv, int baseStat) { return Stat(baseStat, goldLv, soulLv, 5m, 0.07m); }
    public static ulong Get6StatHp(int grade, int goldLv, int soulLv, int baseStat) { return Stat(baseStat, goldLv, soulLv, 5m, 0.07m); }
    public static ulong Get6StatMagic(int grade, int goldLv, int soulLv, int baseStat) { return Stat(baseStat, goldLv, soulLv, 5m, 0.07m); }
    public static ulong Get6StatHpForBattle(int grade, int goldLv, int soulLv, int baseStat) { return Get6StatHp(grade, goldLv, soulLv, baseStat) / HP_BATTLE_WEIGHT; }

    public static ulong Get7StatAtk(int grade, int goldLv, int soulLv, int baseStat) { return Stat(baseStat, goldLv, soulLv, 7m, 0.08m); }
    public static ulong Get7StatHp(int grade, int goldLv, int soulLv, int baseStat) { return Stat(baseStat, goldLv, soulLv, 7m, 0.08m); }
    public static ulong Get7StatMagic(int grade, int goldLv, int soulLv, int baseStat) { return Stat(baseStat, goldLv, soulLv, 7m, 0.08m); }
    public static ulong Get7StatHpForBattle(int grade, int goldLv, int soulLv, int baseStat) { return Get7StatHp(grade, goldLv, soulLv, baseStat) / HP_BATTLE_WEIGHT; }

    const ulong HP_BATTLE_WEIGHT = 5;   // 전투력에서 체력은 1/5 로 친다

    // 1~4성: 1성 1배, 한 등급마다 +0.5배
    private static ulong NormalStat(int grade, int goldLv, int soulLv, int baseStat)
    {
        return Stat(baseStat, goldLv, soulLv, 1m + (Math.Min(Math.Max(grade, 1), 4) - 1) * 0.5m, 0.05m);
    }

    private static ulong Stat(int baseStat, int goldLv, int soulLv, decimal gradeRate, decimal soulStep)
    {
        return ToULong(baseStat * (1m + Math.Max(goldLv - 1, 0) * 0.1m) * (1m + Math.Max(soulLv, 0) * soulStep) * gradeRate);
    }

    // ---- 레벨업 비용: lv → lv+1 비용이 a + b·lv + c·lv², [현재, 목표) 의 합 ----
    public static ulong GetNeedGoldForGoalLv(ulong currentLv, ulong goalLv) { return SumCost(currentLv, goalLv, 10m, 5m, 0.1m); }
    public static ulong GetNeedSoulForGoalLv(ulong currentLv, ulong goalLv) { return SumCost(currentLv, goalLv, 1m, 1m, 0.02m); }
    public static ulong GetNeedGoldForMineGoalLv(ulong currentLv, ulong goalLv) { return SumCost(currentLv, goalLv, 50m, 20m, 0.2m); }
    public static ulong GetNeedSoulForMineGoalLv(ulong currentLv, ulong goalLv) { return SumCost(currentLv, goalLv, 5m, 2m, 0.05m); }

    // 영혼 레벨 0 에서 soulLv 까지 쓴 영혼
    public static ulong GetSpentSoul(int soulLv) { return GetNeedSoulForGoalLv(0, (ulong)Math.Max(soulLv, 0)); }

    // 판매: 쓴 영혼의 70% (훈련 재료, 악마 제단과 같은 비율) + 등급 보너스
    public static ulong GetReturnSoulForSell(int grade, ulong spentSoul) { return ToULong(spentSoul * 0.7m + grade * grade * 10); }

    private static ulong SumCost(ulong from, ulong to, decimal a, decimal b, decimal c)
    {
        if (to <= from)
        {
            return 0;
        }
        decimal f = from, t = to;
        return ToULong(a * (t - f) + b * (SumK(t) - SumK(f)) + c * (SumK2(t) - SumK2(f)));
    }

    private static decimal SumK(decimal n) { return n * (n - 1) / 2; }                 // 0 + 1 + ... + (n-1)
    private static decimal SumK2(decimal n) { return (n - 1) * n * (2 * n - 1) / 6; }  // 0² + ... + (n-1)²

    // ---- 스테이지 보상 ----
    // 몬스터 한 마리 처치 골드
    public static ulong GetMonsterDropGold(int stage)
    {
        decimal s = Math.Max(stage, 1);
        return ToULong(5m + 2m * s + s * s / 30m);
    }

    // 미믹 골드: 처치 30 마리 분
    public static ulong GetDropGoldByMimic(int stage) { return GetMonsterDropGold(stage) * 30; }

    public static ulong GetDropRubyByMimic() { return (ulong)UnityEngine.Random.Range(10, 31); }

    // 워프: 건너뛴 스테이지마다 처치 10 마리 분
    public static ulong GetGoldWarf(ulong stage, ulong arrivalStage)
    {
        if (arrivalStage <= stage)
        {
            return 0;
        }
        return ToULong(10m * (SumCost(stage, arrivalStage, 5m, 2m, 1m / 30m)));
    }

    // 상점 골드: 보상량 × 현재 스테이지 처치 골드 + 보상량/100 분 채굴 수익
    public static ulong GetGoldByShop(int stage, int rewardAmount, ulong goldPerMinute)
    {
        return ToULong((decimal)rewardAmount * GetMonsterDropGold(stage) + (decimal)goldPerMinute * rewardAmount / 100m);
    }

    // 환생 영혼: REBIRTH_MIN_STAGE 부터, 스테이지의 제곱에 비례 × 스테이지 구간의 환생 보너스
    public static ulong GetSoulReborn(int stage, float rebornBonus)
    {
        if (stage < StatesConst.REBIRTH_MIN_STAGE)
        {
            return 0;
        }
        return ToULong((decimal)stage * stage / 100m * (decimal)Math.Max(rebornBonus, 1f));
    }

    // ---- 채굴소 ----
    // 한 번 채굴(몬스터 한 마리)의 골드
    public static ulong GetMineGold(int goldLv, int soulLv)
    {
        return ToULong((10m + 3m * Math.Max(goldLv - 1, 0)) * (1m + Math.Max(soulLv, 0) * 0.1m));
    }

    // 배치한 몬스터 등급 합만큼 기본 26초에서 줄어드는 초 (최소 6초)
    public static int GetMineCoolTime(int gradeSum) { return Math.Min(Math.Max(gradeSum, 0), 20); }

    // ---- 탐험/훈련 ----
    // 평균 등급 1 마다 기본 1800초에서 2분 단축
    public static int GetCoolTImeDungeonExploration(int averageGrade) { return Math.Min(Math.Max(averageGrade, 0) * 120, 1500); }

    // 남은 분 (시작한 2분마다 루비 1)
    public static int GetRubyDungeonImmediComplete(int remainMinute) { return Math.Max(remainMinute, 0) / 2 + 1; }
    public static int GetRubyTrainingImmediComplete(int remainMinute) { return Math.Max(remainMinute, 0) / 2 + 1; }

    // ---- 방치 ----
    // 방치로 갈 수 있는 최고 스테이지: 최고 도달의 80%
    public static int GetMaxStageIdle(int maxArrivalStage) { return Math.Max(maxArrivalStage * 8 / 10, 1); }

    // 분당 스테이지: 몬스터 등급 1 마다 0.05
    public static float GetSpeedIdle(List<int> gradeList)
    {
        int sum = 0;
        for (int i = 0; i < gradeList.Count; i++)
        {
            sum += gradeList[i];
        }
        return sum * 0.05f;
    }

    // ---- 전투력 표시 ----
    public static int GetShowAttackPower(ulong battlePoint) { return (int)Math.Min(battlePoint / 10, (ulong)int.MaxValue); }

    // ---- 악마 제단: 바친 몬스터 등급의 제곱 만큼 포인트, 포인트 1 = 능력치 +1% ----
    public static int GetAltarPoint(int grade) { return grade * grade; }
    public static int GetDemonPower(int point) { return Math.Max(point, 0); }     // 공격력 %
    public static int GetUndeadPower(int point) { return Math.Max(point, 0); }    // 체력 %
    public static int GetGhostPower(int point) { return Math.Max(point, 0); }     // 마력 %
    public static int GetBeastPower(int point) { return Math.Max(point, 0); }     // 치명타 피해 %

    private static ulong ToULong(decimal value)
    {
        if (value <= 0m)
        {
            return 0;
        }
        return value >= ulong.MaxValue ? ulong.MaxValue : (ulong)Math.Floor(value);
    }
}
