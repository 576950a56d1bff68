using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using ItemSelectGrids;

// 로비 메뉴 관리: 상단/중단/하단 패널, 탭 전환, 리스트 갱신, 타이머 표시, 우편 보상
public class Manager_Menu : Singleton<Manager_Menu>
{
    // 메인 탭 인덱스 (StatesMain.TAP 순서)
    public const int MAIN_TAP_INDEX_TOWN = 0;           // 몬스터
    public const int MAIN_TAP_INDEX_MINE = 1;
    public const int MAIN_TAP_INDEX_RELICS = 2;
    public const int MAIN_TAP_INDEX_TOWN_INSIDE = 3;    // 마을
    public const int MAIN_TAP_INDEX_CONTENTS = 4;
    public const int MAIN_TAP_INDEX_SHOP = 5;
    public const int MAIN_TAP_INDEX_LIVE_NOW = 6;

    // 마을 서브 탭 인덱스 (StatesMain.TAP_TOWN 순서)
    public const int TOWN_SUB_TAP_INDEX_HOME = 0;
    public const int TOWN_SUB_TAP_INDEX_INTERIOR = 1;
    public const int TOWN_SUB_TAP_INDEX_GUILD = 2;
    public const int TOWN_SUB_TAP_INDEX_TRAININGCAMP = 3;
    public const int TOWN_SUB_TAP_INDEX_SKILLACADEMY = 4;
    public const int TOWN_SUB_TAP_INDEX_BLACKSMITH = 5;
    public const int TOWN_SUB_TAP_INDEX_DUNGEON = 6;
    public const int TOWN_SUB_TAP_INDEX_KARMA_SHOP = 7;
    public const int TOWN_SUB_TAP_INDEX_GARAGE = 8;

    public enum MainMenu { Monster = 0, Mine, Relics, Rebirth, Contents, Shop }

    // 상단, 좌측, 공통 정보
    public Top_GameObject Top_GameObject;
    public Middle_Top_GameObject Middle_Top_GameObject;
    public LeftSide_GameObject LeftSide_GameObject;
    public CommonInfo_GameObject CommonInfo_GameObject;
    public Bottom_MainMenu_GameObject Bottom_MainMenu_GameObject;
    public QuickMenu QuickMenu;
    public TextExp TextExp;

    // 중단 패널 (메인 탭 순서)
    public Monster_GameObject MiddleBottom_Monster;
    public Mine_GameObject MiddleBottom_Mine;
    public Relics_GameObject MiddleBottom_Relics;
    public Town_GameObject MiddleBottom_Town;
    public Contents_GameObject MiddleBottom_Contents;
    public Shop_GameObject MiddleBottom_Shop;

    // 스크롤 리스트
    public BaseMonsterList.MonsterListSRIA MiddleBottom_Monster_List;
    public MineList.MineListSRIA MiddleBottom_Mine_List;
    public RelicsList.RelicsListSRIA MiddleBottom_Relics_List;
    public DungeonList.DungeonListSRIA MiddleBottom_Dungeon_List;
    public MonsterSelectGrids.MonSelectGridSRIA MonsterSelect_List;
    public ItemSelectGridSRIA SmithMain_List;
    public ItemSelectGridSRIA SmithUpgrade_List;
    public ItemSelectGridSRIA EquipmentSelect_List;

    public GameObject UI_GameObject;
    public GameObject Loading;
    public GameObject OverSmithy;
    public GameObject NewIconTown;
    public Image FadeRebirth;
    public Text TxDebugCash;

    public TutorialManager tutorialManager;

    private const int MAX_ERROR_LOG = 100;
    private readonly List<string> ErrorLog = new List<string>();

    void Start()
    {
        Loading.SetActive(false);
        OverSmithy.SetActive(false);
        FadeRebirth.gameObject.SetActive(false);
        UpdateNewTown();
        // 리스트는 데이터를 받은 뒤 탭이나 팝업을 열 때 처음 읽도록 숨겨 둠
        ShowMiddlePanel(StatesMain.MAIN_TAP_INDEX, false);
        SmithUpgrade_List.gameObject.SetActive(false);
        EquipmentSelect_List.gameObject.SetActive(false);
        SetGameQualitySettings();
    }

    #region 탭

