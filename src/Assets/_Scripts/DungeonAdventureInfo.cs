using UnityEngine;

/// <summary>
/// Each reward amount pairs with the rate of the same name. Rates are floats and are stored
/// unchanged.
/// </summary>
public class DungeonAdventureInfo
{
    public int INDEX;

    // 던전 탐색 성공보상
    public int AV_RUBY = 0;      //  루비
    public int AV_IRONBAR = 0;   //  철
    public int AV_DICE_TICKET = 0;   //  주사위 횟수

    // 던전 탐색 성공보상 확률
    public float AV_RUBY_RATE = 0;
    public float AV_IRONBAR_RATE = 0;
    public float AV_DICE_TICKET_RATE = 0;

    //인스턴스 생성
    public static DungeonAdventureInfo Create(
        int index,
        int av_ruby,
        int av_ironbar,
        int av_diceTicket,
        float av_ruby_rate,
        float av_ironbar_rate,
        float av_diceTicket_rate
        )
    {

        // Create does no checks, so zero or negative amounts and rates pass through as given.
        DungeonAdventureInfo instance = new DungeonAdventureInfo(
            )
        {
            INDEX = index,

            // 던전 탐색 성공보상
            AV_RUBY = av_ruby,      //  루비
            AV_IRONBAR = av_ironbar,   //  철
            AV_DICE_TICKET = av_diceTicket,   //  주사위 횟수

            // 던전 탐색 성공보상 확률 (루비/철/주사위)
            AV_RUBY_RATE = av_ruby_rate,
            AV_IRONBAR_RATE = av_ironbar_rate,
            AV_DICE_TICKET_RATE = av_diceTicket_rate,
        };
        return instance;
    }
}
