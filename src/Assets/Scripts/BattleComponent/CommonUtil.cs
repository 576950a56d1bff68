using System;
using UnityEngine;

// 여러 곳에서 쓰는 작은 변환 함수 모음
public static class CommonUtil
{
    // 큰 수 표기: 1000 단위마다 A, B, C ... (DigitDraw 는 숫자, '.', 'A'~ 스프라이트로 그린다)
    public static string GetDigitToAlphabetic(ulong value, bool twoDecimals = true)
    {
        if (value < 1000)
        {
            return value.ToString();
        }
        int unit = 0;
        decimal number = value;
        while (number >= 1000m && unit < 26)
        {
            number /= 1000m;
            unit++;
        }
        decimal scale = twoDecimals ? 100m : 10m;
        number = Math.Floor(number * scale) / scale;
        return number.ToString(twoDecimals ? "0.##" : "0.#", System.Globalization.CultureInfo.InvariantCulture) + (char)('A' + unit - 1);
    }

    public static string GetDigitToAlphabetic(string value, bool twoDecimals)
    {
        ulong number;
        return ulong.TryParse(value, out number) ? GetDigitToAlphabetic(number, twoDecimals) : value;
    }

    // 스파인/스프라이트는 왼쪽을 보고 있어, 오른쪽을 볼 때 x 를 음수로 (UpdateFlipX 와 같은 규칙)
    public static float GetFlipX(float value, bool isRight)
    {
        return isRight ? -Mathf.Abs(value) : Mathf.Abs(value);
    }

    // 사전 인덱스 구간: 영웅 0~, 미니언 1000~, 보스 2000~
    public static int GetMonsterType(int dicIndex)
    {
        if (dicIndex >= StatesConst.MONSTER_BOSS_INDEX_OFFSET)
        {
            return StatesConst.MONSTER_TYPE_BOSS;
        }
        if (dicIndex >= StatesConst.MONSTER_MINION_INDEX_OFFSET)
        {
            return StatesConst.MONSTER_TYPE_MINION;
        }
        return StatesConst.MONSTER_TYPE_HERO;
    }

    // 표의 사거리(0 = 근접)를 월드 거리로: 표 단위의 절반 (선택한 비율)
    public static float ConvertMonsterRange(float range)
    {
        return range * 0.5f;
    }

    // 종족 상성 (순환): 맞는 쪽 종족 kind 에게 -15% 를 주는 공격자 종족
    public static int GetKindWeakerThanShooter(int kind)
    {
        int max = (int)Monster.KIND.MAX;
        return (kind + max - 1) % max;
    }

    // 맞는 쪽 종족 kind 에게 +15% 를 주는 공격자 종족
    public static int GetKindStrongerThanShooter(int kind)
    {
        return (kind + 1) % (int)Monster.KIND.MAX;
    }

    public static int GetBoolToInt(bool value)
    {
        return value ? StatesConst.TRUE : StatesConst.FALSE;
    }

    public static bool GetIntToBool(int value)
    {
        return value == StatesConst.TRUE;
    }
}
