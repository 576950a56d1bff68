using System.Collections.Generic;

// 결투/침공 상대 유저 (EndContent.PVP_USER_LIST, ROUND_USER_LIST)
public class BattleUser
{
    public string PLAYER_GAMECODE;
    public string NICK_NAME;
    public int COUNTRY;
    public string COUNTRY_CODE;
    public int MAIN_STAGE;
    public int BATTLE_POWER;
    public bool IS_DUMMY;
    public int RANKING_NUM;

    public List<MonsterUser> MONSTER_LIST = new List<MonsterUser>();
    public List<RelicBase> RELIC_LIST = new List<RelicBase>();
    public List<SkillUser> SKILL_LIST = new List<SkillUser>();

    // ################################################################################################
    // 상대 목록 한 줄 : gamecode | nick | - | country | main_stage | battle_power | dummy(Y/N) | ranking | -
    public static BattleUser LoadDefaultData(string gamecode, string nickName, int country, string countryCode, int mainStage,
        int battlePower, bool isDummy, int rankingNum, int reserved)
    {
        BattleUser user = new BattleUser();

        user.PLAYER_GAMECODE = gamecode;
        user.NICK_NAME = nickName;
        user.COUNTRY = country;
        user.COUNTRY_CODE = countryCode;
        user.MAIN_STAGE = mainStage;
        user.BATTLE_POWER = battlePower;
        user.IS_DUMMY = isDummy;
        user.RANKING_NUM = rankingNum;

        return user;
    }

    public string GetNickName() { return NICK_NAME; }

    public int GetRankingNum() { return RANKING_NUM; }
}