    Component[] MiddlePanels()
    {
        return new Component[] { MiddleBottom_Monster, MiddleBottom_Mine, MiddleBottom_Relics, MiddleBottom_Town, MiddleBottom_Contents, MiddleBottom_Shop };
    }

    void ShowMiddlePanel(int index, bool showList)
    {
        Component[] panels = MiddlePanels();
        for (int i = 0; i < panels.Length; i++)
            panels[i].gameObject.SetActive(i == index);

        MiddleBottom_Monster_List.gameObject.SetActive(showList && index == MAIN_TAP_INDEX_TOWN);
        MiddleBottom_Mine_List.gameObject.SetActive(showList && index == MAIN_TAP_INDEX_MINE);
        MiddleBottom_Relics_List.gameObject.SetActive(showList && index == MAIN_TAP_INDEX_RELICS);
        MiddleBottom_Dungeon_List.gameObject.SetActive(showList && index == MAIN_TAP_INDEX_TOWN_INSIDE);
        SmithMain_List.gameObject.SetActive(false);
    }

    static bool IsOn(Component panel)
    {
        return panel != null && panel.gameObject.activeInHierarchy;
    }

    // 하단 메뉴 버튼: 닉네임/약관 조건 확인 후 탭 전환
    public void MainMenu_Buttom_Click(int index)
    {
        MainMenu_Buttom_Click_COPY(index);
    }

    public bool MainMenu_Buttom_Click_COPY(int index)
    {
        if (index == MAIN_TAP_INDEX_CONTENTS && "unknown".Equals(StatesCurrent.GetNickName()))
        {
            Singleton<Manager_Popup>.Instance.PopCreateNick.GetComponent<PopupChangeNick>().SetGotoContent(true);
            Singleton<Manager_Popup>.Instance.PopupOpen(Singleton<Manager_Popup>.Instance.PopCreateNick);
            return false;
        }
        if (index == MAIN_TAP_INDEX_SHOP && !StatesCurrent.TERM_SERVER_OK)
        {
            Singleton<Manager_Popup>.Instance.PopTerm.GetComponent<PopupTerm>().SetGotoShop(true);
            Singleton<Manager_Popup>.Instance.PopupOpen(Singleton<Manager_Popup>.Instance.PopTerm);
            return false;
        }
        SoundManager.Instance.FxButtonTab();
        MainMenu_Buttom_Tap(index);
        return true;
    }

    // 중단 패널 전환: 선택한 패널만 활성화 후 갱신
    public void MainMenu_Buttom_Tap(int index)
    {
        StatesMain.MAIN_TAP_INDEX = index;
        ShowMiddlePanel(index, true);
        SetTextExp(true);

        switch (index)
        {
            case MAIN_TAP_INDEX_TOWN:
                MiddleBottom_Monster.UI_SetSubTap(0);
                MiddleBottom_Monster.UI_UpdateSummonsList();
                ResetOptiMonster();
                break;
            case MAIN_TAP_INDEX_MINE:
                ActiveQuickButton(true);
                MiddleBottom_Mine.UI_UpdateAverageStat();
                MiddleBottom_Mine_List.ResetData();
                break;
            case MAIN_TAP_INDEX_RELICS:
                MiddleBottom_Relics.UI_SetSubTap(0);
                MiddleBottom_Relics.UI_UpdateBuyRelicsList();
                ResetOptiRelic();
                break;
            case MAIN_TAP_INDEX_TOWN_INSIDE:
                MiddleBottom_Town.SetSubTapUI(0);
                ResetOptiDungeon();
                break;
            case MAIN_TAP_INDEX_CONTENTS:
                ActiveQuickButton(false);
                MiddleBottom_Contents.SetSubTapUI(0);
                break;
            default:
                ActiveQuickButton(false);
                break;
        }

        UpdateMiddleState();
    }

    public void SetSubTabOfShop(int subTab)
    {
        MiddleBottom_Shop.SetSubTapUI(subTab);
    }

    public void ActiveQuickButton(bool isActive)
    {
        if (!isActive && QuickMenu.gameObject.activeSelf)
            QuickMenu.InactiveQuickMenu();
        QuickMenu.gameObject.SetActive(isActive);
    }

