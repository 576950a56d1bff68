/*
 * Holds one ranking entry: server index, rank, win and loss scores, a flag index and a nickname.
 * The fields are private and set only in Create, so the Get methods return the values as Create
 * stored them.
 */
using UnityEngine;

public class RankBase
{
    private int SERVER_INDEX = 0;
    private int RANK_NUM= 0;
    private int LEAGUE_SCORE_W = 0;
    private int LEAGUE_SCORE_L = 0;
    /// <summary>
    /// RankList uses this as an index into SpriteManager.Instance.CountryFlag and treats -1 as no
    /// country.
    /// </summary>
    private int FLAG = 0;
    private string NICK_NAME;

    public static RankBase Create(int server_index, int rank_num, int league_score_w, int league_score_l, int flag, string nick_name)
    {
        RankBase instance = new RankBase(
            )
        {
            SERVER_INDEX = server_index,
            RANK_NUM = rank_num,
            LEAGUE_SCORE_W = league_score_w,
            LEAGUE_SCORE_L = league_score_l,
            FLAG = flag,
            NICK_NAME = nick_name,
        };
        return instance;
    }

    //server index
    public int GetServerIndex()
    {
        return this.SERVER_INDEX;
    }

    //순위
    public int GetRankNum()
    {
        return this.RANK_NUM;
    }

    //승
    public int GetLeagueScoreW()
    {
        return this.LEAGUE_SCORE_W;
    }

    //패
    public int GetLeagueScoreL()
    {
        return this.LEAGUE_SCORE_L;
    }

    //국기
    public int GetFlag()
    {
        return this.FLAG;
    }

    //닉네임
    public string GetNickName()
    {
        return this.NICK_NAME;
    }

}
