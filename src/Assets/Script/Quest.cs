/*
 * Holds one quest row: a sequence number, key, count and ruby amount. Create sets them once, and
 * they are read back only through getters, since the fields are private and have no setters.
 */
using UnityEngine;


public class QuestInfo
{
    private int SEQ;
    private string KEY;

    private int COUNT;
    private int RUBY;

    // ################################################################################################
    // 인포 생성 함수.
    public static QuestInfo Create(int seq, string key, int count, int ruby)
    {
        QuestInfo questInfo = new QuestInfo();

        questInfo.SEQ   = seq;
        questInfo.KEY   = key;
        questInfo.COUNT = count;
        questInfo.RUBY  = ruby;

        return questInfo;
    }

    public int GetSeq() { return SEQ; }
    public string GetKey() { return KEY; }
    public int GetCount() { return COUNT; }
    public int GetRuby() { return RUBY; }
}