    public bool IsActiveQuickMenu()
    {
        return IsOn(QuickMenu) && QuickMenu.IsActiveQuickMenu();
    }

    public int GetContentSubTabIndex()
    {
        return MiddleBottom_Contents.GetSubTabIndex();
    }

    public int GetTownSubTabIndex()
    {
        return MiddleBottom_Town.GetSubTabIndex();
    }

    public void UpdateMenuTop()
    {
        Top_GameObject.UpdateText();
        Top_GameObject.UpdateLeader();
        Top_GameObject.ActiveNewQuestAndAchievments(StatesCurrent.NEW_ICON_QUEST || StatesCurrent.NEW_ICON_ACHIEVMENTS);
        Middle_Top_GameObject.UpdateStatValue();
        UpdateNewMailbox();
        UpdateBooty();
    }

    // 모드 전환 후 하단 메뉴 정보 갱신
    public void UpdateMenuBottom()
    {
        switch (StatesMain.MAIN_TAP_INDEX)
        {
            case MAIN_TAP_INDEX_TOWN: RefreshOptiMonster(); break;
            case MAIN_TAP_INDEX_MINE: RefreshOptiMine(); break;
            case MAIN_TAP_INDEX_RELICS: RefreshOptiRelics(); break;
            case MAIN_TAP_INDEX_TOWN_INSIDE: RefreshOptiDungeon(); RefreshOptiTraining(); break;
        }
        UpdateNewTown();
        UpdateMiddleState();
    }

    public void UpdateMiddleState()
    {
        CommonInfo_GameObject.UI_UpdateCommonState();
    }

    #endregion

    #region 스크롤 리스트

    public void RefreshOptiMonster() { MiddleBottom_Monster_List.RefreshList(); }
    public void ResetOptiMonster() { MiddleBottom_Monster_List.ResetData(); }
    public void ResetOptiGarage() { MiddleBottom_Town.garageList.ResetData(); }
    public void RefreshOptiMine() { MiddleBottom_Mine_List.RefreshList(); }
    public void RefreshOptiRelics() { MiddleBottom_Relics_List.RefreshList(); }
    public void ResetOptiRelic() { MiddleBottom_Relics_List.ResetData(); }
    public void RefreshOptiDungeon() { MiddleBottom_Dungeon_List.RefreshList(); }
    public void ResetOptiDungeon() { MiddleBottom_Dungeon_List.ResetData(); }
    public void UpdateOptiDungeonByIndex(int index) { MiddleBottom_Dungeon_List.RefreshList(); }
    public void RefreshOptiMonsterSelect() { MonsterSelect_List.ResetData(); }
    public void ResetOptiMonsterSelect() { MonsterSelect_List.ResetData(); }
    public void RefreshOptiSmithMain() { SmithMain_List.RefreshList(); }
    public void RefreshOptiSmithUpgrade() { SmithUpgrade_List.RefreshList(); }

    // 대장간/장비 선택 리스트: 열릴 때 보이게 한 뒤 다시 읽음 (대장간은 판매 수도)
    public void ResetOptiSmithMain() { ShowAndReset(SmithMain_List); UpdateEquipmentStates(); }
    public void ResetOptiSmithUpgrade() { ShowAndReset(SmithUpgrade_List); }
    public void ResetOptiEquipmentSelect() { ShowAndReset(EquipmentSelect_List); }

    static void ShowAndReset(ItemSelectGridSRIA list)
    {
        list.gameObject.SetActive(true);
        list.ResetData();
    }

    // 훈련소: 완료 알림과 슬롯 사용 수 갱신
    public void RefreshOptiTraining()
    {
        Training.UpdateRewardState();
        UpdateNewTraining();
        if (StatesMain.MAIN_TAP_INDEX == MAIN_TAP_INDEX_TOWN_INSIDE)
            UpdateMiddleState();
    }

    public void UpdateOptiTrainingByIndex(int index)
    {
        RefreshOptiTraining();
    }

    #endregion

    #region 타이머 / 버프 표시

    public void UI_UpdateSummonsRefreshTime() { MiddleBottom_Monster.UI_UpdateSummonsTime(); }
    public void UI_UpdateRelicRefreshTime() { MiddleBottom_Relics.UI_UpdateRelicsTime(); }

