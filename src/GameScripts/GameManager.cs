using UnityEngine;

public partial class Condition
{
    public int index;                   //인덱스
    public int count;                   //발동 횟수
    public float time;                  //적용 시간
    public float slow;                  //둔화 효과
    public ulong tickDamage;            //틱 데미지 = 독, 출혈 등등..

    /// <summary>
    /// slow returns to 1 rather than 0, while count and time go to 0. Code reading slow should
    /// treat 1 as the neutral value.
    /// </summary>
    public void Reset(int conIndex)
    {
        index = conIndex;
        count = 0;
        time = 0;
        slow = 1;
    }
}

public class Transformation
{
    public int count;                   //변신 횟수
    public float time;                  //변신 시간

    public bool isTransformation;       //현재 변신여부

    /// <summary>
    /// Clears the active state together with the counters so a reused instance starts idle.
    /// </summary>
    public void Reset()
    {
        isTransformation = false;
        count = 0;
        time = 0;
    }
}
