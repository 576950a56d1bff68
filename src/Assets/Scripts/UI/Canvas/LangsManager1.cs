/*
 * Holds Inspector-wired references to UnityEngine.UI.Text labels on the main screen, its quick
 * menus and several popups, and gives them the font and captions for a language. SetFont loads one
 * Font from Resources at "Fonts/" plus the LanguageConst.LANG_FONT_NAME entry for the index. It
 * stores that font in StatesCurrent.CURRENT_FONT and assigns it to each label it names.
 * Text_Value_Setting_For_LM1 writes fixed captions picked by position from the LanguageData
 * tables, plus a server name chosen through StatesCurrent. The two methods run independently, so
 * changing both font and wording takes both calls, and every label either touches must be assigned
 * beforehand.
 */
using UnityEngine;
using UnityEngine.UI;

//전체 UI 텍스트 추가 Script

public class LangsManager1 : Singleton<LangsManager1>
{

    #region UI_Main 설정

    #region UI_Main 설정 > Menu > Top      상단 영역 부분



    /// <summary>
    /// Header only groups the following fields under a heading in the Unity Inspector and has no
    /// runtime effect. Each field here is a public Text that the scene must wire, and renaming one
    /// drops its saved Inspector link unless UnityEngine.Serialization.FormerlySerializedAs keeps
    /// the old name. SetFont gives all five top-bar labels the current font.
    /// Text_Value_Setting_For_LM1 writes only NameBar_server and Stage_Stage, and this class never
    /// writes the level, name or stage value texts.
    /// </summary>
    [Header("UI_Main > Menu > Top")]
    public Text LvCircle_value;
    public Text NameBar_name;
    public Text NameBar_server;
    public Text Stage_Stage;

    public Text Stage_StageValue;
    #endregion

    #region UI_Main 설정 > Menu > Top > TopCursed     탑 상단 영역 부분

    /// <summary>
    /// SetFont gives these record captions the current font, and Text_Value_Setting_For_LM1 gives
    /// them fixed text. TopRecord_Title takes ENDCONTENTS_TEXT[2], and both value titles share
    /// ENDCONTENTS_TEXT[4], so editing that one table entry changes both captions together.
    /// </summary>
    [Header("UI_Main > Menu > Top > TopCursed")]
    public Text TopRecord_Title;
    public Text TopRecord_ValueTitle;
    public Text CurrentReCord_ValueTitle;
    #endregion

    #region UI_Main 설정 > Menu > Middle > MiddleTop > CoolTimeBar      탑 회복 쿨타임 부분

    /// <summary>
    /// SetFont restyles these five cooldown time labels, but this class never writes their text, so
    /// only their font follows a language switch here.
    /// </summary>
    [Header("UI_Main > Menu > Middle > MiddleTop > CoolTimeBar")]
    public Text MiddleTop_CoolTimeBar_time1;
    public Text MiddleTop_CoolTimeBar_time2;
    public Text MiddleTop_CoolTimeBar_time3;
    public Text MiddleTop_CoolTimeBar_time4;
    public Text MiddleTop_CoolTimeBar_time5;

    #endregion

    #region UI_Main 설정 > Menu > Middle > MiddleTop > StatBar     탑 상단에 재화 및 화살표 버튼 UI Bar

    /// <summary>
    /// SetFont sets the font of these currency value labels, and nothing here writes their text.
    /// The gold field is spelled MiddleTop_StaBar_GoldBar_Value while its siblings use StatBar, so
    /// a search for one spelling misses the other.
    /// </summary>
    [Header("UI_Main > Menu > Middle > MiddleTop > StatBar")]
    public Text MiddleTop_StaBar_GoldBar_Value;
    public Text MiddleTop_StatBar_RubyBar_Value;
    public Text MiddleTop_StatBar_SoulBar_Value;
    public Text MiddleTop_StatBar_IronBar_Value;

    #endregion

    #region UI_Main 설정 > Menu > Middle > MiddleTop > DungeonTitle      던전 이름 부분

    /// <summary>
    /// Text_Value_Setting_For_LM1 gives DungeonTitle_Num_Name the entry DUNGEON_NAME[0], the first
    /// entry of that table rather than one chosen per dungeon. DungeonTitle_Num and
    /// DanteTitle_Num_Name only get the font here.
    /// </summary>
    [Header("UI_Main > Menu > Middle > MiddleTop > DungeonTitle")]
    public Text DungeonTitle_Num;
    public Text DungeonTitle_Num_Name;
    public Text DanteTitle_Num_Name;
    #endregion

    #region UI_Main 설정 > Menu > Middle > MiddleTop > PvpTitle      PVP 대전 정보 부분

    /// <summary>
    /// These are the player and enemy rows of the PvP header. Only the two battleScore captions are
    /// written here, both from ENDCONTENTS_TEXT[13], and the nickname labels receive just the font.
    /// </summary>
    [Header("UI_Main > Menu > Middle > MiddleTop > PvpTitle")]
    public Text PvpTitle_InfoPlayer_nickName;
    public Text PvpTitle_InfoPlayer_battleScore;
    public Text PvpTitle_InfoEnemy_nickName;
    public Text PvpTitle_InfoEnemy_battleScore;



    #endregion

    #region UI_Main 설정 > Menu > Middle > MiddleBottom > TextExp   상단 경험치 부분

    /// <summary>
    /// MiddleBottom_TextExp_content is the only label in this experience area that gets text here,
    /// HELP_MESSAGE[0]. The two values and the percentage label get only the font.
    /// </summary>
    [Header("UI_Main > Menu > Middle > MiddleBottom > TextExp")]
    public Text MiddleBottom_Common_InfoBg_value1;
    public Text MiddleBottom_Common_InfoBg_per;
    public Text MiddleBottom_Common_InfoBg_value2;
    public Text MiddleBottom_TextExp_content;

    #endregion

    #region UI_Main 설정 > Menu > Middle > MiddleBottom > Monster      몬스터  부분
    /// <summary>
    /// These are the summon tab and purchase header labels. The tab caption takes
    /// NORMALGAME_TEXT[194], the red button NORMALGAME_TEXT[36] and the remain caption
    /// NORMALGAME_TEXT[38]. RemainTxt's partner RemainTimeTxt is restyled, but this class never
    /// writes its text.
    /// </summary>
    [Header("UI_Main > Menu > Middle > MiddleBottom > Monster")]
    public Text MiddleBottom_Monster_Main_Tab_Summon_Text;
    public Text MiddleBottom_Monster_Buy_RedButton_Text;
    public Text MiddleBottom_Monster_Buy_RemainTxt;
    public Text MiddleBottom_Monster_Buy_RemainTimeTxt;

 

    /// <summary>
    /// These are three purchase cards, numbered 1 to 3, each with level, attack, HP, magic, name
    /// and price labels. SetFont covers all eighteen, and none of them gets text here, so adding a
    /// fourth card means declaring six fields and adding six font lines in SetFont.
    /// </summary>
    public Text MiddleBottom_Monster_Buy_level_1;
    public Text MiddleBottom_Monster_Buy_Atk_1;
    public Text MiddleBottom_Monster_Buy_Hp_1;
    public Text MiddleBottom_Monster_Buy_Magic_1;
    public Text MiddleBottom_Monster_Buy_Char_Name_1;
    public Text MiddleBottom_Monster_Buy_Price_1;

    public Text MiddleBottom_Monster_Buy_level_2;
    public Text MiddleBottom_Monster_Buy_Atk_2;
    public Text MiddleBottom_Monster_Buy_Hp_2;
    public Text MiddleBottom_Monster_Buy_Magic_2;
    public Text MiddleBottom_Monster_Buy_Char_Name_2;
    public Text MiddleBottom_Monster_Buy_Price_2;

    public Text MiddleBottom_Monster_Buy_level_3;
    public Text MiddleBottom_Monster_Buy_Atk_3;
    public Text MiddleBottom_Monster_Buy_Hp_3;
    public Text MiddleBottom_Monster_Buy_Magic_3;
    public Text MiddleBottom_Monster_Buy_Char_Name_3;
    public Text MiddleBottom_Monster_Buy_Price_3;

    #endregion
    #region UI_Main 설정 > Menu > Middle > MiddleBottom > Mine      광산  부분
    /// <summary>
    /// SetFont only gives these two mine text fields the current font, and neither gets a caption
    /// here.
    /// </summary>
    [Header("UI_Main > Menu > Middle > MiddleBottom > Mine")]
    public Text MiddleBottom_Mine_Main_TxtField_Txt1;
    public Text MiddleBottom_Mine_Main_TxtField_Txt2;
    #endregion
    #region UI_Main 설정 > Menu > Middle > MiddleBottom > Relics      유물  부분
    /// <summary>
    /// In the relics header, RelicsBuyButton_Txt gets NORMALGAME_TEXT[205] and StatUpInfo_Txt gets
    /// NORMALGAME_TEXT[18]. Buy_RedButton and Buy_RemainTxt are written at the very end of
    /// Text_Value_Setting_For_LM1 with entries 36 and 38, the same ones the monster purchase header
    /// uses. Buy_RemainTimeTxt only gets the font.
    /// </summary>
    [Header("UI_Main > Menu > Middle > MiddleBottom > Relics")]
    public Text MiddleBottom_Relics_Main_RelicsBuyButton_Txt;
    public Text MiddleBottom_Relics_Main_StatUpInfo_Txt;
    public Text MiddleBottom_Relics_Buy_RedButton;
    public Text MiddleBottom_Relics_Buy_RemainTxt;
    public Text MiddleBottom_Relics_Buy_RemainTimeTxt;


    /// <summary>
    /// The relic cards keep the suffixes Buy0, Buy1 and Buy3 as declared. Each card has a name, two
    /// values and a price, SetFont restyles them all and none is captioned here, so anything that
    /// matches these cards by number must use 0, 1 and 3.
    /// </summary>
    public Text MiddleBottom_Relics_Buy0_Detail_Name;
    public Text MiddleBottom_Relics_Buy0_Detail_Value1;
    public Text MiddleBottom_Relics_Buy0_Detail_Value2;
    public Text MiddleBottom_Relics_Buy0_Detail_Price;

    public Text MiddleBottom_Relics_Buy1_Detail_Name;
    public Text MiddleBottom_Relics_Buy1_Detail_Value1;
    public Text MiddleBottom_Relics_Buy1_Detail_Value2;
    public Text MiddleBottom_Relics_Buy1_Detail_Price;

    public Text MiddleBottom_Relics_Buy3_Detail_Name;
    public Text MiddleBottom_Relics_Buy3_Detail_Value1;
    public Text MiddleBottom_Relics_Buy3_Detail_Value2;
    public Text MiddleBottom_Relics_Buy3_Detail_Price;

    #endregion
    #region UI_Main 설정 > Menu > Middle > MiddleBottom > Town > Main    마을  Main부분
    /// <summary>
    /// Text_Value_Setting_For_LM1 fills these town building labels from NORMALGAME_TEXT. The first
    /// six in field order use 208 to 213, Garage, Demon and Ruins use 340 to 342, and GameCenter
    /// uses 365.
    /// </summary>
    [Header("UI_Main > Menu > Middle > MiddleBottom > Town > Main")]
    public Text MiddleBottom_Town_RebirthButton_Text;
    public Text MiddleBottom_Town_GuildBack_Text;
    public Text MiddleBottom_Town_TranningBack_Text;
    public Text MiddleBottom_Town_SkillAcademyBack_Text;
    public Text MiddleBottom_Town_SmithMainBack_Text;
    public Text MiddleBottom_Town_DungeonBack_Text;
    public Text MiddleBottom_Town_GarageBack_Text;
    public Text MiddleBottom_Town_DemonBack_Text;
    public Text MiddleBottom_Town_RuinsBack_Text;
    public Text MiddleBottom_Town_GameCenterBack_Text;

    #endregion
    #region UI_Main 설정 > Menu > Middle > MiddleBottom > Town > RebirthChoice    마을  재시작 선택부분
    /// <summary>
    /// This rebirth choice panel has nine labels. Seven of them, in field order and skipping
    /// Info2_2, receive NORMALGAME_TEXT[245] through [251]. Info2_2 and Type3_Text2 get only the
    /// font from SetFont.
    /// </summary>
    [Header("UI_Main > Menu > Middle > MiddleBottom > Town > RebirthChoice")]
    public Text MiddleBottom_Town_RebirthChoice_Info1;
    public Text MiddleBottom_Town_RebirthChoice_Info2_1;
    public Text MiddleBottom_Town_RebirthChoice_Info2_2;
    public Text MiddleBottom_Town_RebirthChoice_Type1_Text1;
    public Text MiddleBottom_Town_RebirthChoice_Type1_Text2;
    public Text MiddleBottom_Town_RebirthChoice_Type2_Text1;
    public Text MiddleBottom_Town_RebirthChoice_Type2_Text2;
    public Text MiddleBottom_Town_RebirthChoice_Type3_Text1;
    public Text MiddleBottom_Town_RebirthChoice_Type3_Text2;

    #endregion
    #region UI_Main 설정 > Menu > Middle > MiddleBottom > Town > Training    마을  수련부분
    /// <summary>
    /// This single training button label is captioned with NORMALGAME_TEXT[11].
    /// </summary>
    [Header("UI_Main > Menu > Middle > MiddleBottom > Town > Training")]
    public Text MiddleBottom_Town_Training_CommitAllButton_Text;

    #endregion
    #region UI_Main 설정 > Menu > Middle > MiddleBottom > Town > SkillAcademy    마을  학습부분
    /// <summary>
    /// In the skill academy panel, IncreaseStatInfo_Text takes NORMALGAME_TEXT[18]. The relics stat
    /// info and the devil altar use the same entry, so one table edit changes all three captions.
    /// </summary>
    [Header("UI_Main > Menu > Middle > MiddleBottom > Town > SkillAcademy")]
    public Text MiddleBottom_Town_SkillAcademy_IncreaseStatInfo_Text;

    /// <summary>
    /// These are five skill detail blocks, numbered 0 to 4, each with name, description, active and
    /// passive values, level bar, level background and open bar labels. SetFont restyles all
    /// thirty-five labels, and their text is never written in this class.
    /// </summary>
    public Text MiddleBottom_Town_SkillAcademy_SkillDetail0_Name;
    public Text MiddleBottom_Town_SkillAcademy_SkillDetail0_Exp;
    public Text MiddleBottom_Town_SkillAcademy_SkillDetail0_Active_Value;
    public Text MiddleBottom_Town_SkillAcademy_SkillDetail0_Passive_Value;
    public Text MiddleBottom_Town_SkillAcademy_SkillDetail0_LevelBar_Value;
    public Text MiddleBottom_Town_SkillAcademy_SkillDetail0_LevelBg_Value;
    public Text MiddleBottom_Town_SkillAcademy_SkillDetail0_OpenBar_Value;

    public Text MiddleBottom_Town_SkillAcademy_SkillDetail1_Name;
    public Text MiddleBottom_Town_SkillAcademy_SkillDetail1_Exp;
    public Text MiddleBottom_Town_SkillAcademy_SkillDetail1_Active_Value;
    public Text MiddleBottom_Town_SkillAcademy_SkillDetail1_Passive_Value;
    public Text MiddleBottom_Town_SkillAcademy_SkillDetail1_LevelBar_Value;
    public Text MiddleBottom_Town_SkillAcademy_SkillDetail1_LevelBg_Value;
    public Text MiddleBottom_Town_SkillAcademy_SkillDetail1_OpenBar_Value;