    public void UI_UpdateBuffStateChange() { LeftSide_GameObject.UI_UpdateStateChange(); }
    public void UI_UpdateBuffSpeedTime() { LeftSide_GameObject.UI_UpdateSpeedBuffTime(); }
    public void UI_UpdateBuffStatsTime() { LeftSide_GameObject.UI_UpdateStatsBuffTime(); }
    public void UI_UpdateBuffWarpTime() { LeftSide_GameObject.UI_UpdateWarpBuffTime(); }
    public void UI_UpdateBuffSoulTime() { LeftSide_GameObject.UI_UpdateSoulBuffTime(); }

    // 상점은 활성화될 때 스스로 갱신하므로 보일 때만 갱신
    public void UI_UpdateCoolTimeStateChange() { if (IsOn(MiddleBottom_Shop)) MiddleBottom_Shop.UI_UpdateStateChange(); }
    public void UI_UpdateAdsSpeedCoolTime() { if (IsOn(MiddleBottom_Shop)) MiddleBottom_Shop.UI_UpdateSpeedCoolTime(); }
    public void UI_UpdateAdsStatsCoolTime() { if (IsOn(MiddleBottom_Shop)) MiddleBottom_Shop.UI_UpdateStatsCoolTime(); }
    public void UI_UpdateAdsSkillCoolTime() { if (IsOn(MiddleBottom_Shop)) MiddleBottom_Shop.UI_UpdateSkillCoolTime(); }
    public void UI_UpdateAdsGoldCoolTime() { if (IsOn(MiddleBottom_Shop)) MiddleBottom_Shop.UI_UpdateGoldCoolTime(); }
    public void UI_UpdateAdsRubyCoolTime() { if (IsOn(MiddleBottom_Shop)) MiddleBottom_Shop.UI_UpdateRubyCoolTime(); }
    public void UI_UpdateTeleportCoolTime() { if (IsOn(MiddleBottom_Shop)) MiddleBottom_Shop.UI_UpdateTeleportCoolTime(); }
    public void UI_UpdateShopStageWarp() { if (IsOn(MiddleBottom_Shop)) MiddleBottom_Shop.UpdateStageWarp(); }
    public void UI_UpdateAdsDiceTicketCoolTime() { MiddleBottom_Town.UI_UpdateDiceTicketCoolTime(); }

    // 컨텐츠 탭은 열릴 때 SetSubTapUI 로 갱신하므로 보일 때만 갱신
    public void UI_UpdateContentList() { if (IsOn(MiddleBottom_Contents)) { MiddleBottom_Contents.UI_UpdateStageState(); MiddleBottom_Contents.UI_UpdateMaxStage(); } }
    public void UI_UpdateStageClimbingMaxStage() { if (IsOn(MiddleBottom_Contents)) MiddleBottom_Contents.UI_UpdateMaxStage(); }
    public void UI_UpdatePvpRefreshTime() { if (IsOn(MiddleBottom_Contents)) { MiddleBottom_Contents.UI_UpdatePvpRefreshTime(); MiddleBottom_Contents.UI_UpdateRoundRefreshTime(); } }
    public void UI_UpdatePvpTicketCount() { if (IsOn(MiddleBottom_Contents)) MiddleBottom_Contents.UI_UpdatePvpTicketCount(); }
    public void UI_UpdatePvpTicketCoolTIme() { if (IsOn(MiddleBottom_Contents)) MiddleBottom_Contents.UI_UpdatePvpTicketCoolTIme(); }
    public void UI_UpdateRoundTicketCount() { if (IsOn(MiddleBottom_Contents)) MiddleBottom_Contents.UI_UpdateRoundTicketCount(); }
    public void UI_UpdateRoundTicketCoolTIme() { if (IsOn(MiddleBottom_Contents)) MiddleBottom_Contents.UI_UpdateRoundTicketCoolTIme(); }
    public void UI_UpdateDanteTicketCount() { if (IsOn(MiddleBottom_Contents)) MiddleBottom_Contents.UI_UpdateDanteTicketCount(); }
    public void UI_UpdateDanteTicketCoolTIme() { if (IsOn(MiddleBottom_Contents)) MiddleBottom_Contents.UI_UpdateDanteTicketCoolTIme(); }
    public void UI_UpdateCursedTicketCount() { if (IsOn(MiddleBottom_Contents)) MiddleBottom_Contents.UI_UpdateCursedTicketCount(); }
    public void UI_UpdateCursedTicketCoolTIme() { if (IsOn(MiddleBottom_Contents)) MiddleBottom_Contents.UI_UpdateCursedTicketCoolTIme(); }
    public void UI_UpdateLeagueDayCoolTIme() { if (IsOn(MiddleBottom_Contents)) MiddleBottom_Contents.UI_UpdateLeagueDayCoolTIme(); }
    public void UI_UpdateLeagueWeekPvpCoolTime() { if (IsOn(MiddleBottom_Contents)) MiddleBottom_Contents.UI_UpdateLeagueWeekPvpCoolTime(); }
    public void UI_UpdateLeagueWeekCursedCoolTIme() { if (IsOn(MiddleBottom_Contents)) MiddleBottom_Contents.UI_UpdateLeagueWeekCursedCoolTime(); }
    public void UI_UpdateLeagueWeekStageCoolTIme() { if (IsOn(MiddleBottom_Contents)) MiddleBottom_Contents.UI_UpdateLeagueWeekStageCoolTime(); }

