// 엔드 컨텐츠 비용 정보 (EndContent.CONTENT_INFO)
public class ContentInfo
{
    private int SEQ;
    private string KEY;

    private int RUBY;
    private int IRON;
    private int TICKET;

    // ################################################################################################
    // 인포 생성 함수.
    public static ContentInfo Create(int seq, string key, int ruby, int iron, int ticket)
    {
        ContentInfo contentInfo = new ContentInfo();

        contentInfo.SEQ = seq;
        contentInfo.KEY = key;
        contentInfo.RUBY = ruby;
        contentInfo.IRON = iron;
        contentInfo.TICKET = ticket;

        return contentInfo;
    }

    public int GetRuby() { return RUBY; }
}