    public Text MiddleBottom_Town_SkillAcademy_SkillDetail2_Name;
    public Text MiddleBottom_Town_SkillAcademy_SkillDetail2_Exp;
    public Text MiddleBottom_Town_SkillAcademy_SkillDetail2_Active_Value;
    public Text MiddleBottom_Town_SkillAcademy_SkillDetail2_Passive_Value;
    public Text MiddleBottom_Town_SkillAcademy_SkillDetail2_LevelBar_Value;
    public Text MiddleBottom_Town_SkillAcademy_SkillDetail2_LevelBg_Value;
    public Text MiddleBottom_Town_SkillAcademy_SkillDetail2_OpenBar_Value;

    public Text MiddleBottom_Town_SkillAcademy_SkillDetail3_Name;
    public Text MiddleBottom_Town_SkillAcademy_SkillDetail3_Exp;
    public Text MiddleBottom_Town_SkillAcademy_SkillDetail3_Active_Value;
    public Text MiddleBottom_Town_SkillAcademy_SkillDetail3_Passive_Value;
    public Text MiddleBottom_Town_SkillAcademy_SkillDetail3_LevelBar_Value;
    public Text MiddleBottom_Town_SkillAcademy_SkillDetail3_LevelBg_Value;
    public Text MiddleBottom_Town_SkillAcademy_SkillDetail3_OpenBar_Value;

    public Text MiddleBottom_Town_SkillAcademy_SkillDetail4_Name;
    public Text MiddleBottom_Town_SkillAcademy_SkillDetail4_Exp;
    public Text MiddleBottom_Town_SkillAcademy_SkillDetail4_Active_Value;
    public Text MiddleBottom_Town_SkillAcademy_SkillDetail4_Passive_Value;
    public Text MiddleBottom_Town_SkillAcademy_SkillDetail4_LevelBar_Value;
    public Text MiddleBottom_Town_SkillAcademy_SkillDetail4_LevelBg_Value;
    public Text MiddleBottom_Town_SkillAcademy_SkillDetail4_OpenBar_Value;

    #endregion
    #region UI_Main 설정 > Menu > Middle > MiddleBottom > Town > SmithMain    마을  대장간부분
    /// <summary>
    /// In the smithy main panel, the tab field, sell toggle, sell, make and reinforce captions come
    /// from NORMALGAME_TEXT 268, 227, 8, 228 and 229. The item description, effect value and iron
    /// value labels receive the font only.
    /// </summary>
    [Header("UI_Main > Menu > Middle > MiddleBottom > Town > SmithMain")]
    public Text MiddleBottom_Town_SmithMain_Tab_TxtField_txt1;
    public Text MiddleBottom_Town_SmithMain_ItemExp_exp;
    public Text MiddleBottom_Town_SmithMain_ItemExp_effect_value;
    public Text MiddleBottom_Town_SmithMain_SellToggle_Label;
    public Text MiddleBottom_Town_SmithMain_SellIron_value;
    public Text MiddleBottom_Town_SmithMain_SellButton_Text;
    public Text MiddleBottom_Town_SmithMain_MakeButton_Text;
    public Text MiddleBottom_Town_SmithMain_ReinforceButton_Text;
    #endregion

    #region UI_Main 설정 > Menu > Middle > MiddleBottom > Town > Dungeon    마을  던전부분
    /// <summary>
    /// This town dungeon tab text is captioned from NORMALGAME_TEXT[243].
    /// </summary>
    [Header("UI_Main > Menu > Middle > MiddleBottom > Town > Dungeon")]
    public Text MiddleBottom_Town_Dungeon_Tab_TxtField_txt1;
    #endregion
    #region UI_Main 설정 > Menu > Middle > MiddleBottom > Town > Garage    마을  차고부분
    /// <summary>
    /// This garage tab text is captioned from NORMALGAME_TEXT[343].
    /// </summary>
    [Header("UI_Main > Menu > Middle > MiddleBottom > Town > Garage")]
    public Text MiddleBottom_Town_Garage_Tab_TxtField_txt1;
    #endregion


    #region UI_Main 설정 > Menu > Middle > MiddleBottom > Town > DevilAltar    마을  마수의 분수대부분
    /// <summary>
    /// In the devil altar panel, the stat info caption reuses NORMALGAME_TEXT[18], and the content,
    /// normal and ad captions take entries 357, 347 and 348. The two ExpValue labels are only
    /// restyled here.
    /// </summary>
    [Header("UI_Main > Menu > Middle > MiddleBottom > Town > DevilAltar")]
    public Text MiddleBottom_Town_DevilAltar_IncreaseStatInfo_Text;
    public Text MiddleBottom_Town_DevilAltar_TopBg_Content;
    public Text MiddleBottom_Town_DevilAltar_TopBg_Normal_Exp;
    public Text MiddleBottom_Town_DevilAltar_TopBg_Normal_ExpValue;
    public Text MiddleBottom_Town_DevilAltar_TopBg_Ads_Exp;
    public Text MiddleBottom_Town_DevilAltar_TopBg_Ads_ExpValue;
    #endregion
    #region UI_Main 설정 > Menu > Middle > MiddleBottom > Town > Ruins    마을  유적(저주받은 광산)부분
    /// <summary>
    /// This ruins tab text is captioned from NORMALGAME_TEXT[377].
    /// </summary>
    [Header("UI_Main > Menu > Middle > MiddleBottom > Town > Ruins")]
    public Text MiddleBottom_Town_Ruins_Tab_TxtField_txt1;
    #endregion

    #region UI_Main 설정 > Menu > Middle > MiddleBottom > Contents > Main     콘텐츠 메인 부분
    /// <summary>
    /// In the contents list, the view-rank button takes ENDCONTENTS_TEXT[7], and five list rows
    /// follow. Row names reuse the titles of panels declared further down: rows 1 to 5 share
    /// ENDCONTENTS_TEXT 24, 27, 25, 23 and 26 with the PvP, Dante, Round, Stage and cursed mine
    /// titles, so each pair changes together.
    /// </summary>
    [Header("UI_Main > Menu > Middle > MiddleBottom > Contents")]
    public Text MiddleBottom_Contents_Tab_ViewRankButton_txt;

    /// <summary>
    /// Rows 1 and 2 each carry day and week time labels. All four are written as
    /// NORMALGAME_TEXT[38] + " : " + EndContent.PVP_TIME, so they show the same string.
    /// </summary>
    public Text MiddleBottom_Contents_List1_Name;
    public Text MiddleBottom_Contents_List1_TimeDay;
    public Text MiddleBottom_Contents_List1_TimeWeek;
    public Text MiddleBottom_Contents_List1_Exp;
    public Text MiddleBottom_Contents_List1_GetInButton_value;

    public Text MiddleBottom_Contents_List2_Name;
    public Text MiddleBottom_Contents_List2_TimeDay;
    public Text MiddleBottom_Contents_List2_TimeWeek;
    public Text MiddleBottom_Contents_List2_Exp;
    public Text MiddleBottom_Contents_List2_GetInButton_value;

    public Text MiddleBottom_Contents_List3_Name;
    public Text MiddleBottom_Contents_List3_TimeDay;
    public Text MiddleBottom_Contents_List3_TimeWeek;
    public Text MiddleBottom_Contents_List3_Exp;
    public Text MiddleBottom_Contents_List3_GetInButton_value;

    /// <summary>
    /// Row 4 differs from the others. Its Time and OpenExp labels get only the font, and its enter
    /// button uses ENDCONTENTS_TEXT[98] where rows 1, 2, 3 and 5 use ENDCONTENTS_TEXT[8]. Row 5 has
    /// a single Time label, which also gets only the font.
    /// </summary>
    public Text MiddleBottom_Contents_List4_Name;
    public Text MiddleBottom_Contents_List4_Time;
    public Text MiddleBottom_Contents_List4_OpenExp;
    public Text MiddleBottom_Contents_List4_Exp;
    public Text MiddleBottom_Contents_List4_GetInButton_value;

    public Text MiddleBottom_Contents_List5_Name;
    public Text MiddleBottom_Contents_List5_Time;
    public Text MiddleBottom_Contents_List5_Exp;
    public Text MiddleBottom_Contents_List5_GetInButton_value;

    /// <summary>
    /// In the PvP list header, the red button takes ENDCONTENTS_TEXT[33] and the remain caption
    /// takes NORMALGAME_TEXT[38]. RemainTimeTxt's text is not written here.
    /// </summary>
    public Text MiddleBottom_Contents_KindPVP_RedButton_value;
    public Text MiddleBottom_Contents_KindPVP_RemainTxt;
    public Text MiddleBottom_Contents_KindPVP_RemainTimeTxt;



    #endregion
    #region UI_Main 설정 > Menu > Middle > MiddleBottom > Contents > PVP    콘텐츠 PVP 부분
    /// <summary>
    /// The PvP summary uses these ENDCONTENTS_TEXT entries: rank 12, battle point 13, carrier 16,
    /// try count 14, and 34 to 37 for the rule, record, honor and rank buttons. The same entries
    /// recur in the cursed mine, stage, round and Dante panels wherever those labels exist, except
    /// that the cursed mine carrier uses entry 2. Value labels such as try_count_value,
    /// try_count_time and LeagueCount only get the font.
    /// </summary>
    [Header("UI_Main > Menu > Middle > MiddleBottom > Contents > PVP")]
    public Text MiddleBottom_Contents_Pvp_Name;
    public Text MiddleBottom_Contents_BriefAndButton_rank_txt;
    public Text MiddleBottom_Contents_BriefAndButton_BattlePoint;
    public Text MiddleBottom_Contents_BriefAndButton_BattleCarrier;

    public Text MiddleBottom_Contents_BriefAndButton_try_count_txt;
    public Text MiddleBottom_Contents_BriefAndButton_try_count_value;
    public Text MiddleBottom_Contents_BriefAndButton_try_count_time;

    /// <summary>
    /// These are two period rows. The captions take ENDCONTENTS_TEXT[0] and [1], and the matching
    /// time labels are only restyled. Round declares the same pair, while cursed mine and stage
    /// declare only term2.
    /// </summary>
    public Text MiddleBottom_Contents_BriefAndButton_term1_txt;
    public Text MiddleBottom_Contents_BriefAndButton_term1_time;
    public Text MiddleBottom_Contents_BriefAndButton_term2_txt;
    public Text MiddleBottom_Contents_BriefAndButton_term2_time;

    public Text MiddleBottom_Contents_BriefAndButton_ButtonRule_Text;
    public Text MiddleBottom_Contents_BriefAndButton_BattleRecord_Text;
    public Text MiddleBottom_Contents_BriefAndButton_Honor_Text;
    public Text MiddleBottom_Contents_BriefAndButton_Rank_Text;
    public Text MiddleBottom_Contents_BriefAndButton_LeagueCount;

    public Text MiddleBottom_Contents_Tab_RedButton_value;
    public Text MiddleBottom_Contents_Tab_RemainTime_RemainTxt;
    public Text MiddleBottom_Contents_Tab_RemainTime_RemainTimeTxt;

    /// <summary>
    /// These are five opponent rows. The first set has no numeric suffix, and the rest end in 2 to
    /// 5. For each row, Text_Value_Setting_For_LM1 writes battle point 13, try button 22 and rank
    /// caption 12 from ENDCONTENTS_TEXT, and the Name and rank_rank_value labels get the font only.
    /// </summary>
    public Text MiddleBottom_Contents_List_Detail_Name;
    public Text MiddleBottom_Contents_List_Detail_BattlePoint;
    public Text MiddleBottom_Contents_List_Detail_try_button_txt;
    public Text MiddleBottom_Contents_List_Detail_rank_txt;
    public Text MiddleBottom_Contents_List_Detail_rank_rank_value;

    public Text MiddleBottom_Contents_List_Detail_Name2;
    public Text MiddleBottom_Contents_List_Detail_BattlePoint2;
    public Text MiddleBottom_Contents_List_Detail_try_button_txt2;
    public Text MiddleBottom_Contents_List_Detail_rank_txt2;
    public Text MiddleBottom_Contents_List_Detail_rank_rank_value2;

    public Text MiddleBottom_Contents_List_Detail_Name3;
    public Text MiddleBottom_Contents_List_Detail_BattlePoint3;
    public Text MiddleBottom_Contents_List_Detail_try_button_txt3;
    public Text MiddleBottom_Contents_List_Detail_rank_txt3;
    public Text MiddleBottom_Contents_List_Detail_rank_rank_value3;

    public Text MiddleBottom_Contents_List_Detail_Name4;
    public Text MiddleBottom_Contents_List_Detail_BattlePoint4;
    public Text MiddleBottom_Contents_List_Detail_try_button_txt4;
    public Text MiddleBottom_Contents_List_Detail_rank_txt4;
    public Text MiddleBottom_Contents_List_Detail_rank_rank_value4;

    public Text MiddleBottom_Contents_List_Detail_Name5;
    public Text MiddleBottom_Contents_List_Detail_BattlePoint5;
    public Text MiddleBottom_Contents_List_Detail_try_button_txt5;
    public Text MiddleBottom_Contents_List_Detail_rank_txt5;
    public Text MiddleBottom_Contents_List_Detail_rank_rank_value5;



    #endregion
    #region UI_Main 설정 > Menu > Middle > MiddleBottom > Contents > CursedMine    콘텐츠 저주받은 광산 부분
    /// <summary>
    /// The cursed mine panel's name is ENDCONTENTS_TEXT[26]. Its BattleCarrier caption uses
    /// ENDCONTENTS_TEXT[2], the same entry as TopRecord_Title, rather than 16 as in PvP and Round.
    /// </summary>
    [Header("UI_Main > Menu > Middle > MiddleBottom > Contents > CursedMine")]
    public Text MiddleBottom_Contents_CursedMine_Name;
    public Text MiddleBottom_Cursed_BriefAndButton_rank_txt;
    public Text MiddleBottom_Cursed_BriefAndButton_BattlePoint;
    public Text MiddleBottom_Cursed_BriefAndButton_BattleCarrier;

    public Text MiddleBottom_Cursed_BriefAndButton_try_count_txt;
    public Text MiddleBottom_Cursed_BriefAndButton_try_count_value;
    public Text MiddleBottom_Cursed_BriefAndButton_try_count_time;

    public Text MiddleBottom_Cursed_BriefAndButton_term2_txt;
    public Text MiddleBottom_Cursed_BriefAndButton_term2_time;

    public Text MiddleBottom_Cursed_BriefAndButton_ButtonRule_Text;
    public Text MiddleBottom_Cursed_BriefAndButton_BattleRecord_Text;
    public Text MiddleBottom_Cursed_BriefAndButton_Honor_Text;
    public Text MiddleBottom_Cursed_BriefAndButton_Rank_Text;
    public Text MiddleBottom_Cursed_BriefAndButton_LeagueCount;


    /// <summary>
    /// In this ranking table, the title, league column and kill column take 17, 105 and 4 from
    /// ENDCONTENTS_TEXT. The five League and Kill row labels are restyled only. TryButton reuses
    /// entry 22 from the opponent rows.
    /// </summary>
    public Text MiddleBottom_Cursed_List_Title;
    public Text MiddleBottom_Cursed_List_League_Title;
    public Text MiddleBottom_Cursed_List_Kill_Title;