    // 상단 스킬바의 스킬 버튼
    public void UI_UpdateMainSkill()
    {
        foreach (MainSkillButton button in Singleton<Manager_StagePlay>.Instance.UI_Skill_MiddleTopSkillBar.GetComponentsInChildren<MainSkillButton>(true))
            button.UI_Update();
    }

    #endregion

    #region 컨텐츠 (PVP / 라운드 / 단테 / 저주받은 광산 / 던전)

    public void PVP_BattleStartByRuby() { MiddleBottom_Contents.PVP_BattleStartByRuby(); }
    public void PVP_RefreshUserList(bool needRuby) { MiddleBottom_Contents.PVP_RefreshUserList(needRuby); }
    public void PVP_UpdateUserList() { MiddleBottom_Contents.PVP_UpdateUserList(); }
    public void Round_BattleStartByRuby() { MiddleBottom_Contents.Round_BattleStartByRuby(); }
    public void Round_RefreshUserList() { MiddleBottom_Contents.Round_RefreshUserList(); }
    public void Round_UpdateUserInfo() { MiddleBottom_Contents.Round_UpdateUserInfo(); }
    public void Round_UpdateUserList() { MiddleBottom_Contents.Round_UpdateUserList(); }
    public void Dante_BattleStartByRuby() { MiddleBottom_Contents.Dante_BattleStartByRuby(); }
    public void Dante_UpdateUI() { MiddleBottom_Contents.Dante_UpdateUI(); }
    public void Dante_UpdateUserInfo() { MiddleBottom_Contents.Dante_UpdateUserInfo(); }
    public void Curse_BattleStartByRuby() { MiddleBottom_Contents.Cursed_BattleStartByRuby(); }
    public void Cursed_UpdateUserList() { MiddleBottom_Contents.Cursed_UpdateUserList(); }
    public void Dungeon_UpdateUI() { MiddleBottom_Town.Dungeon_UpdateUI(); }

    #endregion

    #region 우편

    public void SendMassageTutorial() { SendMassage(Mailbox.TUTORIAL, ref Mailbox.MAILBOX_REWARD_TUTORIAL); }
    public void SendMassagePvp() { SendMassage(Mailbox.PVP, ref Mailbox.MAILBOX_REWARD_PVP); }
    public void SendMassageStar5() { SendMassage(Mailbox.STAR, ref Mailbox.MAILBOX_REWARD_5STAR); }
    public void SendMassageStar6() { SendMassage(Mailbox.STAR6, ref Mailbox.MAILBOX_REWARD_6STAR); }
    public void SendMassageCursed() { SendMassage(Mailbox.CURSED, ref Mailbox.MAILBOX_REWARD_CURSED); }
    public void SendMassageStage() { SendMassage(Mailbox.STAGE, ref Mailbox.MAILBOX_REWARD_STAGE); }
    public void SendMassageReinforce() { SendMassage(Mailbox.REINFORCE, ref Mailbox.MAILBOX_REWARD_REINFORCE); }
    public void SendMassageRound() { SendMassage(Mailbox.ROUND, ref Mailbox.MAILBOX_REWARD_ROUND); }
    public void SendMassageDevil() { SendMassage(Mailbox.DEVIL, ref Mailbox.MAILBOX_REWARD_DEVIL); }

