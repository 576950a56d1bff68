// EndContent.CONTENT_INFO 인덱스
public enum Content_Kind
{
    PVP = (int)CONTENTS_TYPE.REWARD_RUBY,            // 결투 승리 보상 루비
}