    public Text MiddleBottom_Cursed_List_League1;
    public Text MiddleBottom_Cursed_List_Kill1;

    public Text MiddleBottom_Cursed_List_League2;
    public Text MiddleBottom_Cursed_List_Kill2;

    public Text MiddleBottom_Cursed_List_League3;
    public Text MiddleBottom_Cursed_List_Kill3;

    public Text MiddleBottom_Cursed_List_League4;
    public Text MiddleBottom_Cursed_List_Kill4;

    public Text MiddleBottom_Cursed_List_League5;
    public Text MiddleBottom_Cursed_List_Kill5;

    public Text MiddleBottom_Cursed_TryButton;


    #endregion

    #region UI_Main 설정 > Menu > Middle > MiddleBottom > Contents > Stage    콘텐츠 스테이지 부분
    /// <summary>
    /// The stage panel takes all of its captions from ENDCONTENTS_TEXT: name 23, rank caption 12,
    /// max stage 102, term2 caption 1 and button captions 34 to 37.
    /// </summary>
    [Header("UI_Main > Menu > Middle > MiddleBottom > Contents > Stage")]
    public Text MiddleBottom_Contents_Stage_Name;
    public Text MiddleBottom_Stage_BriefAndButton_rank_txt;
    public Text MiddleBottom_Stage_BriefAndButton_MaxStage;

    public Text MiddleBottom_Stage_BriefAndButton_term2_txt;
    public Text MiddleBottom_Stage_BriefAndButton_term2_time;

    public Text MiddleBottom_Stage_BriefAndButton_ButtonRule_Text;
    public Text MiddleBottom_Stage_BriefAndButton_BattleRecord_Text;
    public Text MiddleBottom_Stage_BriefAndButton_Honor_Text;
    public Text MiddleBottom_Stage_BriefAndButton_Rank_Text;
    public Text MiddleBottom_Stage_BriefAndButton_LeagueCount;


    public Text MiddleBottom_Stage_List_Title;
    public Text MiddleBottom_Stage_List_League_Title;
    public Text MiddleBottom_Stage_List_Stage_Title;




    /// <summary>
    /// These are five stage ranking rows plus the explanation label. The title, league and stage
    /// column headers declared just above take entries 17, 105 and 6. The row labels get only the
    /// font, and MiddleBottom_Stage_Explain gets ENDCONTENTS_TEXT[97].
    /// </summary>
    public Text MiddleBottom_Stage_List_League1;
    public Text MiddleBottom_Stage_List_Stage1;

    public Text MiddleBottom_Stage_List_League2;
    public Text MiddleBottom_Stage_List_Stage2;

    public Text MiddleBottom_Stage_List_League3;
    public Text MiddleBottom_Stage_List_Stage3;

    public Text MiddleBottom_Stage_List_League4;
    public Text MiddleBottom_Stage_List_Stage4;

    public Text MiddleBottom_Stage_List_League5;
    public Text MiddleBottom_Stage_List_Stage5;
    public Text MiddleBottom_Stage_Explain;



    #endregion
    #region UI_Main 설정 > Menu > Middle > MiddleBottom > Contents > Round    콘텐츠 도전 던전(마계) 부분
    /// <summary>
    /// The round panel is captioned like the PvP panel, entry for entry: 12, 13, 16, 14, 0, 1 and
    /// 34 to 37. Its own name is ENDCONTENTS_TEXT[25].
    /// </summary>
    [Header("UI_Main > Menu > Middle > MiddleBottom > Contents > Round")]
    public Text MiddleBottom_Round_Name;
    public Text MiddleBottom_Round_BriefAndButton_rank_txt;
    public Text MiddleBottom_Round_BriefAndButton_BattlePoint;
    public Text MiddleBottom_Round_BriefAndButton_BattleCarrier;

    public Text MiddleBottom_Round_BriefAndButton_try_count_txt;
    public Text MiddleBottom_Round_BriefAndButton_try_count_value;
    public Text MiddleBottom_Round_BriefAndButton_try_count_time;

    public Text MiddleBottom_Round_BriefAndButton_term1_txt;
    public Text MiddleBottom_Round_BriefAndButton_term1_time;
    public Text MiddleBottom_Round_BriefAndButton_term2_txt;
    public Text MiddleBottom_Round_BriefAndButton_term2_time;

    public Text MiddleBottom_Round_BriefAndButton_ButtonRule_Text;
    public Text MiddleBottom_Round_BriefAndButton_BattleRecord_Text;
    public Text MiddleBottom_Round_BriefAndButton_Honor_Text;
    public Text MiddleBottom_Round_BriefAndButton_Rank_Text;
    public Text MiddleBottom_Round_BriefAndButton_LeagueCount;


    /// <summary>
    /// Of the round tab buttons, the red button shares ENDCONTENTS_TEXT[33] with PvP, and the set
    /// button takes ENDCONTENTS_TEXT[65].
    /// </summary>
    public Text MiddleBottom_Round_Tab_RedButton_value;
    public Text MiddleBottom_Round_Tab_SetButton_value;

    /// <summary>
    /// The round opponent rows mirror the PvP rows: a suffixless first row, then rows 2 to 5. They
    /// get captions 13, 22 and 12, and no text is written for Name or rank_rank_value.
    /// </summary>
    public Text MiddleBottom_Round_List_Detail_Name;
    public Text MiddleBottom_Round_List_Detail_BattlePoint;
    public Text MiddleBottom_Round_List_Detail_try_button_txt;
    public Text MiddleBottom_Round_List_Detail_rank_txt;
    public Text MiddleBottom_Round_List_Detail_rank_rank_value;

    public Text MiddleBottom_Round_List_Detail_Name2;
    public Text MiddleBottom_Round_List_Detail_BattlePoint2;
    public Text MiddleBottom_Round_List_Detail_try_button_txt2;
    public Text MiddleBottom_Round_List_Detail_rank_txt2;
    public Text MiddleBottom_Round_List_Detail_rank_rank_value2;

    public Text MiddleBottom_Round_List_Detail_Name3;
    public Text MiddleBottom_Round_List_Detail_BattlePoint3;
    public Text MiddleBottom_Round_List_Detail_try_button_txt3;
    public Text MiddleBottom_Round_List_Detail_rank_txt3;
    public Text MiddleBottom_Round_List_Detail_rank_rank_value3;

    public Text MiddleBottom_Round_List_Detail_Name4;
    public Text MiddleBottom_Round_List_Detail_BattlePoint4;
    public Text MiddleBottom_Round_List_Detail_try_button_txt4;
    public Text MiddleBottom_Round_List_Detail_rank_txt4;
    public Text MiddleBottom_Round_List_Detail_rank_rank_value4;

    public Text MiddleBottom_Round_List_Detail_Name5;
    public Text MiddleBottom_Round_List_Detail_BattlePoint5;
    public Text MiddleBottom_Round_List_Detail_try_button_txt5;
    public Text MiddleBottom_Round_List_Detail_rank_txt5;
    public Text MiddleBottom_Round_List_Detail_rank_rank_value5;



    #endregion
    #region UI_Main 설정 > Menu > Middle > MiddleBottom > Contents > Dante    콘텐츠 단테리워드 부분
    /// <summary>
    /// The Dante panel takes name 27, rank 12, battle point 13 and try count 14, plus the rule,
    /// record and rank buttons 34, 35 and 37. It declares no honor, carrier or term labels.
    /// </summary>
    [Header("UI_Main > Menu > Middle > MiddleBottom > Contents > Dante")]
    public Text MiddleBottom_Contents_Dante_Name;
    public Text MiddleBottom_Dante_BriefAndButton_rank_txt;
    public Text MiddleBottom_Dante_BriefAndButton_BattlePoint;
    public Text MiddleBottom_Dante_BriefAndButton_try_count_txt;
    public Text MiddleBottom_Dante_BriefAndButton_try_count_value;
    public Text MiddleBottom_Dante_BriefAndButton_try_count_time;
    public Text MiddleBottom_Dante_BriefAndButton_ButtonRule_Text;
    public Text MiddleBottom_Dante_BriefAndButton_BattleRecord_Text;
    public Text MiddleBottom_Dante_BriefAndButton_Rank_Text;

    #endregion

    #endregion


    #region UI_Main 설정 > Menu > Bottom > QuickMenu         퀵메뉴 정렬 부분

    /// <summary>
    /// These are quick menu labels for the monster, mine, relic and dungeon lists. The monster sort
    /// entries read NORMALGAME_TEXT downward from 180 for OrderHealer to 174 for OrderGrade, and
    /// OrderAttckPower takes 288. The four remaining actions continue from 173 down to 170 for
    /// GotoTop.
    /// </summary>
    [Header("UI_Main > Menu > Bottom > QuickMenu")]

    public Text QuickMenu_Monster_OrderHealer;
    public Text QuickMenu_Monster_OrderMagician;
    public Text QuickMenu_Monster_OrderLongDistance;
    public Text QuickMenu_Monster_OrderNearDistance;
    public Text QuickMenu_Monster_OrderTanker;
    public Text QuickMenu_Monster_OrderReinforce;
    public Text QuickMenu_Monster_OrderGrade;

    public Text QuickMenu_Monster_OrderAttckPower;

    public Text QuickMenu_Monster_AllMonsterReinforce;
    public Text QuickMenu_Monster_AllMonsterLevelUp;
    public Text QuickMenu_Monster_GotoBottom;
    public Text QuickMenu_Monster_GotoTop;

    /// <summary>
    /// The mine actions use NORMALGAME_TEXT 186 down to 182 in field order. The dungeon quick menu
    /// below reuses 186, 183 and 182 for its matching use-all, bottom and top labels.
    /// </summary>
    public Text QuickMenu_Mine_AllMonsterUse;
    public Text QuickMenu_Mine_AllMineReinforce;
    public Text QuickMenu_Mine_AllMineUpgrade;
    public Text QuickMenu_Mine_GotoBottom;
    public Text QuickMenu_Mine_GotoTop;


    /// <summary>
    /// The relic actions use NORMALGAME_TEXT 192 down to 189 in field order.
    /// </summary>
    public Text QuickMenu_Relic_SortByOption;
    public Text QuickMenu_Relic_SortByGrade;
    public Text QuickMenu_Relic_GotoBottom;
    public Text QuickMenu_Relic_GotoTop;

    /// <summary>
    /// Among the dungeon actions, use-all, bottom and top share entries with the mine menu, and
    /// start-all and reward-all take NORMALGAME_TEXT[318] and [319].
    /// </summary>
    public Text QuickMenu_Dungeon_AllMonsterUse;
    public Text QuickMenu_Dungeon_AllStart;
    public Text QuickMenu_Dungeon_AllReward;
    public Text QuickMenu_Dungeon_GotoBottom;
    public Text QuickMenu_Dungeon_GotoTop;

    #endregion

    #region UI_Popup 설정 Victory

    /// <summary>
    /// The victory popup's content takes ENDCONTENTS_TEXT[38], and its OK caption takes
    /// NORMALGAME_TEXT[4]. InBoxContent_value_Victory only gets the font.
    /// </summary>
    [Header("UI_Popup > Victory")]
    public Text InBoxContent_Text_Victory;
    public Text InBoxContent_value_Victory;
    public Text Ok_Text_Victory;

    #endregion
    #region UI_Popup 설정 Defeat

    /// <summary>
    /// The defeat popup's content takes ENDCONTENTS_TEXT[39], and it uses the shared OK caption
    /// NORMALGAME_TEXT[4].
    /// </summary>
    [Header("UI_Popup > Defeat")]
    public Text InBoxContent_Text_Defeat;
    public Text Ok_Text_Defeat;

    #endregion

    #region UI_Popup 설정 CurseFinish

    /// <summary>
    /// The cursed mine finish popup takes content ENDCONTENTS_TEXT[71] and the shared OK caption.
    /// Its value title is built as an entry followed by a colon. InBoxContent_value_CurseFinish is
    /// only restyled here.
    /// </summary>
    [Header("UI_Popup > CurseFinish")]
    public Text InBoxContent_Text_CurseFinish;
    public Text InBoxContent_value_CurseFinish;
    public Text InBoxContent_value_title_CurseFinish;

    public Text Ok_Text_CurseFinish;

    #endregion



    #region UI_Popup 설정 MonsterInfo

    /// <summary>
    /// In the monster info popup, the experience section titles take NORMALGAME_TEXT 196 for the
    /// character and 197 to 199 for the three skills. The name, soul level and slot value labels
    /// get the font only.
    /// </summary>
    [Header("UI_Popup > MonsterInfo")]
    public Text TitleObj_Name;
    public Text InBox_SoulLv;

    public Text SkillBar_Slot1_Value;
    public Text SkillBar_Slot2_Value;
    public Text SkillBar_Slot3_Value;

    public Text Scroll_CharExp_Title;
    public Text Scroll_CharExp_Exp;

    public Text Scroll_SkillExp0_Title;
    public Text Scroll_SkillExp0_Exp;

    public Text Scroll_SkillExp1_Title;
    public Text Scroll_SkillExp1_Exp;

    public Text Scroll_SkillExp2_Title;
    public Text Scroll_SkillExp2_Exp;

    /// <summary>
    /// These are the bottom action labels of the monster info popup. Only Bottom_Sell_value is
    /// captioned here, sharing NORMALGAME_TEXT[8] with the smithy sell button.
    /// </summary>
    public Text Bottom_Button1_value;
    public Text Bottom_Button2_value;
    public Text Bottom_Button3_value;
    public Text Bottom_Button4_value;
    public Text Bottom_Button5_value;
    public Text Bottom_SlotMove;
    public Text Bottom_Sell_value;


    #endregion



    #region UI_Popup 설정 MonsterInfoBook

    /// <summary>
    /// This book variant of the monster info popup has the same layout under a Book_ prefix. Its
    /// experience titles reuse NORMALGAME_TEXT 196 to 199, so both popups change together.
    /// </summary>
    [Header("UI_Popup > MonsterInfoBook")]
    public Text Book_TitleObj_Name;
    public Text Book_InBox_SoulLv;

    public Text Book_SkillBar_Slot1_Value;
    public Text Book_SkillBar_Slot2_Value;
    public Text Book_SkillBar_Slot3_Value;

    public Text Book_Scroll_CharExp_Title;
    public Text Book_Scroll_CharExp_Exp;

    public Text Book_Scroll_SkillExp0_Title;
    public Text Book_Scroll_SkillExp0_Exp;

    public Text Book_Scroll_SkillExp1_Title;
    public Text Book_Scroll_SkillExp1_Exp;

    public Text Book_Scroll_SkillExp2_Title;
    public Text Book_Scroll_SkillExp2_Exp;

    #endregion



    #region UI_Popup 설정 SkillUpgrade

    /// <summary>
    /// In the skill upgrade popup, only the OK caption, NORMALGAME_TEXT[4], is written here. The
    /// level, value, description and cost labels are only restyled.
    /// </summary>
    [Header("UI_Popup > SkillUpgrade")]
    public Text SkillUpgrade_Left_lv;
    public Text SkillUpgrade_Left_value;

    public Text SkillUpgrade_Right_lv;
    public Text SkillUpgrade_Right_value;

    public Text SkillUpgrade_Exp;
    public Text SkillUpgrade_cost_value;
    public Text SkillUpgrade_Ok_Text;
    #endregion

    #region UI_Popup 설정 SmithyManufacture

