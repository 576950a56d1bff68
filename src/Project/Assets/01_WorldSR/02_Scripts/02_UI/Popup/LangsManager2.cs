using UnityEngine;
using UnityEngine.UI;

//전체 UI 텍스트 추가 Script (LangsManager1 에 없는 팝업 텍스트)

public class LangsManager2 : Singleton<LangsManager2>
{
    [Header("NORMALGAME_TEXT")]
    public Text[] NormalGameTexts = new Text[0];
    public int[] NormalGameTextIndex = new int[0];       // NormalGameTexts[i] = LanguageData.NORMALGAME_TEXT[NormalGameTextIndex[i]]

    [Header("ENDCONTENTS_TEXT")]
    public Text[] EndContentsTexts = new Text[0];
    public int[] EndContentsTextIndex = new int[0];      // EndContentsTexts[i] = LanguageData.ENDCONTENTS_TEXT[EndContentsTextIndex[i]]

    [Header("TERM_INFO_TEXT, UPGRADE_NOTE_TEXT, NOTICE_NOTE_TEXT")]
    public Text TermInfoText;        // PopTerm
    public Text UpgradeNoteText;     // PopUpdateNote
    public Text NoticeNoteText;      // PopNoticeNote

    public void SetFont(int langIndex)
    {
        Font langFont = (Font)Resources.Load("Fonts/" + LanguageConst.LANG_FONT_NAME[langIndex]);

        for (int i = 0; i < NormalGameTexts.Length; i++)
            NormalGameTexts[i].font = langFont;

        for (int i = 0; i < EndContentsTexts.Length; i++)
            EndContentsTexts[i].font = langFont;

        TermInfoText.font = langFont;
        UpgradeNoteText.font = langFont;
        NoticeNoteText.font = langFont;
    }

    public void Text_Value_Setting_For_LM2()
    {
        for (int i = 0; i < NormalGameTexts.Length && i < NormalGameTextIndex.Length; i++)
            NormalGameTexts[i].text = LanguageData.NORMALGAME_TEXT[NormalGameTextIndex[i]];

        for (int i = 0; i < EndContentsTexts.Length && i < EndContentsTextIndex.Length; i++)
            EndContentsTexts[i].text = LanguageData.ENDCONTENTS_TEXT[EndContentsTextIndex[i]];

        TermInfoText.text = LanguageData.TERM_INFO_TEXT;
        UpgradeNoteText.text = LanguageData.UPGRADE_NOTE_TEXT;
        NoticeNoteText.text = LanguageData.NOTICE_NOTE_TEXT;
    }
}