    // 구독 일일 보상: 받을 보상이 남아 있을 때만 (DataManager.UpdateNeedPeriodReward 가 계산)
    public void SendMassageSubDaily()
    {
        Singleton<DataManager>.Instance.UpdateNeedPeriodReward();
        Singleton<DataManager>.Instance.UpdatePeriodDailyCoolTime();
        if (Mailbox.MAILBOX_REWARD_SUB_DAILY)
            return;
        Mailbox.MAILBOX_REWARD_SUB_DAILY = true;

        ServerMessage msg = GetMailMessage(Mailbox.SUB_DAILY);
        msg.reward_count = Mailbox.MAILBOX_REWARD_SUB_DAILY_COUNT.ToString();
        msg.reward_count_prev = Mailbox.MAILBOX_REWARD_SUB_DAILY_COUNT_PREV.ToString();
        SendMail(Mailbox.SUB_DAILY, msg);
    }

    // 한 번만 받는 보상 우편
    void SendMassage(int type, ref bool alreadySent)
    {
        if (alreadySent)
            return;
        alreadySent = true;
        SendMail(type, GetMailMessage(type), () => ClearSent(type));
    }

    void SendMail(int type, ServerMessage msg, Action onFail = null)
    {
        Singleton<ServerManager>.Instance.Start_Co_API_MSG_SEND(type.ToString(), msg, string.Empty, (bool done) =>
        {
            if (done)
            {
                StatesCurrent.NEW_ICON_MAIL = true;
                UpdateNewMailbox();
            }
            else if (onFail != null)
            {
                onFail();
            }
        });
    }

    // 전송 실패 시 다시 보낼 수 있도록 보낸 표시를 되돌림
    private void ClearSent(int type)
    {
        if (type == Mailbox.TUTORIAL) Mailbox.MAILBOX_REWARD_TUTORIAL = false;
        else if (type == Mailbox.PVP) Mailbox.MAILBOX_REWARD_PVP = false;
        else if (type == Mailbox.STAR) Mailbox.MAILBOX_REWARD_5STAR = false;
        else if (type == Mailbox.STAR6) Mailbox.MAILBOX_REWARD_6STAR = false;
        else if (type == Mailbox.CURSED) Mailbox.MAILBOX_REWARD_CURSED = false;
        else if (type == Mailbox.STAGE) Mailbox.MAILBOX_REWARD_STAGE = false;
        else if (type == Mailbox.REINFORCE) Mailbox.MAILBOX_REWARD_REINFORCE = false;
        else if (type == Mailbox.ROUND) Mailbox.MAILBOX_REWARD_ROUND = false;
        else if (type == Mailbox.DEVIL) Mailbox.MAILBOX_REWARD_DEVIL = false;
    }

    ServerMessage GetMailMessage(int type)
    {
        ServerMessage msg = new ServerMessage();
        MailboxRewardInfo info;
        if (!Mailbox.MAIL_NORMAL_REWARD_INFO_LIST.TryGetValue(type, out info))
            return msg;

        msg.reward_ruby = info.GetReawardRuby().ToString();
        msg.reward_soul = info.GetReawardSoul().ToString();
        msg.reward_ironbar = info.GetReawardIronbar().ToString();

        msg.reward_monster_count = info.GetReawardMonsterCount().ToString();
        msg.reward_monster_tier = info.GetReawardMonsterTier().ToString();
        msg.reward_monster_slot = info.GetReawardMonsterSlot().ToString();
        string[] monsters = new string[info.GetReawardMonsterCount()];
        for (int i = 0; i < monsters.Length; i++)
            monsters[i] = Monster.GetRandomIndexDicHero(-1).ToString();
        msg.reward_monster_id = string.Join("-", monsters);

        msg.reward_relics_count = info.GetReawardRelicsCount().ToString();
        msg.reward_relics_tier = info.GetReawardRelicsTier().ToString();
        msg.reward_relics_slot = info.GetReawardRelicsSlot().ToString();
        string[] relics = new string[info.GetReawardRelicsCount()];
        for (int i = 0; i < relics.Length; i++)
            relics[i] = Relic.GetRandomIndexByTier(info.GetReawardRelicsTier()).ToString();
        msg.reward_relics_id = string.Join("-", relics);

        return msg;
    }