    /// <summary>
    /// The smithy manufacture popup takes all its captions from NORMALGAME_TEXT: title 230,
    /// material caption 231, make button 228 (shared with the smithy main make button) and the
    /// three bottom item names 224 to 226. The upgrade bar, item name, item info and material value
    /// labels only receive the font.
    /// </summary>
    [Header("UI_Popup > SmithyManufacture")]
    public Text SmithyManufacture_Title_Name;
    public Text SmithyManufacture_UpBar_value;

    public Text SmithyManufacture_Item_name;
    public Text SmithyManufacture_Item_upInfo_value;

    public Text SmithyManufacture_Material_txt;
    public Text SmithyManufacture_Material_value_X;
    public Text SmithyManufacture_Material_value;

    public Text SmithyManufacture_PlusMinus_value_txt;

    public Text SmithyManufacture_MakeButton_Click_Text;

    public Text SmithyManufacture_Bottom_Item1_name;
    public Text SmithyManufacture_Bottom_Item2_name;
    public Text SmithyManufacture_Bottom_Item3_name;
    #endregion

    #region UI_Popup 설정 SmithyUpgrade

    /// <summary>
    /// The smithy upgrade popup takes title 232, description 239, and 233 and 234 for the single
    /// and ten-try buttons. The bar, point and item value labels only receive the font.
    /// </summary>
    [Header("UI_Popup > SmithyUpgrade")]
    public Text SmithyUpgrade_Title_Name;
    public Text SmithyUpgrade_UpBar_value;
    public Text SmithyUpgrade_up_point1;
    public Text SmithyUpgrade_up_point2;
    public Text SmithyUpgrade_ItemLeft_value;
    public Text SmithyUpgrade_ItemRight_value;

    public Text SmithyUpgrade_bar_info_value;
    public Text SmithyUpgrade_Exp;

    public Text SmithyUpgrade_Try_1_Button_Text;
    public Text SmithyUpgrade_Try_10_Button_Text;



    #endregion

    #region UI_Popup 설정 SmithyUpgradeSuccess

    /// <summary>
    /// The upgrade success popup takes description NORMALGAME_TEXT[237] and the shared OK caption.
    /// </summary>
    [Header("UI_Popup > SmithyUpgradeSuccess")]
    public Text SmithyUpgradeSuccess_Exp_Text;
    public Text SmithyUpgradeSuccess_Ok_Text;
    #endregion

    #region UI_Popup > setting
    /// <summary>
    /// Most settings list captions come from NORMALGAME_TEXT 110 to 122. The rest take Notice 321,
    /// Push 303, Coupon 271, GameOption 284, Achive 279, Rank 280, Login 331, Relation 157 and
    /// Community 375. The coupon entry is shared with Coupon_Title.
    /// </summary>
    [Header("UI_Popup > Setting")]
    public Text Setting_Title_Name;
    public Text Setting_SettingList_MyInfo;
    public Text Setting_SettingList_ServerChange;

    public Text Setting_SettingList_Review;
    public Text Setting_SettingList_CS;

    public Text Setting_SettingList_Save;
    public Text Setting_SettingList_Load;
    public Text Setting_SettingList_Language;

    public Text Setting_SettingList_Help;
    public Text Setting_SettingList_ScreenSaver;

    public Text Setting_SettingList_Notice;
    public Text Setting_SettingList_Push;

    public Text Setting_SettingList_BGM;
    public Text Setting_SettingList_FX;

    public Text Setting_SettingList_Coupon;

    public Text Setting_SettingList_GameOption;
    public Text Setting_SettingList_Achive;

    public Text Setting_SettingList_Rank;
    public Text Setting_SettingList_Login;

    public Text Setting_SettingList_Relation;
    public Text Setting_SettingList_Community;

    /// <summary>
    /// In the game option popup, the three toggle labels take NORMALGAME_TEXT 285 to 287, and the
    /// OK button takes the shared entry 4.
    /// </summary>
    public Text PopupGameOption_Toggl1_Label;
    public Text PopupGameOption_Toggl2_Label;
    public Text PopupGameOption_Toggl3_Label;
    public Text PopupGameOption_Ok;

    /// <summary>
    /// In the push popup, the two toggle labels take 304 and 305, and OK takes the shared entry 4.
    /// </summary>
    public Text PopupPush_Toggl1_Label;
    public Text PopupPush_Toggl2_Label;

    public Text PopupPush_Ok;

    /// <summary>
    /// The mailbox captions are title 155, notice 156 and delete-read 281.
    /// </summary>
    public Text MailBox_Title;
    public Text MailBox_NoticeMsg;
    public Text MailBox_DeleteAllReadMsg;

    /// <summary>
    /// The mail reward popup takes title 282, OK 9 and delete 283. The day info, reward title and
    /// four reward values only get the font.
    /// </summary>
    public Text MailRewardPop_Title;
    public Text MailRewardPop_DayInfo;
    public Text MailRewardPop_RewardTitle;
    public Text MailRewardPop_RewardValue_1;
    public Text MailRewardPop_RewardValue_2;
    public Text MailRewardPop_RewardValue_3;
    public Text MailRewardPop_RewardValue_4;
    public Text MailRewardPop_Ok;
    public Text MailRewardPop_Del;

    /// <summary>
    /// The coupon popup takes title 271, description 272, messages 273 to 276 and OK 4.
    /// </summary>
    public Text Coupon_Title;
    public Text Coupon_Exp;
    public Text Coupon_Msg1;
    public Text Coupon_Msg2;
    public Text Coupon_Msg3;
    public Text Coupon_Msg4;
    public Text Coupon_Ok;

    /// <summary>
    /// In the coupon result popup, the _S and _F messages take 277 and 278, and OK takes the shared
    /// entry 4.
    /// </summary>
    public Text Coupon_CouponRewardPop_Msg_S;
    public Text Coupon_CouponRewardPop_Msg_F;
    public Text Coupon_CouponRewardPop_Ok;

    #endregion

