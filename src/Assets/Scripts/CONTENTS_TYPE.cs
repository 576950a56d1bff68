// EndContent.CONTENT_INFO 순서
public enum CONTENTS_TYPE
{
    REWARD_RUBY = 0,        // 승리 보상 루비
    RESET_ENEMYLIST = 1,    // 상대 목록 갱신 루비
    TICKET = 2,             // 입장권 루비
}