    // 우편 목록: "100/개수|항목 수|메일<br>메일..." (목록 응답 형식, 첫 줄 앞에 개수와 항목 수)
    // 메일 = 번호|종류|루비|철|영혼|몬스터 수|몬스터 등급|유물 수|유물 등급|몬스터|유물|보낸 날|만료일|받음(Y/N)
    public void UpdateMailList(Action<bool> onComplete)
    {
        Loading.SetActive(true);
        Singleton<ServerManager>.Instance.Start_Co_API_MSG_GET((string ret) =>
        {
            Loading.SetActive(false);
            string[] parts = ret.Split(new char[] { '/' }, 2);
            bool isOk = parts[0].Equals("100") && parts.Length > 1;
            if (isOk)
            {
                StatesCurrent.MAIL_LIST.Clear();
                string[] rows = parts[1].Replace("<br>", "\t").Split('\t');
                for (int i = 0; i < rows.Length; i++)
                {
                    string[] v = rows[i].Split('|');
                    int o = i == 0 ? 2 : 0;
                    if (v.Length < o + 14)
                        continue;
                    StatesCurrent.MAIL_LIST.Add(MailBase.Create(int.Parse(v[o]), int.Parse(v[o + 1]), int.Parse(v[o + 2]), int.Parse(v[o + 3]), ulong.Parse(v[o + 4]),
                        int.Parse(v[o + 5]), int.Parse(v[o + 6]), int.Parse(v[o + 7]), int.Parse(v[o + 8]), v[o + 9], v[o + 10], v[o + 11], v[o + 12], v[o + 13].Equals("Y")));
                }
                StatesCurrent.NEW_ICON_MAIL = StatesCurrent.MAIL_LIST.Exists(m => !m.GetIsReceived());
                UpdateNewMailbox();
            }
            onComplete(isOk);
        });
    }

    public void UpdateNewMailbox()
    {
        Top_GameObject.ActiveNewMail(StatesCurrent.NEW_ICON_MAIL);
    }

    #endregion

    #region 재화

    public Transform GoldIcon { get { return Middle_Top_GameObject.gold_trans; } }
    public Transform SoulIcon { get { return Middle_Top_GameObject.soul_trans; } }

    public void UpdateGold()
    {
        if (IsOn(Middle_Top_GameObject))
            Middle_Top_GameObject.UpdateStatGold();
        else
            Middle_Top_GameObject.UpdateGoldValue();
    }

    public void UpdateBooty()
    {
        Top_GameObject.UpdateBooty();
    }

    public void UpdateDebugCash()
    {
        TxDebugCash.text = StatesResources.CASH_FOR_DEBUG.ToString();
    }

    public void SetTextExp(bool isActive)
    {
        TextExp.gameObject.SetActive(isActive);
    }

    #endregion

    #region 마을 / 훈련 / 광산 / 대장간

    public void ActiveOverSmthy() { OverSmithy.SetActive(true); }
    public void InactiveOverSmthy() { OverSmithy.SetActive(false); }

    public void UpdateAddSlotMine()
    {
        Mine.UpdateAllMineLvUpGold(); // 새 광산도 전체 레벨업 비용에 포함
        MiddleBottom_Mine.UI_UpdateGoldButton();
        MiddleBottom_Mine_List.ResetData();
        MiddleBottom_Mine.UI_UpdateAverageStat();
        UpdateMiddleState();
    }

    public void UpdateAddSlotTraining()
    {
        RefreshOptiTraining();
        UpdateMiddleState();
    }

    public void UpdateEquipmentStates() { MiddleBottom_Town.UI_EquipmentStates(); }
    public void UpdateRuinsList() { MiddleBottom_Town.UI_UpdateRuinsList(); }
    public void UpdateSkillList() { MiddleBottom_Town.UI_UpdateSkillList(); }

    public void UpdateNewDungeon()
    {
        MiddleBottom_Town.ActiveNewDungeon(StatesCurrent.NEW_ICON_DUNGEON);
        UpdateNewTown();
    }