    /// <summary>
    /// Applies the font for the given language index to the labels listed below. langIndex must be
    /// a valid position in LanguageConst.LANG_FONT_NAME; an out-of-range value throws at the first
    /// line, before StatesCurrent or any label changes. Text content is left as it is, so changing
    /// the wording as well needs Text_Value_Setting_For_LM1.
    /// </summary>
    public void SetFont(int langIndex)
    {
        // Resources.Load resolves its path inside Resources folders, so a font name of "MyFont"
        // loads Fonts/MyFont. If no asset sits at that path, Resources.Load returns null and the
        // cast passes null through, so each label below receives a null font with no error raised
        // at this line.
        Font langFont = (Font)Resources.Load("Fonts/" + LanguageConst.LANG_FONT_NAME[langIndex]);

        // The shared current font is published before any label is touched. If one label reference
        // is unassigned and the assignments stop with an exception partway,
        // StatesCurrent.CURRENT_FONT already holds the new font while the later labels keep the
        // old one.
        StatesCurrent.CURRENT_FONT = langFont;

        // From here on, each assignment dereferences a serialized field, so a label left empty in
        // the Inspector raises an exception at its line and skips the rest. Nothing iterates the
        // fields, so a new Text field added to the class also needs its own line here.
        LvCircle_value.font = langFont;
        NameBar_name.font = langFont;
        NameBar_server.font = langFont;
        Stage_Stage.font = langFont;
        Stage_StageValue.font = langFont;

        TopRecord_Title.font = langFont;
        TopRecord_ValueTitle.font = langFont;
        CurrentReCord_ValueTitle.font = langFont;

        //쿨타임 바 텍스트
        MiddleTop_CoolTimeBar_time1.font = langFont;
        MiddleTop_CoolTimeBar_time2.font = langFont;
        MiddleTop_CoolTimeBar_time3.font = langFont;
        MiddleTop_CoolTimeBar_time4.font = langFont;
        MiddleTop_CoolTimeBar_time5.font = langFont;

        MiddleTop_StaBar_GoldBar_Value.font = langFont;
        MiddleTop_StatBar_RubyBar_Value.font = langFont;
        MiddleTop_StatBar_SoulBar_Value.font = langFont;
        MiddleTop_StatBar_IronBar_Value.font = langFont;

        DungeonTitle_Num.font = langFont;
        DungeonTitle_Num_Name.font = langFont;
        DanteTitle_Num_Name.font = langFont;

        PvpTitle_InfoPlayer_nickName.font = langFont;
        PvpTitle_InfoPlayer_battleScore.font = langFont;
        PvpTitle_InfoEnemy_nickName.font = langFont;
        PvpTitle_InfoEnemy_battleScore.font = langFont;

        MiddleBottom_TextExp_content.font = langFont;
        MiddleBottom_Common_InfoBg_value1.font = langFont;
        MiddleBottom_Common_InfoBg_per.font = langFont;
        MiddleBottom_Common_InfoBg_value2.font = langFont;

        MiddleBottom_Monster_Main_Tab_Summon_Text.font = langFont;
        MiddleBottom_Monster_Buy_RedButton_Text.font = langFont;
        MiddleBottom_Monster_Buy_RemainTxt.font = langFont;
        MiddleBottom_Monster_Buy_RemainTimeTxt.font = langFont;

        MiddleBottom_Monster_Buy_level_1.font = langFont;
        MiddleBottom_Monster_Buy_Atk_1.font = langFont;
        MiddleBottom_Monster_Buy_Hp_1.font = langFont;
        MiddleBottom_Monster_Buy_Magic_1.font = langFont;
        MiddleBottom_Monster_Buy_Char_Name_1.font = langFont;
        MiddleBottom_Monster_Buy_Price_1.font = langFont;

        MiddleBottom_Monster_Buy_level_2.font = langFont;
        MiddleBottom_Monster_Buy_Atk_2.font = langFont;
        MiddleBottom_Monster_Buy_Hp_2.font = langFont;
        MiddleBottom_Monster_Buy_Magic_2.font = langFont;
        MiddleBottom_Monster_Buy_Char_Name_2.font = langFont;
        MiddleBottom_Monster_Buy_Price_2.font = langFont;

        MiddleBottom_Monster_Buy_level_3.font = langFont;
        MiddleBottom_Monster_Buy_Atk_3.font = langFont;
        MiddleBottom_Monster_Buy_Hp_3.font = langFont;
        MiddleBottom_Monster_Buy_Magic_3.font = langFont;
        MiddleBottom_Monster_Buy_Char_Name_3.font = langFont;
        MiddleBottom_Monster_Buy_Price_3.font = langFont;

        MiddleBottom_Mine_Main_TxtField_Txt1.font = langFont;
        MiddleBottom_Mine_Main_TxtField_Txt2.font = langFont;

        MiddleBottom_Relics_Main_RelicsBuyButton_Txt.font = langFont;
        MiddleBottom_Relics_Main_StatUpInfo_Txt.font = langFont;
        MiddleBottom_Relics_Buy_RedButton.font = langFont;
        MiddleBottom_Relics_Buy_RemainTxt.font = langFont;
        MiddleBottom_Relics_Buy_RemainTimeTxt.font = langFont;


        MiddleBottom_Relics_Buy0_Detail_Name.font = langFont;
        MiddleBottom_Relics_Buy0_Detail_Value1.font = langFont;
        MiddleBottom_Relics_Buy0_Detail_Value2.font = langFont;
        MiddleBottom_Relics_Buy0_Detail_Price.font = langFont;

        MiddleBottom_Relics_Buy1_Detail_Name.font = langFont;
        MiddleBottom_Relics_Buy1_Detail_Value1.font = langFont;
        MiddleBottom_Relics_Buy1_Detail_Value2.font = langFont;
        MiddleBottom_Relics_Buy1_Detail_Price.font = langFont;

        MiddleBottom_Relics_Buy3_Detail_Name.font = langFont;
        MiddleBottom_Relics_Buy3_Detail_Value1.font = langFont;
        MiddleBottom_Relics_Buy3_Detail_Value2.font = langFont;
        MiddleBottom_Relics_Buy3_Detail_Price.font = langFont;

        MiddleBottom_Town_RebirthButton_Text.font = langFont;
        MiddleBottom_Town_GuildBack_Text.font = langFont;
        MiddleBottom_Town_TranningBack_Text.font = langFont;
        MiddleBottom_Town_SkillAcademyBack_Text.font = langFont;
        MiddleBottom_Town_SmithMainBack_Text.font = langFont;
        MiddleBottom_Town_DungeonBack_Text.font = langFont;
        MiddleBottom_Town_GarageBack_Text.font = langFont;
        MiddleBottom_Town_DemonBack_Text.font = langFont;
        MiddleBottom_Town_RuinsBack_Text.font = langFont;
        MiddleBottom_Town_GameCenterBack_Text.font = langFont;

        MiddleBottom_Town_RebirthChoice_Info1.font = langFont;
        MiddleBottom_Town_RebirthChoice_Info2_1.font = langFont;
        MiddleBottom_Town_RebirthChoice_Info2_2.font = langFont;
        MiddleBottom_Town_RebirthChoice_Type1_Text1.font = langFont;
        MiddleBottom_Town_RebirthChoice_Type1_Text2.font = langFont;
        MiddleBottom_Town_RebirthChoice_Type2_Text1.font = langFont;
        MiddleBottom_Town_RebirthChoice_Type2_Text2.font = langFont;
        MiddleBottom_Town_RebirthChoice_Type3_Text1.font = langFont;
        MiddleBottom_Town_RebirthChoice_Type3_Text2.font = langFont;

        MiddleBottom_Town_Training_CommitAllButton_Text.font = langFont;

        MiddleBottom_Town_SkillAcademy_IncreaseStatInfo_Text.font = langFont;

        MiddleBottom_Town_SkillAcademy_SkillDetail0_Name.font = langFont;
        MiddleBottom_Town_SkillAcademy_SkillDetail0_Exp.font = langFont;
        MiddleBottom_Town_SkillAcademy_SkillDetail0_Active_Value.font = langFont;
        MiddleBottom_Town_SkillAcademy_SkillDetail0_Passive_Value.font = langFont;
        MiddleBottom_Town_SkillAcademy_SkillDetail0_LevelBar_Value.font = langFont;
        MiddleBottom_Town_SkillAcademy_SkillDetail0_LevelBg_Value.font = langFont;
        MiddleBottom_Town_SkillAcademy_SkillDetail0_OpenBar_Value.font = langFont;

        MiddleBottom_Town_SkillAcademy_SkillDetail1_Name.font = langFont;
        MiddleBottom_Town_SkillAcademy_SkillDetail1_Exp.font = langFont;
        MiddleBottom_Town_SkillAcademy_SkillDetail1_Active_Value.font = langFont;
        MiddleBottom_Town_SkillAcademy_SkillDetail1_Passive_Value.font = langFont;
        MiddleBottom_Town_SkillAcademy_SkillDetail1_LevelBar_Value.font = langFont;
        MiddleBottom_Town_SkillAcademy_SkillDetail1_LevelBg_Value.font = langFont;
        MiddleBottom_Town_SkillAcademy_SkillDetail1_OpenBar_Value.font = langFont;

        MiddleBottom_Town_SkillAcademy_SkillDetail2_Name.font = langFont;
        MiddleBottom_Town_SkillAcademy_SkillDetail2_Exp.font = langFont;
        MiddleBottom_Town_SkillAcademy_SkillDetail2_Active_Value.font = langFont;
        MiddleBottom_Town_SkillAcademy_SkillDetail2_Passive_Value.font = langFont;
        MiddleBottom_Town_SkillAcademy_SkillDetail2_LevelBar_Value.font = langFont;
        MiddleBottom_Town_SkillAcademy_SkillDetail2_LevelBg_Value.font = langFont;
        MiddleBottom_Town_SkillAcademy_SkillDetail2_OpenBar_Value.font = langFont;

        MiddleBottom_Town_SkillAcademy_SkillDetail3_Name.font = langFont;
        MiddleBottom_Town_SkillAcademy_SkillDetail3_Exp.font = langFont;
        MiddleBottom_Town_SkillAcademy_SkillDetail3_Active_Value.font = langFont;
        MiddleBottom_Town_SkillAcademy_SkillDetail3_Passive_Value.font = langFont;
        MiddleBottom_Town_SkillAcademy_SkillDetail3_LevelBar_Value.font = langFont;
        MiddleBottom_Town_SkillAcademy_SkillDetail3_LevelBg_Value.font = langFont;
        MiddleBottom_Town_SkillAcademy_SkillDetail3_OpenBar_Value.font = langFont;

        MiddleBottom_Town_SkillAcademy_SkillDetail4_Name.font = langFont;
        MiddleBottom_Town_SkillAcademy_SkillDetail4_Exp.font = langFont;
        MiddleBottom_Town_SkillAcademy_SkillDetail4_Active_Value.font = langFont;
        MiddleBottom_Town_SkillAcademy_SkillDetail4_Passive_Value.font = langFont;
        MiddleBottom_Town_SkillAcademy_SkillDetail4_LevelBar_Value.font = langFont;
        MiddleBottom_Town_SkillAcademy_SkillDetail4_LevelBg_Value.font = langFont;
        MiddleBottom_Town_SkillAcademy_SkillDetail4_OpenBar_Value.font = langFont;

        MiddleBottom_Town_SmithMain_Tab_TxtField_txt1.font = langFont;
        MiddleBottom_Town_SmithMain_ItemExp_exp.font = langFont;
        MiddleBottom_Town_SmithMain_ItemExp_effect_value.font = langFont;
        MiddleBottom_Town_SmithMain_SellToggle_Label.font = langFont;
        MiddleBottom_Town_SmithMain_SellIron_value.font = langFont;
        MiddleBottom_Town_SmithMain_SellButton_Text.font = langFont;
        MiddleBottom_Town_SmithMain_MakeButton_Text.font = langFont;
        MiddleBottom_Town_SmithMain_ReinforceButton_Text.font = langFont;

        MiddleBottom_Town_Dungeon_Tab_TxtField_txt1.font = langFont;

        MiddleBottom_Town_Garage_Tab_TxtField_txt1.font = langFont;

        //마수의 분수대 
        MiddleBottom_Town_DevilAltar_IncreaseStatInfo_Text.font = langFont;
        MiddleBottom_Town_DevilAltar_TopBg_Content.font = langFont;
        MiddleBottom_Town_DevilAltar_TopBg_Normal_Exp.font = langFont;
        MiddleBottom_Town_DevilAltar_TopBg_Normal_ExpValue.font = langFont;
        MiddleBottom_Town_DevilAltar_TopBg_Ads_Exp.font = langFont;
        MiddleBottom_Town_DevilAltar_TopBg_Ads_ExpValue.font = langFont;

        //contenst Main
        MiddleBottom_Contents_Tab_ViewRankButton_txt.font = langFont;

        MiddleBottom_Town_Ruins_Tab_TxtField_txt1.font = langFont;

        //Pvp
        MiddleBottom_Contents_Pvp_Name.font = langFont;

        MiddleBottom_Contents_List1_Name.font = langFont;
        MiddleBottom_Contents_List1_TimeDay.font = langFont;
        MiddleBottom_Contents_List1_TimeWeek.font = langFont;
        MiddleBottom_Contents_List1_Exp.font = langFont;
        MiddleBottom_Contents_List1_GetInButton_value.font = langFont;

        MiddleBottom_Contents_List2_Name.font = langFont;
        MiddleBottom_Contents_List2_TimeDay.font = langFont;
        MiddleBottom_Contents_List2_TimeWeek.font = langFont;
        MiddleBottom_Contents_List2_Exp.font = langFont;
        MiddleBottom_Contents_List2_GetInButton_value.font = langFont;


        MiddleBottom_Contents_List3_Name.font = langFont;
        MiddleBottom_Contents_List3_TimeDay.font = langFont;
        MiddleBottom_Contents_List3_TimeWeek.font = langFont;
        MiddleBottom_Contents_List3_Exp.font = langFont;
        MiddleBottom_Contents_List3_GetInButton_value.font = langFont;

        MiddleBottom_Contents_List4_Name.font = langFont;
        MiddleBottom_Contents_List4_Time.font = langFont;
        MiddleBottom_Contents_List4_OpenExp.font = langFont;
        MiddleBottom_Contents_List4_Exp.font = langFont;
        MiddleBottom_Contents_List4_GetInButton_value.font = langFont;


        MiddleBottom_Contents_List5_Name.font = langFont;
        MiddleBottom_Contents_List5_Time.font = langFont;
        MiddleBottom_Contents_List5_Exp.font = langFont;
        MiddleBottom_Contents_List5_GetInButton_value.font = langFont;

        MiddleBottom_Contents_KindPVP_RedButton_value.font = langFont;
        MiddleBottom_Contents_KindPVP_RemainTxt.font = langFont;
        MiddleBottom_Contents_KindPVP_RemainTimeTxt.font = langFont;


        MiddleBottom_Contents_BriefAndButton_rank_txt.font = langFont;
        MiddleBottom_Contents_BriefAndButton_BattlePoint.font = langFont;
        MiddleBottom_Contents_BriefAndButton_BattleCarrier.font = langFont;


        MiddleBottom_Contents_BriefAndButton_try_count_txt.font = langFont;
        MiddleBottom_Contents_BriefAndButton_try_count_value.font = langFont;
        MiddleBottom_Contents_BriefAndButton_try_count_time.font = langFont;
        MiddleBottom_Contents_BriefAndButton_term1_txt.font = langFont;
        MiddleBottom_Contents_BriefAndButton_term1_time.font = langFont;
        MiddleBottom_Contents_BriefAndButton_term2_txt.font = langFont;
        MiddleBottom_Contents_BriefAndButton_term2_time.font = langFont;

        MiddleBottom_Contents_BriefAndButton_ButtonRule_Text.font = langFont;
        MiddleBottom_Contents_BriefAndButton_BattleRecord_Text.font = langFont;
        MiddleBottom_Contents_BriefAndButton_Honor_Text.font = langFont;
        MiddleBottom_Contents_BriefAndButton_Rank_Text.font = langFont;
        MiddleBottom_Contents_BriefAndButton_LeagueCount.font = langFont;

        MiddleBottom_Contents_Tab_RedButton_value.font = langFont;
        MiddleBottom_Contents_Tab_RemainTime_RemainTxt.font = langFont;
        MiddleBottom_Contents_Tab_RemainTime_RemainTimeTxt.font = langFont;

        MiddleBottom_Contents_List_Detail_Name.font = langFont;
        MiddleBottom_Contents_List_Detail_BattlePoint.font = langFont;
        MiddleBottom_Contents_List_Detail_try_button_txt.font = langFont;
        MiddleBottom_Contents_List_Detail_rank_txt.font = langFont;
        MiddleBottom_Contents_List_Detail_rank_rank_value.font = langFont;

        MiddleBottom_Contents_List_Detail_Name2.font = langFont;
        MiddleBottom_Contents_List_Detail_BattlePoint2.font = langFont;
        MiddleBottom_Contents_List_Detail_try_button_txt2.font = langFont;
        MiddleBottom_Contents_List_Detail_rank_txt2.font = langFont;
        MiddleBottom_Contents_List_Detail_rank_rank_value2.font = langFont;

        MiddleBottom_Contents_List_Detail_Name3.font = langFont;
        MiddleBottom_Contents_List_Detail_BattlePoint3.font = langFont;
        MiddleBottom_Contents_List_Detail_try_button_txt3.font = langFont;
        MiddleBottom_Contents_List_Detail_rank_txt3.font = langFont;
        MiddleBottom_Contents_List_Detail_rank_rank_value3.font = langFont;

        MiddleBottom_Contents_List_Detail_Name4.font = langFont;
        MiddleBottom_Contents_List_Detail_BattlePoint4.font = langFont;
        MiddleBottom_Contents_List_Detail_try_button_txt4.font = langFont;
        MiddleBottom_Contents_List_Detail_rank_txt4.font = langFont;
        MiddleBottom_Contents_List_Detail_rank_rank_value4.font = langFont;

        MiddleBottom_Contents_List_Detail_Name5.font = langFont;
        MiddleBottom_Contents_List_Detail_BattlePoint5.font = langFont;
        MiddleBottom_Contents_List_Detail_try_button_txt5.font = langFont;
        MiddleBottom_Contents_List_Detail_rank_txt5.font = langFont;
        MiddleBottom_Contents_List_Detail_rank_rank_value5.font = langFont;


        //CusregMine
        MiddleBottom_Contents_CursedMine_Name.font = langFont;

        MiddleBottom_Cursed_BriefAndButton_rank_txt.font = langFont;
        MiddleBottom_Cursed_BriefAndButton_BattlePoint.font = langFont;
        MiddleBottom_Cursed_BriefAndButton_BattleCarrier.font = langFont;

        MiddleBottom_Cursed_BriefAndButton_try_count_txt.font = langFont;
        MiddleBottom_Cursed_BriefAndButton_try_count_value.font = langFont;
        MiddleBottom_Cursed_BriefAndButton_try_count_time.font = langFont;

        MiddleBottom_Cursed_BriefAndButton_term2_txt.font = langFont;
        MiddleBottom_Cursed_BriefAndButton_term2_time.font = langFont;

        MiddleBottom_Cursed_BriefAndButton_ButtonRule_Text.font = langFont;
        MiddleBottom_Cursed_BriefAndButton_BattleRecord_Text.font = langFont;
        MiddleBottom_Cursed_BriefAndButton_Honor_Text.font = langFont;
        MiddleBottom_Cursed_BriefAndButton_Rank_Text.font = langFont;
        MiddleBottom_Cursed_BriefAndButton_LeagueCount.font = langFont;


        MiddleBottom_Cursed_List_Title.font = langFont;
        MiddleBottom_Cursed_List_League_Title.font = langFont;
        MiddleBottom_Cursed_List_Kill_Title.font = langFont;


        MiddleBottom_Cursed_List_League1.font = langFont;
        MiddleBottom_Cursed_List_Kill1.font = langFont;

        MiddleBottom_Cursed_List_League2.font = langFont;
        MiddleBottom_Cursed_List_Kill2.font = langFont;

        MiddleBottom_Cursed_List_League3.font = langFont;
        MiddleBottom_Cursed_List_Kill3.font = langFont;

        MiddleBottom_Cursed_List_League4.font = langFont;
        MiddleBottom_Cursed_List_Kill4.font = langFont;

        MiddleBottom_Cursed_List_League5.font = langFont;
        MiddleBottom_Cursed_List_Kill5.font = langFont;

        MiddleBottom_Cursed_TryButton.font = langFont;

        //Stage
        MiddleBottom_Contents_Stage_Name.font = langFont;

        MiddleBottom_Stage_BriefAndButton_rank_txt.font = langFont;
        MiddleBottom_Stage_BriefAndButton_MaxStage.font = langFont;


        MiddleBottom_Stage_BriefAndButton_term2_txt.font = langFont;
        MiddleBottom_Stage_BriefAndButton_term2_time.font = langFont;

        MiddleBottom_Stage_BriefAndButton_ButtonRule_Text.font = langFont;
        MiddleBottom_Stage_BriefAndButton_BattleRecord_Text.font = langFont;
        MiddleBottom_Stage_BriefAndButton_Honor_Text.font = langFont;
        MiddleBottom_Stage_BriefAndButton_Rank_Text.font = langFont;
        MiddleBottom_Stage_BriefAndButton_LeagueCount.font = langFont;


        MiddleBottom_Stage_List_Title.font = langFont;
        MiddleBottom_Stage_List_League_Title.font = langFont;
        MiddleBottom_Stage_List_Stage_Title.font = langFont;


        MiddleBottom_Stage_List_League1.font = langFont;
        MiddleBottom_Stage_List_Stage1.font = langFont;

        MiddleBottom_Stage_List_League2.font = langFont;
        MiddleBottom_Stage_List_Stage2.font = langFont;

        MiddleBottom_Stage_List_League3.font = langFont;
        MiddleBottom_Stage_List_Stage3.font = langFont;

        MiddleBottom_Stage_List_League4.font = langFont;
        MiddleBottom_Stage_List_Stage4.font = langFont;

        MiddleBottom_Stage_List_League5.font = langFont;
        MiddleBottom_Stage_List_Stage5.font = langFont;

        MiddleBottom_Stage_Explain.font = langFont;
        //Round
        MiddleBottom_Round_Name.font = langFont;
        MiddleBottom_Round_BriefAndButton_rank_txt.font = langFont;
        MiddleBottom_Round_BriefAndButton_BattlePoint.font = langFont;
        MiddleBottom_Round_BriefAndButton_BattleCarrier.font = langFont;
        MiddleBottom_Round_BriefAndButton_try_count_txt.font = langFont;
        MiddleBottom_Round_BriefAndButton_try_count_value.font = langFont;
        MiddleBottom_Round_BriefAndButton_try_count_time.font = langFont;
        MiddleBottom_Round_BriefAndButton_term1_txt.font = langFont;
        MiddleBottom_Round_BriefAndButton_term1_time.font = langFont;
        MiddleBottom_Round_BriefAndButton_term2_txt.font = langFont;
        MiddleBottom_Round_BriefAndButton_term2_time.font = langFont;
        MiddleBottom_Round_BriefAndButton_ButtonRule_Text.font = langFont;
        MiddleBottom_Round_BriefAndButton_BattleRecord_Text.font = langFont;
        MiddleBottom_Round_BriefAndButton_Honor_Text.font = langFont;
        MiddleBottom_Round_BriefAndButton_Rank_Text.font = langFont;
        MiddleBottom_Round_BriefAndButton_LeagueCount.font = langFont;
        MiddleBottom_Round_Tab_RedButton_value.font = langFont;
        MiddleBottom_Round_Tab_SetButton_value.font = langFont;

        MiddleBottom_Round_List_Detail_Name.font = langFont;
        MiddleBottom_Round_List_Detail_BattlePoint.font = langFont;
        MiddleBottom_Round_List_Detail_try_button_txt.font = langFont;
        MiddleBottom_Round_List_Detail_rank_txt.font = langFont;
        MiddleBottom_Round_List_Detail_rank_rank_value.font = langFont;

        MiddleBottom_Round_List_Detail_Name2.font = langFont;
        MiddleBottom_Round_List_Detail_BattlePoint2.font = langFont;
        MiddleBottom_Round_List_Detail_try_button_txt2.font = langFont;
        MiddleBottom_Round_List_Detail_rank_txt2.font = langFont;
        MiddleBottom_Round_List_Detail_rank_rank_value2.font = langFont;

        MiddleBottom_Round_List_Detail_Name3.font = langFont;
        MiddleBottom_Round_List_Detail_BattlePoint3.font = langFont;
        MiddleBottom_Round_List_Detail_try_button_txt3.font = langFont;
        MiddleBottom_Round_List_Detail_rank_txt3.font = langFont;
        MiddleBottom_Round_List_Detail_rank_rank_value3.font = langFont;

        MiddleBottom_Round_List_Detail_Name4.font = langFont;
        MiddleBottom_Round_List_Detail_BattlePoint4.font = langFont;
        MiddleBottom_Round_List_Detail_try_button_txt4.font = langFont;
        MiddleBottom_Round_List_Detail_rank_txt4.font = langFont;
        MiddleBottom_Round_List_Detail_rank_rank_value4.font = langFont;

        MiddleBottom_Round_List_Detail_Name5.font = langFont;
        MiddleBottom_Round_List_Detail_BattlePoint5.font = langFont;
        MiddleBottom_Round_List_Detail_try_button_txt5.font = langFont;
        MiddleBottom_Round_List_Detail_rank_txt5.font = langFont;
        MiddleBottom_Round_List_Detail_rank_rank_value5.font = langFont;



        //Dante
        MiddleBottom_Contents_Dante_Name.font = langFont;
        MiddleBottom_Dante_BriefAndButton_rank_txt.font = langFont;
        MiddleBottom_Dante_BriefAndButton_BattlePoint.font = langFont;
        MiddleBottom_Dante_BriefAndButton_try_count_txt.font = langFont;
        MiddleBottom_Dante_BriefAndButton_try_count_value.font = langFont;
        MiddleBottom_Dante_BriefAndButton_try_count_time.font = langFont;
        MiddleBottom_Dante_BriefAndButton_ButtonRule_Text.font = langFont;
        MiddleBottom_Dante_BriefAndButton_BattleRecord_Text.font = langFont;
        MiddleBottom_Dante_BriefAndButton_Rank_Text.font = langFont;


        //Quick Menu SetFont
        QuickMenu_Monster_OrderHealer.font = langFont;
        QuickMenu_Monster_OrderMagician.font = langFont;
        QuickMenu_Monster_OrderLongDistance.font = langFont;
        QuickMenu_Monster_OrderNearDistance.font = langFont;
        QuickMenu_Monster_OrderTanker.font = langFont;
        QuickMenu_Monster_OrderReinforce.font = langFont;
        QuickMenu_Monster_OrderGrade.font = langFont;
        QuickMenu_Monster_OrderAttckPower.font = langFont;
        QuickMenu_Monster_AllMonsterReinforce.font = langFont;
        QuickMenu_Monster_AllMonsterLevelUp.font = langFont;
        QuickMenu_Monster_GotoBottom.font = langFont;
        QuickMenu_Monster_GotoTop.font = langFont;

        QuickMenu_Mine_AllMonsterUse.font = langFont;
        QuickMenu_Mine_AllMineReinforce.font = langFont;
        QuickMenu_Mine_AllMineUpgrade.font = langFont;
        QuickMenu_Mine_GotoBottom.font = langFont;
        QuickMenu_Mine_GotoTop.font = langFont;



        QuickMenu_Relic_SortByOption.font = langFont;
        QuickMenu_Relic_SortByGrade.font = langFont;
        QuickMenu_Relic_GotoBottom.font = langFont;
        QuickMenu_Relic_GotoTop.font = langFont;


        QuickMenu_Dungeon_AllMonsterUse.font = langFont;
        QuickMenu_Dungeon_AllStart.font = langFont;
        QuickMenu_Dungeon_AllReward.font = langFont;
        QuickMenu_Dungeon_GotoBottom.font = langFont;
        QuickMenu_Dungeon_GotoTop.font = langFont;


        // These are the victory, defeat and cursed mine finish popup labels. Their position in
        // this sequence matters only in deciding which labels an earlier exception would leave on
        // the old font.
        InBoxContent_Text_Victory.font = langFont;
        InBoxContent_value_Victory.font = langFont;
        Ok_Text_Victory.font = langFont;


        InBoxContent_Text_Defeat.font = langFont;
        Ok_Text_Defeat.font = langFont;

        InBoxContent_Text_CurseFinish.font = langFont;
        InBoxContent_value_CurseFinish.font = langFont;
        InBoxContent_value_title_CurseFinish.font = langFont;
        Ok_Text_CurseFinish.font = langFont;





        //MonsterInfo SetFont
        TitleObj_Name.font = langFont;
        InBox_SoulLv.font = langFont;

        SkillBar_Slot1_Value.font = langFont;
        SkillBar_Slot2_Value.font = langFont;
        SkillBar_Slot3_Value.font = langFont;

        Scroll_CharExp_Title.font = langFont;
        Scroll_CharExp_Exp.font = langFont;


        Scroll_SkillExp0_Title.font = langFont;
        Scroll_SkillExp0_Exp.font = langFont;


        Scroll_SkillExp1_Title.font = langFont;
        Scroll_SkillExp1_Exp.font = langFont;

        Scroll_SkillExp2_Title.font = langFont;
        Scroll_SkillExp2_Exp.font = langFont;


        Bottom_Button1_value.font = langFont;
        Bottom_Button2_value.font = langFont;
        Bottom_Button3_value.font = langFont;
        Bottom_SlotMove.font = langFont;
        Bottom_Sell_value.font = langFont;



        //MonsterInfoBook SetFont
        Book_TitleObj_Name.font = langFont;
        Book_InBox_SoulLv.font = langFont;

        Book_SkillBar_Slot1_Value.font = langFont;
        Book_SkillBar_Slot2_Value.font = langFont;
        Book_SkillBar_Slot3_Value.font = langFont;

        Book_Scroll_CharExp_Title.font = langFont;
        Book_Scroll_CharExp_Exp.font = langFont;


        Book_Scroll_SkillExp0_Title.font = langFont;
        Book_Scroll_SkillExp0_Exp.font = langFont;


        Book_Scroll_SkillExp1_Title.font = langFont;
        Book_Scroll_SkillExp1_Exp.font = langFont;



        Book_Scroll_SkillExp2_Title.font = langFont;
        Book_Scroll_SkillExp2_Exp.font = langFont;

        //SkillUpgrade SetFont
        SkillUpgrade_Left_lv.font = langFont;
        SkillUpgrade_Left_value.font = langFont;
        SkillUpgrade_Right_lv.font = langFont;
        SkillUpgrade_Right_value.font = langFont;
        SkillUpgrade_Exp.font = langFont;
        SkillUpgrade_cost_value.font = langFont;
        SkillUpgrade_Ok_Text.font = langFont;


        //SmithyManufacture SetFont
        SmithyManufacture_Title_Name.font = langFont;
        SmithyManufacture_UpBar_value.font = langFont;
        SmithyManufacture_Item_name.font = langFont;
        SmithyManufacture_Item_upInfo_value.font = langFont;
        SmithyManufacture_Material_txt.font = langFont;
        SmithyManufacture_Material_value_X.font = langFont;
        SmithyManufacture_Material_value.font = langFont;
        SmithyManufacture_PlusMinus_value_txt.font = langFont;
        SmithyManufacture_MakeButton_Click_Text.font = langFont;

        SmithyManufacture_Bottom_Item1_name.font = langFont;
        SmithyManufacture_Bottom_Item2_name.font = langFont;
        SmithyManufacture_Bottom_Item3_name.font = langFont;

        //SmithyUpgrade SetFont
        SmithyUpgrade_Title_Name.font = langFont;
        SmithyUpgrade_UpBar_value.font = langFont;
        SmithyUpgrade_up_point1.font = langFont;
        SmithyUpgrade_up_point2.font = langFont;
        SmithyUpgrade_ItemLeft_value.font = langFont;
        SmithyUpgrade_ItemRight_value.font = langFont;
        SmithyUpgrade_bar_info_value.font = langFont;
        SmithyUpgrade_Exp.font = langFont;
        SmithyUpgrade_Try_1_Button_Text.font = langFont;
        SmithyUpgrade_Try_10_Button_Text.font = langFont;

        SmithyUpgradeSuccess_Exp_Text.font = langFont;
        SmithyUpgradeSuccess_Ok_Text.font = langFont;


        // The settings, option, push, mailbox and coupon popups close the sequence, so an
        // unassigned label anywhere earlier in the method leaves all of these on the previous
        // font.
        Setting_Title_Name.font = langFont;
        Setting_SettingList_MyInfo.font = langFont;
        Setting_SettingList_ServerChange.font = langFont;
        Setting_SettingList_Review.font = langFont;

        Setting_SettingList_CS.font = langFont;

        Setting_SettingList_Save.font = langFont;
        Setting_SettingList_Load.font = langFont;
        Setting_SettingList_Language.font = langFont;
        Setting_SettingList_Help.font = langFont;
        Setting_SettingList_ScreenSaver.font = langFont;
        Setting_SettingList_Notice.font = langFont;
        Setting_SettingList_Push.font = langFont;
        Setting_SettingList_BGM.font = langFont;
        Setting_SettingList_FX.font = langFont;

        Setting_SettingList_Coupon.font = langFont;

        Setting_SettingList_GameOption.font = langFont;
        Setting_SettingList_Achive.font = langFont;

        Setting_SettingList_Rank.font = langFont;
        Setting_SettingList_Login.font = langFont;
        Setting_SettingList_Relation.font = langFont;
        Setting_SettingList_Community.font = langFont;

        PopupGameOption_Toggl1_Label.font = langFont;
        PopupGameOption_Toggl2_Label.font = langFont;
        PopupGameOption_Toggl3_Label.font = langFont;
        PopupGameOption_Ok.font = langFont;

        PopupPush_Toggl1_Label.font = langFont;
        PopupPush_Toggl2_Label.font = langFont;

        PopupPush_Ok.font = langFont;

        MailBox_Title.font = langFont;
        MailBox_NoticeMsg.font = langFont;
        MailBox_DeleteAllReadMsg.font = langFont;

        MailRewardPop_Title.font = langFont;
        MailRewardPop_DayInfo.font = langFont;
        MailRewardPop_RewardTitle.font = langFont;
        MailRewardPop_RewardValue_1.font = langFont;
        MailRewardPop_RewardValue_2.font = langFont;
        MailRewardPop_RewardValue_3.font = langFont;
        MailRewardPop_RewardValue_4.font = langFont;
        MailRewardPop_Ok.font = langFont;
        MailRewardPop_Del.font = langFont;

        Coupon_Title.font = langFont;
        Coupon_Exp.font = langFont;
        Coupon_Msg1.font = langFont;
        Coupon_Msg2.font = langFont;
        Coupon_Msg3.font = langFont;
        Coupon_Msg4.font = langFont;
        Coupon_Ok.font = langFont;


        Coupon_CouponRewardPop_Msg_S.font = langFont;
        Coupon_CouponRewardPop_Msg_F.font = langFont;
        Coupon_CouponRewardPop_Ok.font = langFont;



    }


