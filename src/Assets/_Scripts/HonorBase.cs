using UnityEngine;

/// <summary>
/// Fields are private and set only in Create. The nicknames are returned exactly as given.
/// </summary>
public class HonorBase
{
    // server_index / honor_league_num, nick_name_winner_1, nick_name_winner_2
    private int SERVER_INDEX = 0;
    private int LEAGUE_NUM = 0;
    private string NICK_NAME_WINNER_1;
    private string NICK_NAME_WINNER_2;

    //인스턴스 생성
    public static HonorBase Create(int server_index, int league_num , string nick_name_winner_1, string nick_name_winner_2)
    {
        HonorBase instance = new HonorBase(
            )
        {
            SERVER_INDEX = server_index,
            LEAGUE_NUM = league_num,
            NICK_NAME_WINNER_1 = nick_name_winner_1,
            NICK_NAME_WINNER_2 = nick_name_winner_2,
        };
        return instance;
    }

    //honor 정보 가져오기
    //server index
    public int GetServerIndex()
    {
        return this.SERVER_INDEX;
    }

    //honor 정보 가져오기
    //신전 리그 카운트
    public int GetLeagueNum()
    {
        return this.LEAGUE_NUM;
    }

    //honor 정보 가져오기
    //winner 닉네임1
    public string GetNickNameWinner1()
    {
        return this.NICK_NAME_WINNER_1;
    }

    //honor 정보 가져오기
    //winner 닉네임2
    public string GetNickNameWinner2()
    {
        return this.NICK_NAME_WINNER_2;
    }

}