    public void UpdateNewTraining()
    {
        MiddleBottom_Town.ActiveNewTraining(StatesCurrent.NEW_ICON_TRAINING);
        UpdateNewTown();
    }

    public void UpdateNewTown()
    {
        NewIconTown.SetActive(StatesCurrent.NEW_ICON_DUNGEON || StatesCurrent.NEW_ICON_TRAINING);
    }

    #endregion

    #region 스테이지 / 환생

    // 환생: 골드 레벨 초기화, 환생 횟수 증가, 화면이 가장 어두울 때 1 스테이지로 이동 후 결과 팝업
    public void StartRebirth(ulong obtainableSoul)
    {
        StatesCurrent.REBIRTH_COUNT++;
        Singleton<DummyServerDataForDebug>.Instance.SaveRebirthCount();
        for (int i = 0; i < StatesCurrent.MONSTER_LIST.Count; i++)
            StatesCurrent.MONSTER_LIST[i].ResetGoldLevel();
        for (int i = 0; i < StatesCurrent.MINE_LIST.Count; i++)
            StatesCurrent.MINE_LIST[i].ResetGoldLevel();

        SoundManager.Instance.FxRebirth();
        StartCoroutine(CoRebirthFadeInOut((bool onFadeMax) =>
        {
            if (!onFadeMax)
                return;
            Singleton<Manager_StagePlay>.Instance.StageResetForRebirth();
            UpdateMenuTop();
            RefreshOptiMonster();
            RefreshOptiMine();
            UpdateMiddleState();
            Singleton<Manager_Popup>.Instance.PopRebirthResult.GetComponent<PopupRebirthResult>().SetObtainableSoul(obtainableSoul);
            Singleton<Manager_Popup>.Instance.PopupOpen(Singleton<Manager_Popup>.Instance.PopRebirthResult);
        }));
    }

    public IEnumerator CoRebirthFadeInOut(Action<bool> onFadeMax)
    {
        FadeRebirth.gameObject.SetActive(true);
        for (int a = 0; a < 255; a += 15)
        {
            FadeRebirth.color = new Color32(0, 0, 0, (byte)a);
            yield return new WaitForSeconds(0.02f);
        }
        FadeRebirth.color = new Color32(0, 0, 0, 255);
        onFadeMax(true);
        for (int a = 255; a > 0; a -= 15)
        {
            FadeRebirth.color = new Color32(0, 0, 0, (byte)a);
            yield return new WaitForSeconds(0.02f);
        }
        FadeRebirth.color = new Color32(0, 0, 0, 0);
        FadeRebirth.gameObject.SetActive(false);
    }

    // 상점 스테이지 워프
    public void StartStageChange(int targetStage)
    {
        Singleton<Manager_StagePlay>.Instance.StageWarp(targetStage);
    }

    public void LoadTutorialState()
    {
        tutorialManager.LoadTutorialState();
    }

    #endregion

    #region 기타

    public void SetErrorLog(string log)
    {
        ErrorLog.Add(log);
        if (ErrorLog.Count > MAX_ERROR_LOG)
            ErrorLog.RemoveAt(0);
    }

    // 그래픽 품질: 0 낮음, 1 중간, 2 높음
    public void SetGameQualitySettings()
    {
        int[] frameRate = { 30, 45, 60 };
        Application.targetFrameRate = frameRate[Mathf.Clamp(StatesCurrent.OPT_GAME_QUALITY, 0, frameRate.Length - 1)];
    }

    public void UpdateLanguageData()
    {
        Top_GameObject.UpdateText();
        MiddleBottom_Town.UpdateLanguage();
        if (IsOn(MiddleBottom_Shop))
            MiddleBottom_Shop.UpdateLanguage();
        if (IsOn(MiddleBottom_Contents))
            MiddleBottom_Contents.SetSubTapUI(MiddleBottom_Contents.GetSubTabIndex());
        MiddleBottom_Mine.UI_UpdateAverageStat();
        MiddleBottom_Monster.UI_UpdateSummonsList();
        RefreshOptiMonster();
        RefreshOptiMine();
        RefreshOptiRelics();
        UpdateMiddleState();
    }

    #endregion
}