    /// <summary>
    /// Writes fixed captions into the labels and leaves value labels such as prices, levels and
    /// timers alone. Apart from SERVER, which is indexed by StatesCurrent.OPT_LANGUAGE, each string
    /// is read from a LanguageData table at a single fixed position. The labels therefore show
    /// whatever those tables hold at call time and change only when this runs again. An index past
    /// the end of its table throws and leaves the later labels unchanged.
    /// </summary>
    public void Text_Value_Setting_For_LM1()
    {
        // SERVER is indexed [language, server], so with OPT_LANGUAGE 1 and GetServerIndex()
        // returning 2 the label shows SERVER[1, 2]. Both indices must lie within the bounds of
        // their dimension.
        NameBar_server.text = LanguageData.SERVER[StatesCurrent.OPT_LANGUAGE, StatesCurrent.GetServerIndex()];

        //스테이지
        Stage_Stage.text = LanguageData.NORMALGAME_TEXT[86];

        //탑 텍스트
        DungeonTitle_Num_Name.text = LanguageData.DUNGEON_NAME[0];
        // ENDCONTENTS_TEXT[4] is shared by both record value titles, the cursed mine kill column
        // and the cursed finish popup prefix, so a change to that entry shows in all four places.
        TopRecord_Title.text = LanguageData.ENDCONTENTS_TEXT[2];
        TopRecord_ValueTitle.text = LanguageData.ENDCONTENTS_TEXT[4];
        CurrentReCord_ValueTitle.text = LanguageData.ENDCONTENTS_TEXT[4];

        //pvp 내 전투력 ,상대 전투력 텍스트
        PvpTitle_InfoPlayer_battleScore.text = LanguageData.ENDCONTENTS_TEXT[13];
        // The player and enemy battle score captions both read ENDCONTENTS_TEXT[13], which also
        // labels the battle point rows in PvP and Round.
        PvpTitle_InfoEnemy_battleScore.text = LanguageData.ENDCONTENTS_TEXT[13];

        //상점 몬스터 소환
        MiddleBottom_TextExp_content.text = LanguageData.HELP_MESSAGE[0];
        // The summon tab, red button and remain caption use NORMALGAME_TEXT 194, 36 and 38.
        // Entries 36 and 38 are written again for the relic header at the end of this method.
        MiddleBottom_Monster_Main_Tab_Summon_Text.text = LanguageData.NORMALGAME_TEXT[194];
        MiddleBottom_Monster_Buy_RedButton_Text.text = LanguageData.NORMALGAME_TEXT[36];
        MiddleBottom_Monster_Buy_RemainTxt.text = LanguageData.NORMALGAME_TEXT[38];

        //상점 구슬 간판
        MiddleBottom_Relics_Main_RelicsBuyButton_Txt.text = LanguageData.NORMALGAME_TEXT[205];
        // NORMALGAME_TEXT[18] is the shared stat-increase caption, assigned here and again to the
        // skill academy and devil altar panels.
        MiddleBottom_Relics_Main_StatUpInfo_Txt.text = LanguageData.NORMALGAME_TEXT[18];

        //마을 마우스 오버 텍스트
        MiddleBottom_Town_RebirthButton_Text.text = LanguageData.NORMALGAME_TEXT[208];

        // The building captions run from NORMALGAME_TEXT 209 to 213 for guild through dungeon,
        // after 208 for the rebirth button.
        MiddleBottom_Town_GuildBack_Text.text = LanguageData.NORMALGAME_TEXT[209];
        MiddleBottom_Town_TranningBack_Text.text = LanguageData.NORMALGAME_TEXT[210];
        MiddleBottom_Town_SkillAcademyBack_Text.text = LanguageData.NORMALGAME_TEXT[211];
        MiddleBottom_Town_SmithMainBack_Text.text = LanguageData.NORMALGAME_TEXT[212];
        MiddleBottom_Town_DungeonBack_Text.text = LanguageData.NORMALGAME_TEXT[213];
        MiddleBottom_Town_GarageBack_Text.text = LanguageData.NORMALGAME_TEXT[340];

        MiddleBottom_Town_DemonBack_Text.text = LanguageData.NORMALGAME_TEXT[341];
        MiddleBottom_Town_RuinsBack_Text.text = LanguageData.NORMALGAME_TEXT[342];
        MiddleBottom_Town_GameCenterBack_Text.text = LanguageData.NORMALGAME_TEXT[365];

        //마을 마우스 오버 팝업 으로 재시작 부분
        MiddleBottom_Town_RebirthChoice_Info1.text = LanguageData.NORMALGAME_TEXT[245];
        // The rebirth choice captions take consecutive entries 246 to 251 after 245 above, one per
        // label in this order.
        MiddleBottom_Town_RebirthChoice_Info2_1.text = LanguageData.NORMALGAME_TEXT[246];
        MiddleBottom_Town_RebirthChoice_Type1_Text1.text = LanguageData.NORMALGAME_TEXT[247];
        MiddleBottom_Town_RebirthChoice_Type1_Text2.text = LanguageData.NORMALGAME_TEXT[248];
        MiddleBottom_Town_RebirthChoice_Type2_Text1.text = LanguageData.NORMALGAME_TEXT[249];
        MiddleBottom_Town_RebirthChoice_Type2_Text2.text = LanguageData.NORMALGAME_TEXT[250];
        MiddleBottom_Town_RebirthChoice_Type3_Text1.text = LanguageData.NORMALGAME_TEXT[251];

        //마을 수련부분
        MiddleBottom_Town_Training_CommitAllButton_Text.text = LanguageData.NORMALGAME_TEXT[11];

        //마을 학습부분
        MiddleBottom_Town_SkillAcademy_IncreaseStatInfo_Text.text = LanguageData.NORMALGAME_TEXT[18];

        //마을 대장간
        MiddleBottom_Town_SmithMain_Tab_TxtField_txt1.text = LanguageData.NORMALGAME_TEXT[268];
        // The sell button shares NORMALGAME_TEXT[8] with the monster info sell label, and the make
        // button shares 228 with the smithy manufacture popup.
        MiddleBottom_Town_SmithMain_SellToggle_Label.text = LanguageData.NORMALGAME_TEXT[227];
        MiddleBottom_Town_SmithMain_SellButton_Text.text = LanguageData.NORMALGAME_TEXT[8];
        MiddleBottom_Town_SmithMain_MakeButton_Text.text = LanguageData.NORMALGAME_TEXT[228];
        MiddleBottom_Town_SmithMain_ReinforceButton_Text.text = LanguageData.NORMALGAME_TEXT[229];

        //마을 던전
        MiddleBottom_Town_Dungeon_Tab_TxtField_txt1.text = LanguageData.NORMALGAME_TEXT[243];

        //마을 차고부분
        MiddleBottom_Town_Garage_Tab_TxtField_txt1.text = LanguageData.NORMALGAME_TEXT[343];

        //마을 마수의 분수대
        MiddleBottom_Town_DevilAltar_IncreaseStatInfo_Text.text = LanguageData.NORMALGAME_TEXT[18];
        // Entry order differs from field order here: the content takes 357, yet the normal and ad
        // captions take the lower entries 347 and 348.
        MiddleBottom_Town_DevilAltar_TopBg_Content.text = LanguageData.NORMALGAME_TEXT[357];
        MiddleBottom_Town_DevilAltar_TopBg_Normal_Exp.text = LanguageData.NORMALGAME_TEXT[347];
        MiddleBottom_Town_DevilAltar_TopBg_Ads_Exp.text = LanguageData.NORMALGAME_TEXT[348];

        //마을 저주받은 광산
        MiddleBottom_Town_Ruins_Tab_TxtField_txt1.text = LanguageData.NORMALGAME_TEXT[377];

        //콘텐츠 Main
        MiddleBottom_Contents_Tab_ViewRankButton_txt.text = LanguageData.ENDCONTENTS_TEXT[7];
        // The KindPVP red button and remain caption reuse ENDCONTENTS_TEXT[33] and
        // NORMALGAME_TEXT[38], the same pair as the PvP tab and the monster purchase header.
        MiddleBottom_Contents_KindPVP_RedButton_value.text = LanguageData.ENDCONTENTS_TEXT[33];
        MiddleBottom_Contents_KindPVP_RemainTxt.text = LanguageData.NORMALGAME_TEXT[38];

        //콘텐츠 PVP
        MiddleBottom_Contents_BriefAndButton_rank_txt.text = LanguageData.ENDCONTENTS_TEXT[12];
        // In the PvP summary captions, term1 and term2 take ENDCONTENTS_TEXT[0] and [1], the first
        // two entries of that table.
        MiddleBottom_Contents_BriefAndButton_BattlePoint.text = LanguageData.ENDCONTENTS_TEXT[13];
        MiddleBottom_Contents_BriefAndButton_BattleCarrier.text = LanguageData.ENDCONTENTS_TEXT[16];
        MiddleBottom_Contents_BriefAndButton_try_count_txt.text = LanguageData.ENDCONTENTS_TEXT[14];
        MiddleBottom_Contents_BriefAndButton_term1_txt.text = LanguageData.ENDCONTENTS_TEXT[0];
        MiddleBottom_Contents_BriefAndButton_term2_txt.text = LanguageData.ENDCONTENTS_TEXT[1];
        MiddleBottom_Contents_BriefAndButton_ButtonRule_Text.text = LanguageData.ENDCONTENTS_TEXT[34];
        MiddleBottom_Contents_BriefAndButton_BattleRecord_Text.text = LanguageData.ENDCONTENTS_TEXT[35];
        MiddleBottom_Contents_BriefAndButton_Honor_Text.text = LanguageData.ENDCONTENTS_TEXT[36];
        MiddleBottom_Contents_BriefAndButton_Rank_Text.text = LanguageData.ENDCONTENTS_TEXT[37];
        MiddleBottom_Contents_Tab_RedButton_value.text = LanguageData.ENDCONTENTS_TEXT[33];
        MiddleBottom_Contents_Tab_RemainTime_RemainTxt.text = LanguageData.NORMALGAME_TEXT[38];
        // Each of the five opponent rows receives the same three captions, so a sixth row would
        // need three more lines here and five in SetFont.
        MiddleBottom_Contents_List_Detail_BattlePoint.text = LanguageData.ENDCONTENTS_TEXT[13];
        MiddleBottom_Contents_List_Detail_try_button_txt.text = LanguageData.ENDCONTENTS_TEXT[22];
        MiddleBottom_Contents_List_Detail_rank_txt.text = LanguageData.ENDCONTENTS_TEXT[12];
        MiddleBottom_Contents_List_Detail_BattlePoint2.text = LanguageData.ENDCONTENTS_TEXT[13];
        MiddleBottom_Contents_List_Detail_try_button_txt2.text = LanguageData.ENDCONTENTS_TEXT[22];
        MiddleBottom_Contents_List_Detail_rank_txt2.text = LanguageData.ENDCONTENTS_TEXT[12];
        MiddleBottom_Contents_List_Detail_BattlePoint3.text = LanguageData.ENDCONTENTS_TEXT[13];
        MiddleBottom_Contents_List_Detail_try_button_txt3.text = LanguageData.ENDCONTENTS_TEXT[22];
        MiddleBottom_Contents_List_Detail_rank_txt3.text = LanguageData.ENDCONTENTS_TEXT[12];
        MiddleBottom_Contents_List_Detail_BattlePoint4.text = LanguageData.ENDCONTENTS_TEXT[13];
        MiddleBottom_Contents_List_Detail_try_button_txt4.text = LanguageData.ENDCONTENTS_TEXT[22];
        MiddleBottom_Contents_List_Detail_rank_txt4.text = LanguageData.ENDCONTENTS_TEXT[12];
        MiddleBottom_Contents_List_Detail_BattlePoint5.text = LanguageData.ENDCONTENTS_TEXT[13];
        MiddleBottom_Contents_List_Detail_try_button_txt5.text = LanguageData.ENDCONTENTS_TEXT[22];
        MiddleBottom_Contents_List_Detail_rank_txt5.text = LanguageData.ENDCONTENTS_TEXT[12];

        //콘텐츠 CursedMine
        MiddleBottom_Cursed_BriefAndButton_rank_txt.text = LanguageData.ENDCONTENTS_TEXT[12];
        // BattleCarrier takes ENDCONTENTS_TEXT[2] here, rather than 16 as in PvP and Round.
        MiddleBottom_Cursed_BriefAndButton_BattlePoint.text = LanguageData.ENDCONTENTS_TEXT[13];
        MiddleBottom_Cursed_BriefAndButton_BattleCarrier.text = LanguageData.ENDCONTENTS_TEXT[2];

        MiddleBottom_Cursed_BriefAndButton_try_count_txt.text = LanguageData.ENDCONTENTS_TEXT[14];
        MiddleBottom_Cursed_BriefAndButton_term2_txt.text = LanguageData.ENDCONTENTS_TEXT[1];

        MiddleBottom_Cursed_BriefAndButton_ButtonRule_Text.text = LanguageData.ENDCONTENTS_TEXT[34];
        MiddleBottom_Cursed_BriefAndButton_BattleRecord_Text.text = LanguageData.ENDCONTENTS_TEXT[35];
        MiddleBottom_Cursed_BriefAndButton_Honor_Text.text = LanguageData.ENDCONTENTS_TEXT[36];
        MiddleBottom_Cursed_BriefAndButton_Rank_Text.text = LanguageData.ENDCONTENTS_TEXT[37];

        MiddleBottom_Cursed_List_Title.text = LanguageData.ENDCONTENTS_TEXT[17];
        // The league column header 105 and the title 17 are shared with the stage ranking table,
        // and the kill column reuses entry 4.
        MiddleBottom_Cursed_List_League_Title.text = LanguageData.ENDCONTENTS_TEXT[105];
        MiddleBottom_Cursed_List_Kill_Title.text = LanguageData.ENDCONTENTS_TEXT[4];


        MiddleBottom_Cursed_TryButton.text = LanguageData.ENDCONTENTS_TEXT[22];

        //콘텐츠 Stage
        MiddleBottom_Contents_Stage_Name.text = LanguageData.ENDCONTENTS_TEXT[23];
        // MaxStage takes ENDCONTENTS_TEXT[102]. The stage panel declares no battle point or try
        // count captions.
        MiddleBottom_Stage_BriefAndButton_rank_txt.text = LanguageData.ENDCONTENTS_TEXT[12];
        MiddleBottom_Stage_BriefAndButton_MaxStage.text = LanguageData.ENDCONTENTS_TEXT[102];


        MiddleBottom_Stage_BriefAndButton_term2_txt.text = LanguageData.ENDCONTENTS_TEXT[1];

        MiddleBottom_Stage_BriefAndButton_ButtonRule_Text.text = LanguageData.ENDCONTENTS_TEXT[34];
        MiddleBottom_Stage_BriefAndButton_BattleRecord_Text.text = LanguageData.ENDCONTENTS_TEXT[35];
        MiddleBottom_Stage_BriefAndButton_Honor_Text.text = LanguageData.ENDCONTENTS_TEXT[36];
        MiddleBottom_Stage_BriefAndButton_Rank_Text.text = LanguageData.ENDCONTENTS_TEXT[37];


        MiddleBottom_Stage_List_Title.text = LanguageData.ENDCONTENTS_TEXT[17];
        MiddleBottom_Stage_List_League_Title.text = LanguageData.ENDCONTENTS_TEXT[105];
        MiddleBottom_Stage_List_Stage_Title.text = LanguageData.ENDCONTENTS_TEXT[6];

        MiddleBottom_Stage_Explain.text = LanguageData.ENDCONTENTS_TEXT[97];

        //콘텐츠 Round
        MiddleBottom_Round_Name.text = LanguageData.ENDCONTENTS_TEXT[25];
        // The round captions match PvP entry for entry, except for the name and the SetButton
        // caption below.
        MiddleBottom_Round_BriefAndButton_rank_txt.text = LanguageData.ENDCONTENTS_TEXT[12];
        MiddleBottom_Round_BriefAndButton_BattlePoint.text = LanguageData.ENDCONTENTS_TEXT[13];
        MiddleBottom_Round_BriefAndButton_BattleCarrier.text = LanguageData.ENDCONTENTS_TEXT[16];
        MiddleBottom_Round_BriefAndButton_try_count_txt.text = LanguageData.ENDCONTENTS_TEXT[14];
        MiddleBottom_Round_BriefAndButton_term1_txt.text = LanguageData.ENDCONTENTS_TEXT[0];
        MiddleBottom_Round_BriefAndButton_term2_txt.text = LanguageData.ENDCONTENTS_TEXT[1];
        MiddleBottom_Round_BriefAndButton_ButtonRule_Text.text = LanguageData.ENDCONTENTS_TEXT[34];
        MiddleBottom_Round_BriefAndButton_BattleRecord_Text.text = LanguageData.ENDCONTENTS_TEXT[35];
        MiddleBottom_Round_BriefAndButton_Honor_Text.text = LanguageData.ENDCONTENTS_TEXT[36];
        MiddleBottom_Round_BriefAndButton_Rank_Text.text = LanguageData.ENDCONTENTS_TEXT[37];
        MiddleBottom_Round_Tab_RedButton_value.text = LanguageData.ENDCONTENTS_TEXT[33];
        // SetButton is the only label in this method that reads ENDCONTENTS_TEXT[65].
        MiddleBottom_Round_Tab_SetButton_value.text = LanguageData.ENDCONTENTS_TEXT[65];
        MiddleBottom_Round_List_Detail_BattlePoint.text = LanguageData.ENDCONTENTS_TEXT[13];
        MiddleBottom_Round_List_Detail_try_button_txt.text = LanguageData.ENDCONTENTS_TEXT[22];
        MiddleBottom_Round_List_Detail_rank_txt.text = LanguageData.ENDCONTENTS_TEXT[12];
        MiddleBottom_Round_List_Detail_BattlePoint2.text = LanguageData.ENDCONTENTS_TEXT[13];
        MiddleBottom_Round_List_Detail_try_button_txt2.text = LanguageData.ENDCONTENTS_TEXT[22];
        MiddleBottom_Round_List_Detail_rank_txt2.text = LanguageData.ENDCONTENTS_TEXT[12];
        MiddleBottom_Round_List_Detail_BattlePoint3.text = LanguageData.ENDCONTENTS_TEXT[13];
        MiddleBottom_Round_List_Detail_try_button_txt3.text = LanguageData.ENDCONTENTS_TEXT[22];
        MiddleBottom_Round_List_Detail_rank_txt3.text = LanguageData.ENDCONTENTS_TEXT[12];
        MiddleBottom_Round_List_Detail_BattlePoint4.text = LanguageData.ENDCONTENTS_TEXT[13];
        MiddleBottom_Round_List_Detail_try_button_txt4.text = LanguageData.ENDCONTENTS_TEXT[22];
        MiddleBottom_Round_List_Detail_rank_txt4.text = LanguageData.ENDCONTENTS_TEXT[12];
        MiddleBottom_Round_List_Detail_BattlePoint5.text = LanguageData.ENDCONTENTS_TEXT[13];
        MiddleBottom_Round_List_Detail_try_button_txt5.text = LanguageData.ENDCONTENTS_TEXT[22];
        MiddleBottom_Round_List_Detail_rank_txt5.text = LanguageData.ENDCONTENTS_TEXT[12];

        //콘텐츠 Dante
        MiddleBottom_Contents_Dante_Name.text = LanguageData.ENDCONTENTS_TEXT[27];
        // Dante declares no honor button, so its button captions are 34, 35 and 37.
        MiddleBottom_Dante_BriefAndButton_rank_txt.text = LanguageData.ENDCONTENTS_TEXT[12];
        MiddleBottom_Dante_BriefAndButton_BattlePoint.text = LanguageData.ENDCONTENTS_TEXT[13];
        MiddleBottom_Dante_BriefAndButton_try_count_txt.text = LanguageData.ENDCONTENTS_TEXT[14];
        MiddleBottom_Dante_BriefAndButton_ButtonRule_Text.text = LanguageData.ENDCONTENTS_TEXT[34];
        MiddleBottom_Dante_BriefAndButton_BattleRecord_Text.text = LanguageData.ENDCONTENTS_TEXT[35];
        MiddleBottom_Dante_BriefAndButton_Rank_Text.text = LanguageData.ENDCONTENTS_TEXT[37];

        //QuickMenu_Monster
        QuickMenu_Monster_OrderHealer.text = LanguageData.NORMALGAME_TEXT[180];
        // The monster sort captions descend one entry per field from 180.
        QuickMenu_Monster_OrderMagician.text = LanguageData.NORMALGAME_TEXT[179];
        QuickMenu_Monster_OrderLongDistance.text = LanguageData.NORMALGAME_TEXT[178];
        QuickMenu_Monster_OrderNearDistance.text = LanguageData.NORMALGAME_TEXT[177];
        QuickMenu_Monster_OrderTanker.text = LanguageData.NORMALGAME_TEXT[176];
        QuickMenu_Monster_OrderReinforce.text = LanguageData.NORMALGAME_TEXT[175];
        QuickMenu_Monster_OrderGrade.text = LanguageData.NORMALGAME_TEXT[174];
        QuickMenu_Monster_OrderAttckPower.text = LanguageData.NORMALGAME_TEXT[288];
        QuickMenu_Monster_AllMonsterReinforce.text = LanguageData.NORMALGAME_TEXT[173];
        QuickMenu_Monster_AllMonsterLevelUp.text = LanguageData.NORMALGAME_TEXT[172];
        QuickMenu_Monster_GotoBottom.text = LanguageData.NORMALGAME_TEXT[171];
        QuickMenu_Monster_GotoTop.text = LanguageData.NORMALGAME_TEXT[170];

        //QuickMenu_Mine
        QuickMenu_Mine_AllMonsterUse.text = LanguageData.NORMALGAME_TEXT[186];
        // The mine actions descend from 186 to 182.
        QuickMenu_Mine_AllMineReinforce.text = LanguageData.NORMALGAME_TEXT[185];
        QuickMenu_Mine_AllMineUpgrade.text = LanguageData.NORMALGAME_TEXT[184];
        QuickMenu_Mine_GotoBottom.text = LanguageData.NORMALGAME_TEXT[183];
        QuickMenu_Mine_GotoTop.text = LanguageData.NORMALGAME_TEXT[182];

        //QuickMenu_Relic
        QuickMenu_Relic_SortByOption.text = LanguageData.NORMALGAME_TEXT[192];
        // The relic actions descend from 192 to 189.
        QuickMenu_Relic_SortByGrade.text = LanguageData.NORMALGAME_TEXT[191];
        QuickMenu_Relic_GotoBottom.text = LanguageData.NORMALGAME_TEXT[190];
        QuickMenu_Relic_GotoTop.text = LanguageData.NORMALGAME_TEXT[189];

        //QuickMenu_Dungeon
        QuickMenu_Dungeon_AllMonsterUse.text = LanguageData.NORMALGAME_TEXT[186];
        // Use-all, bottom and top repeat the mine entries 186, 183 and 182, and start-all and
        // reward-all take 318 and 319.
        QuickMenu_Dungeon_AllStart.text = LanguageData.NORMALGAME_TEXT[318];
        QuickMenu_Dungeon_AllReward.text = LanguageData.NORMALGAME_TEXT[319];
        QuickMenu_Dungeon_GotoBottom.text = LanguageData.NORMALGAME_TEXT[183];
        QuickMenu_Dungeon_GotoTop.text = LanguageData.NORMALGAME_TEXT[182];


        // The victory content takes ENDCONTENTS_TEXT[38]. The OK caption is NORMALGAME_TEXT[4], as
        // for each OK label in this method except MailRewardPop_Ok, which uses 9.
        InBoxContent_Text_Victory.text = LanguageData.ENDCONTENTS_TEXT[38];
        Ok_Text_Victory.text = LanguageData.NORMALGAME_TEXT[4];

        InBoxContent_Text_Defeat.text = LanguageData.ENDCONTENTS_TEXT[39];
        Ok_Text_Defeat.text = LanguageData.NORMALGAME_TEXT[4];

        InBoxContent_Text_CurseFinish.text = LanguageData.ENDCONTENTS_TEXT[71];
        // The value title is the entry followed by " : ", so an entry "A" yields "A : " with a
        // trailing space.
        InBoxContent_value_title_CurseFinish.text = LanguageData.ENDCONTENTS_TEXT[4] + " : ";
        Ok_Text_CurseFinish.text = LanguageData.NORMALGAME_TEXT[4];

        //MonsterInfo
        Scroll_CharExp_Title.text = LanguageData.NORMALGAME_TEXT[196];
        // The character and three skill experience titles use consecutive entries 196 to 199.
        Scroll_SkillExp0_Title.text = LanguageData.NORMALGAME_TEXT[197];
        Scroll_SkillExp1_Title.text = LanguageData.NORMALGAME_TEXT[198];
        Scroll_SkillExp2_Title.text = LanguageData.NORMALGAME_TEXT[199];
        Bottom_Sell_value.text = LanguageData.NORMALGAME_TEXT[8];

        //MonsterInfoBook
        Book_Scroll_CharExp_Title.text = LanguageData.NORMALGAME_TEXT[196];
        // The book popup reuses the same four entries as the monster info popup, so both read
        // alike.
        Book_Scroll_SkillExp0_Title.text = LanguageData.NORMALGAME_TEXT[197];
        Book_Scroll_SkillExp1_Title.text = LanguageData.NORMALGAME_TEXT[198];
        Book_Scroll_SkillExp2_Title.text = LanguageData.NORMALGAME_TEXT[199];

        //SkillUpgrade
        SkillUpgrade_Ok_Text.text = LanguageData.NORMALGAME_TEXT[4];

        //SmithyManufacture
        SmithyManufacture_Title_Name.text = LanguageData.NORMALGAME_TEXT[230];
        // The material caption 231 follows title 230, and the bottom item names take consecutive
        // entries 224 to 226 in field order.
        SmithyManufacture_Material_txt.text = LanguageData.NORMALGAME_TEXT[231];
        SmithyManufacture_MakeButton_Click_Text.text = LanguageData.NORMALGAME_TEXT[228];
        SmithyManufacture_Bottom_Item1_name.text = LanguageData.NORMALGAME_TEXT[224];
        SmithyManufacture_Bottom_Item2_name.text = LanguageData.NORMALGAME_TEXT[225];
        SmithyManufacture_Bottom_Item3_name.text = LanguageData.NORMALGAME_TEXT[226];

        //SmithyUpgrade
        SmithyUpgrade_Title_Name.text = LanguageData.NORMALGAME_TEXT[232];
        // The description takes 239, and the single and ten-try buttons take 233 and 234.
        SmithyUpgrade_Exp.text = LanguageData.NORMALGAME_TEXT[239];
        SmithyUpgrade_Try_1_Button_Text.text = LanguageData.NORMALGAME_TEXT[233];
        SmithyUpgrade_Try_10_Button_Text.text = LanguageData.NORMALGAME_TEXT[234];

        //SmithyUpgradeSuccess
        SmithyUpgradeSuccess_Exp_Text.text = LanguageData.NORMALGAME_TEXT[237];
        SmithyUpgradeSuccess_Ok_Text.text = LanguageData.NORMALGAME_TEXT[4];


        //Setting_Title_Name
        Setting_Title_Name.text = LanguageData.NORMALGAME_TEXT[110];
        // Setting captions 110 to 116 run in field order. Help and ScreenSaver continue at 119 and
        // 120, and Language, set further down, takes 118.
        Setting_SettingList_MyInfo.text = LanguageData.NORMALGAME_TEXT[111];
        Setting_SettingList_ServerChange.text = LanguageData.NORMALGAME_TEXT[112];
        Setting_SettingList_Review.text = LanguageData.NORMALGAME_TEXT[113];
        Setting_SettingList_CS.text = LanguageData.NORMALGAME_TEXT[114];

        Setting_SettingList_Save.text = LanguageData.NORMALGAME_TEXT[115];
        Setting_SettingList_Load.text = LanguageData.NORMALGAME_TEXT[116];
        Setting_SettingList_Help.text = LanguageData.NORMALGAME_TEXT[119];
        Setting_SettingList_ScreenSaver.text = LanguageData.NORMALGAME_TEXT[120];

        Setting_SettingList_Notice.text = LanguageData.NORMALGAME_TEXT[321];
        Setting_SettingList_Push.text = LanguageData.NORMALGAME_TEXT[303];

        Setting_SettingList_BGM.text = LanguageData.NORMALGAME_TEXT[121];
        Setting_SettingList_FX.text = LanguageData.NORMALGAME_TEXT[122];

        Setting_SettingList_Language.text = LanguageData.NORMALGAME_TEXT[118];

        Setting_SettingList_Coupon.text = LanguageData.NORMALGAME_TEXT[271];

        Setting_SettingList_GameOption.text = LanguageData.NORMALGAME_TEXT[284];
        Setting_SettingList_Achive.text = LanguageData.NORMALGAME_TEXT[279];

        Setting_SettingList_Rank.text = LanguageData.NORMALGAME_TEXT[280];
        Setting_SettingList_Login.text = LanguageData.NORMALGAME_TEXT[331];
        Setting_SettingList_Relation.text = LanguageData.NORMALGAME_TEXT[157];
        Setting_SettingList_Community.text = LanguageData.NORMALGAME_TEXT[375];

        // The three game option toggles use consecutive entries 285 to 287.
        PopupGameOption_Toggl1_Label.text = LanguageData.NORMALGAME_TEXT[285];
        PopupGameOption_Toggl2_Label.text = LanguageData.NORMALGAME_TEXT[286];
        PopupGameOption_Toggl3_Label.text = LanguageData.NORMALGAME_TEXT[287];
        PopupGameOption_Ok.text = LanguageData.NORMALGAME_TEXT[4];

        PopupPush_Toggl1_Label.text = LanguageData.NORMALGAME_TEXT[304];
        PopupPush_Toggl2_Label.text = LanguageData.NORMALGAME_TEXT[305];
        PopupPush_Ok.text = LanguageData.NORMALGAME_TEXT[4];

        // The mailbox captions use entries 155, 156 and 281.
        MailBox_Title.text = LanguageData.NORMALGAME_TEXT[155];
        MailBox_NoticeMsg.text = LanguageData.NORMALGAME_TEXT[156];
        MailBox_DeleteAllReadMsg.text = LanguageData.NORMALGAME_TEXT[281];

        MailRewardPop_Title.text = LanguageData.NORMALGAME_TEXT[282];
        // MailRewardPop_Ok uses NORMALGAME_TEXT[9], unlike the other OK labels here, which use
        // entry 4.
        MailRewardPop_Ok.text = LanguageData.NORMALGAME_TEXT[9];
        MailRewardPop_Del.text = LanguageData.NORMALGAME_TEXT[283];

        Coupon_Title.text = LanguageData.NORMALGAME_TEXT[271];
        // Coupon_Title shares 271 with the settings coupon entry, and the description and four
        // messages run from 272 to 276.
        Coupon_Exp.text = LanguageData.NORMALGAME_TEXT[272];

        Coupon_Msg1.text = LanguageData.NORMALGAME_TEXT[273];
        Coupon_Msg2.text = LanguageData.NORMALGAME_TEXT[274];
        Coupon_Msg3.text = LanguageData.NORMALGAME_TEXT[275];
        Coupon_Msg4.text = LanguageData.NORMALGAME_TEXT[276];
        Coupon_Ok.text = LanguageData.NORMALGAME_TEXT[4];

        // The success and failure messages take entries 277 and 278.
        Coupon_CouponRewardPop_Msg_S.text = LanguageData.NORMALGAME_TEXT[277];
        Coupon_CouponRewardPop_Msg_F.text = LanguageData.NORMALGAME_TEXT[278];
        Coupon_CouponRewardPop_Ok.text = LanguageData.NORMALGAME_TEXT[4];



        // These are the panel titles for PvP and cursed mine; the stage, round and Dante titles
        // were written earlier. All five reappear as list row names just below.
        MiddleBottom_Contents_Pvp_Name.text = LanguageData.ENDCONTENTS_TEXT[24];
        MiddleBottom_Contents_CursedMine_Name.text = LanguageData.ENDCONTENTS_TEXT[26];

        MiddleBottom_Contents_List1_Name.text = LanguageData.ENDCONTENTS_TEXT[24];
        // The time caption is NORMALGAME_TEXT[38], then " : ", then EndContent.PVP_TIME converted
        // to text, so an entry "R" with PVP_TIME 10 gives "R : 10". The value is read once here,
        // so a later change to PVP_TIME shows only after this method runs again.
        MiddleBottom_Contents_List1_TimeDay.text = LanguageData.NORMALGAME_TEXT[38] + " : " + EndContent.PVP_TIME;
        MiddleBottom_Contents_List1_TimeWeek.text = LanguageData.NORMALGAME_TEXT[38] + " : " + EndContent.PVP_TIME;
        MiddleBottom_Contents_List1_Exp.text = LanguageData.ENDCONTENTS_TEXT[29];
        MiddleBottom_Contents_List1_GetInButton_value.text = LanguageData.ENDCONTENTS_TEXT[8];

        MiddleBottom_Contents_List2_Name.text = LanguageData.ENDCONTENTS_TEXT[27];
        MiddleBottom_Contents_List2_TimeDay.text = LanguageData.NORMALGAME_TEXT[38] + " : " + EndContent.PVP_TIME;
        MiddleBottom_Contents_List2_TimeWeek.text = LanguageData.NORMALGAME_TEXT[38] + " : " + EndContent.PVP_TIME;
        // Rows 2 to 5 share NORMALGAME_TEXT[127] as their description, while row 1 uses
        // ENDCONTENTS_TEXT[29].
        MiddleBottom_Contents_List2_Exp.text = LanguageData.NORMALGAME_TEXT[127];
        MiddleBottom_Contents_List2_GetInButton_value.text = LanguageData.ENDCONTENTS_TEXT[8];

        MiddleBottom_Contents_List3_Name.text = LanguageData.ENDCONTENTS_TEXT[25];
        MiddleBottom_Contents_List3_Exp.text = LanguageData.NORMALGAME_TEXT[127];
        MiddleBottom_Contents_List3_GetInButton_value.text = LanguageData.ENDCONTENTS_TEXT[8];

        MiddleBottom_Contents_List4_Name.text = LanguageData.ENDCONTENTS_TEXT[23];
        MiddleBottom_Contents_List4_Exp.text = LanguageData.NORMALGAME_TEXT[127];
        // Row 4's enter button uses ENDCONTENTS_TEXT[98], while the other rows use entry 8.
        MiddleBottom_Contents_List4_GetInButton_value.text = LanguageData.ENDCONTENTS_TEXT[98];

        MiddleBottom_Contents_List5_Name.text = LanguageData.ENDCONTENTS_TEXT[26];
        MiddleBottom_Contents_List5_Exp.text = LanguageData.NORMALGAME_TEXT[127];
        MiddleBottom_Contents_List5_GetInButton_value.text = LanguageData.ENDCONTENTS_TEXT[8];


        // The relic red button and remain caption are written last, reusing the monster purchase
        // entries 36 and 38.
        MiddleBottom_Relics_Buy_RedButton.text = LanguageData.NORMALGAME_TEXT[36];
        MiddleBottom_Relics_Buy_RemainTxt.text = LanguageData.NORMALGAME_TEXT[38];
        

    }








}
