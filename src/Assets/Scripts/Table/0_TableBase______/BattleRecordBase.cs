/// <summary>
/// Stores one battle record whose private fields are set only through the static Create factory and
/// read back through getters; GetLeagueNum reads the league text as an integer.
/// </summary>
public class BattleRecordBase
{
    public BattleRecordBase() { }
    private int SERVER_INDEX;
    private string DATE;
    private string NICK_NAME;
    private bool IS_ATTACK;
    private bool IS_WINNER;
    private string LEAGUE;
    private string LEAGUE_DATA;
    /// <summary>
    /// Copies each argument into a new instance as given, so null strings reach the getters
    /// unchanged.
    /// </summary>
    public static BattleRecordBase Create(int server_index, string date, string nick_name, bool isAttack, bool isWinner, string league, string league_data)
    {
        var data = new BattleRecordBase();
        data.SERVER_INDEX = server_index;
        data.DATE = date;
        data.NICK_NAME = nick_name;
        data.IS_ATTACK = isAttack;
        data.IS_WINNER = isWinner;
        data.LEAGUE = league;
        data.LEAGUE_DATA = league_data;
        return data;
    }
    public int GetServerIndex() { return SERVER_INDEX; }
    public string GetDate() { return DATE; }
    public string GetNickName() { return NICK_NAME; }
    public bool GetIsAttack() { return IS_ATTACK; }
    public bool GetIsWinner() { return IS_WINNER; }
    public string GetLeague() { return LEAGUE; }
    public string GetLeagueData() { return LEAGUE_DATA; }
    public int GetLeagueNum()
    {
        int res;
        // Non-numeric, empty or null league text yields 0; for example "Gold" gives 0 while "3"
        // gives 3.
        var isSuccess = int.TryParse(LEAGUE, out res);
        if (!isSuccess)
        {
            res = 0;
        }
        return res;
    }
}
