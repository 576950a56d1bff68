// 엔드 컨텐츠 비용 정보 (EndContent.CONTENT_INFO)
public class ContentInfo
{
    private int RUBY;

    // ################################################################################################
    // 인포 생성 함수.
    public static ContentInfo Create(int seq, string key, int ruby, int iron, int ticket)
    {
        ContentInfo contentInfo = new ContentInfo();

        contentInfo.RUBY = ruby;

        return contentInfo;
    }

    public int GetRuby() { return RUBY; }
}
