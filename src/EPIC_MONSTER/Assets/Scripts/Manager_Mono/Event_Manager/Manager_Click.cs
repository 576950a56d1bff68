using System.Collections;
using System.Collections.Generic;using System;using UnityEngine;
using UnityEngine.UI;

public partial class Manager_Click : Singleton<Manager_Click>
{
    private static Action<bool> actionOnCostumeProc;
    private static Action<bool> actionOnCostumeSoldProc;
    private static Action<bool> actionOnGroomingProc;
    private static Action<int> actionOnRotateProc;
    private static Action<bool> actionOnRotateDefaultProc;

    #region ★★★★★★★★★★★★★★★★★★ [メインメニュー] ★★★★★★★★★★★★★★★★★★ 

    public void ClickMain_Relation() {
    }

    public void ClickMain_EventXmas() {
        Singleton<Manager_Popup>.Instance.PopupOpen(210);
    }

    public void ClickMain_BootyReward() {
        Singleton<Manager_Popup>.Instance.PopBootyReward.GetComponent<PopupBootyReward>().UI_InitReward();
        Singleton<Manager_Popup>.Instance.PopupOpen(1039);
    }

    #endregion
    #region ★★★★★★★★★★★★★★★★★★ [칸 확장] ★★★★★★★★★★★★★★★★★★
	
	public void ClickAddSlot() {
        switch (StatesMain.MAIN_TAP_INDEX) {

            case 0:
                Singleton<Manager_Popup>.Instance.PopupOpen(5);//「칸 확장하기」
                break;

            case 1:
                Singleton<Manager_Popup>.Instance.PopupOpen(12);
                break;

            case 2:
                Singleton<Manager_Popup>.Instance.PopupOpen(6);
                break;

            case 3:
                Singleton<Manager_Popup>.Instance.PopupOpen(13);
                break;

            case 4:
                break;

            case 5:
                break;

            default:
                break;
        }
    }

    #endregion
    #region ★★★★★★★★★★★★★★★★★★ [몬스터 스포너, 전리품 상점] ★★★★★★★★★★★★★★★★★★

    public void ClickRenewalMonster() {
        if (StatesCurrent.MONSTER_REFRESH_TIME > 0) {

            Singleton<Manager_Popup>.Instance.PopupOpen(1);//「갱신하기」 확인 팝업 오픈
            
        } else {

            string tmpStrList = Manager_Menu.Instance.MiddleBottom_Monster.GetComponent<Monster_GameObject>().GetSummonsRefreshList();

            Singleton<ServerManager>.Instance.Start_Co_API_MONSTER_REFRESH_BY_RUBY("-1", tmpStrList, delegate (bool ret) {
                if (ret) {
                    Manager_Menu.Instance.MiddleBottom_Monster.GetComponent<Monster_GameObject>().SetSummonsList(tmpStrList);
                    Manager_Menu.Instance.MiddleBottom_Monster.GetComponent<Monster_GameObject>().UI_UpdateSummonsList();
                    Manager_Menu.Instance.UI_UpdateSummonsRefreshTime();
                }
            });
            
        }
    }

    //남은 시간이 있을 경우 - 루비사용 갱신 팝업
    //남은 시간이 0일 경우 - 새로 고침
    public void ClickRenewalRelic() {

        if (StatesCurrent.RELIC_REFRESH_TIME > 0) {

            Singleton<Manager_Popup>.Instance.PopupOpen(7);//「갱신하기」 확인 팝업 오픈

        } else {

            string tmpStrList = Manager_Menu.Instance.MiddleBottom_Relics.GetComponent<Relics_GameObject>().GetBuyRefreshList();

            Singleton<ServerManager>.Instance.Start_Co_API_RELICS_REFRESH_BY_RUBY("-1", tmpStrList, delegate (bool ret) {
                if (ret) {
                    Manager_Menu.Instance.MiddleBottom_Relics.GetComponent<Relics_GameObject>().SetBuyList(tmpStrList);
                    Manager_Menu.Instance.MiddleBottom_Relics.GetComponent<Relics_GameObject>().UI_UpdateBuyRelicsList();
                    Manager_Menu.Instance.UI_UpdateRelicRefreshTime();
                }
            });
            
        }
    }

    public void ClickRenewalPvp() {
        Manager_Menu.Instance.PVP_RefreshUserList(false);
    }

    public void ClickRenewalRound() {
        Manager_Menu.Instance.Round_RefreshUserList();
    }

    #endregion
    #region ★★★★★★★★★★★★★★★★★★ [스킬] ★★★★★★★★★★★★★★★★★★

    public void ClickSkillLevelUp() {
        if (StatesResources.EnoughRuby(Singleton<Manager_Popup>.Instance.PopSkillUpgrade.GetComponent<PopupSkillUpgrade>().GetPrice())) {

            //기존 갖고있던 루비 - 스킬에 사용한 루비량
            string currentRuby = (StatesResources.RUBY - Singleton<Manager_Popup>.Instance.PopSkillUpgrade.GetComponent<PopupSkillUpgrade>().GetPrice()).ToString();
            int nextLevel = StatesCurrent.SKILL_LIST[Skill.SELECT_SKILL_INDEX].GetLevel() + 1;
            StartCoroutine(CoSkillUpgrade(Skill.SELECT_SKILL_INDEX, nextLevel, currentRuby, delegate (bool OnComplete) {
                if (OnComplete) {

                    StatesResources.SpentRuby(Singleton<Manager_Popup>.Instance.PopSkillUpgrade.GetComponent<PopupSkillUpgrade>().GetPrice());
                    if (Skill.IsAllSkillClose()) {
                        Singleton<AppsflyerManager>.Instance.M_FirstSkillOpenEvent("1");
                    }
                    StatesCurrent.SKILL_LIST[Skill.SELECT_SKILL_INDEX].LevelUp(1);
                    Manager_Menu.Instance.UpdateMiddleState();
                    Manager_Menu.Instance.UpdateSkillList();
                    Singleton<Manager_Popup>.Instance.PopupClose(Singleton<Manager_Popup>.Instance.PopSkillUpgrade);
                    
                } else {
                    Singleton<Manager_Popup>.Instance.PopupClose(Singleton<Manager_Popup>.Instance.PopSkillUpgrade, true);
                    Singleton<ServerManager>.Instance.ShowErrorPopup(ServerManager.eErroType.FAIL_SERVER_ETC);
                }
            }));
        } else {
            Singleton<Manager_Popup>.Instance.PopupClose(Singleton<Manager_Popup>.Instance.PopSkillUpgrade,true);
            Singleton<Manager_Popup>.Instance.PopupOpen(101);//캐쉬 부족 알림 팝업
        }
    }

    #endregion
    #region ★★★★★★★★★★★★★★★★★★ [팝업:공통] ★★★★★★★★★★★★★★★★★★

    public void ClickOkPopupTypeA() {
        int summonIndex = -1;
        int relicIndex = -1;
        int relicPriceVal = 0;
        int relicPriceType = 0;

        switch (Singleton<Manager_Popup>.Instance.PopTypeA.GetComponent<PopupState>().GetState()) {

            case 1://몬스터 스포너 갱신
                if (StatesResources.EnoughRuby((ulong)Monster._SUMMON_COST_RESET)) {
                    string newRuby = (StatesResources.RUBY - (ulong)Monster._SUMMON_COST_RESET).ToString();
                    string tmpStrList = Manager_Menu.Instance.MiddleBottom_Monster.GetComponent<Monster_GameObject>().GetSummonsRefreshList();

                    Singleton<ServerManager>.Instance.Start_Co_API_MONSTER_REFRESH_BY_RUBY(newRuby, tmpStrList, delegate (bool ret) {
                        if (ret) {
                            StatesResources.SpentRuby((ulong)Monster._SUMMON_COST_RESET);
                            Singleton<Manager_Popup>.Instance.PopupClose(Singleton<Manager_Popup>.Instance.PopTypeA);
                            Manager_Menu.Instance.MiddleBottom_Monster.GetComponent<Monster_GameObject>().SetSummonsList(tmpStrList);
                            Manager_Menu.Instance.MiddleBottom_Monster.GetComponent<Monster_GameObject>().UI_UpdateSummonsList();
                            Manager_Menu.Instance.UI_UpdateSummonsRefreshTime();
                        }
                    });

                } else {
                    Singleton<Manager_Popup>.Instance.PopupClose(Singleton<Manager_Popup>.Instance.PopTypeA,true);
                    Singleton<Manager_Popup>.Instance.PopupOpen(101);//캐쉬 부족 알림 팝업
                }
                break;
            case 2://1번 슬롯을 알 부화하는 팝업
                summonIndex = Manager_Menu.Instance.MiddleBottom_Monster.GetComponent<Monster_GameObject>().ListDetailForBuy[0].GetComponent<MonsterListForBuy>().GetSummonIndex();
                break;
            case 3://2번 슬롯을 알 부화하는 팝업
                summonIndex = Manager_Menu.Instance.MiddleBottom_Monster.GetComponent<Monster_GameObject>().ListDetailForBuy[1].GetComponent<MonsterListForBuy>().GetSummonIndex();
                break;
            case 4://3번 슬롯을 알 부화하는 팝업
                summonIndex = Manager_Menu.Instance.MiddleBottom_Monster.GetComponent<Monster_GameObject>().ListDetailForBuy[2].GetComponent<MonsterListForBuy>().GetSummonIndex();
                break;

            case 5:
                if (StatesResources.EnoughRuby(Singleton<Manager_Popup>.Instance.PopTypeA.GetComponent<PopupState>().GetPrice())) {
                    if (StatesCurrent.AddSlotMonster(Singleton<Manager_Popup>.Instance.PopTypeA.GetComponent<PopupState>().GetPrice(), true)) {
                        Manager_Menu.Instance.UpdateMiddleState();
                        Manager_Menu.Instance.ResetOptiMonster();
                        Manager_Menu.Instance.ResetOptiGarage();
                        Singleton<Manager_Popup>.Instance.PopupClose(Singleton<Manager_Popup>.Instance.PopTypeA);
                    }
                } else {
                    Singleton<Manager_Popup>.Instance.PopupClose(Singleton<Manager_Popup>.Instance.PopTypeA,true);
                    Singleton<Manager_Popup>.Instance.PopupOpen(101);//캐쉬 부족 알림 팝업
                }
                break;

            case 7:
                if (StatesResources.EnoughRuby((ulong)Relic._SUMMON_COST_RESET)) {
                    string newRuby = (StatesResources.RUBY - (ulong)Relic._SUMMON_COST_RESET).ToString();
                    string tmpStrList = Manager_Menu.Instance.MiddleBottom_Relics.GetComponent<Relics_GameObject>().GetBuyRefreshList();

                    Singleton<ServerManager>.Instance.Start_Co_API_RELICS_REFRESH_BY_RUBY(newRuby, tmpStrList, delegate (bool ret) {
                        if (ret) {
                            StatesResources.SpentRuby((ulong)Relic._SUMMON_COST_RESET);
                            Singleton<Manager_Popup>.Instance.PopupClose(Singleton<Manager_Popup>.Instance.PopTypeA);
                            Manager_Menu.Instance.MiddleBottom_Relics.GetComponent<Relics_GameObject>().SetBuyList(tmpStrList);
                            Manager_Menu.Instance.MiddleBottom_Relics.GetComponent<Relics_GameObject>().UI_UpdateBuyRelicsList();
                            Manager_Menu.Instance.UI_UpdateRelicRefreshTime();
                        }
                    });
                } else {
                    Singleton<Manager_Popup>.Instance.PopupClose(Singleton<Manager_Popup>.Instance.PopTypeA,true);
                    Singleton<Manager_Popup>.Instance.PopupOpen(101);//캐쉬 부족 알림 팝업
                }
                break;
            case 8:
                relicIndex = Manager_Menu.Instance.MiddleBottom_Relics.GetComponent<Relics_GameObject>().ListDetailForBuy[0].GetComponent<RelicList>().GetRelicIndex();
                relicPriceVal = Manager_Menu.Instance.MiddleBottom_Relics.GetComponent<Relics_GameObject>().ListDetailForBuy[0].GetComponent<RelicList>().priceValue;
                relicPriceType = Manager_Menu.Instance.MiddleBottom_Relics.GetComponent<Relics_GameObject>().ListDetailForBuy[0].GetComponent<RelicList>().priceType;
                break;
            case 9:
                relicIndex = Manager_Menu.Instance.MiddleBottom_Relics.GetComponent<Relics_GameObject>().ListDetailForBuy[1].GetComponent<RelicList>().GetRelicIndex();
                relicPriceVal = Manager_Menu.Instance.MiddleBottom_Relics.GetComponent<Relics_GameObject>().ListDetailForBuy[1].GetComponent<RelicList>().priceValue;
                relicPriceType = Manager_Menu.Instance.MiddleBottom_Relics.GetComponent<Relics_GameObject>().ListDetailForBuy[1].GetComponent<RelicList>().priceType;
                break;
            case 10:
                relicIndex = Manager_Menu.Instance.MiddleBottom_Relics.GetComponent<Relics_GameObject>().ListDetailForBuy[2].GetComponent<RelicList>().GetRelicIndex();
                relicPriceVal = Manager_Menu.Instance.MiddleBottom_Relics.GetComponent<Relics_GameObject>().ListDetailForBuy[2].GetComponent<RelicList>().priceValue;
                relicPriceType = Manager_Menu.Instance.MiddleBottom_Relics.GetComponent<Relics_GameObject>().ListDetailForBuy[2].GetComponent<RelicList>().priceType;
                break;

            case 6:
                if (StatesResources.EnoughRuby(Singleton<Manager_Popup>.Instance.PopTypeA.GetComponent<PopupState>().GetPrice())) {
                    if (StatesCurrent.AddSlotRelic(Singleton<Manager_Popup>.Instance.PopTypeA.GetComponent<PopupState>().GetPrice(), true)) {
                        Manager_Menu.Instance.UpdateMiddleState();
                        Manager_Menu.Instance.ResetOptiRelic();
                        Singleton<Manager_Popup>.Instance.PopupClose(Singleton<Manager_Popup>.Instance.PopTypeA);
                    }
                } else {
                    Singleton<Manager_Popup>.Instance.PopupClose(Singleton<Manager_Popup>.Instance.PopTypeA,true);
                    Singleton<Manager_Popup>.Instance.PopupOpen(101);//캐쉬 부족 알림 팝업
                }
                break;
            case 11://유물판매 OK버튼 누름
                StatesCurrent.RemoveRelic(Relic.SELL_INDEX, Singleton<Manager_Popup>.Instance.PopTypeA.GetComponent<PopupState>().GetPrice());
                Manager_Menu.Instance.ResetOptiRelic();
                Manager_Menu.Instance.UpdateMiddleState();
                Singleton<Manager_Popup>.Instance.PopupClose(Singleton<Manager_Popup>.Instance.PopTypeA);
                break;

            case 12:// 채굴기 칸 확장하기 OK
                if (StatesResources.EnoughRuby(Singleton<Manager_Popup>.Instance.PopTypeA.GetComponent<PopupState>().GetPrice())) {
                    if (StatesCurrent.AddSlotMine(Singleton<Manager_Popup>.Instance.PopTypeA.GetComponent<PopupState>().GetPrice())) {
                        Manager_Menu.Instance.UpdateMiddleState();
                        Manager_Menu.Instance.UpdateAddSlotMine();
                        Singleton<Manager_Popup>.Instance.PopupClose(Singleton<Manager_Popup>.Instance.PopTypeA);
                    }
                } else {
                    Singleton<Manager_Popup>.Instance.PopupClose(Singleton<Manager_Popup>.Instance.PopTypeA,true);
                    Singleton<Manager_Popup>.Instance.PopupOpen(101);//캐쉬 부족 알림 팝업
                }
                break;
            case 13:// 훈련장 칸 확장하기 OK
                if (StatesResources.EnoughRuby(Singleton<Manager_Popup>.Instance.PopTypeA.GetComponent<PopupState>().GetPrice())) {
                    if (StatesCurrent.AddSlotTrainning(Singleton<Manager_Popup>.Instance.PopTypeA.GetComponent<PopupState>().GetPrice())) {
                        Manager_Menu.Instance.UpdateMiddleState();
                        Manager_Menu.Instance.UpdateAddSlotTraining();
                        Singleton<Manager_Popup>.Instance.PopupClose(Singleton<Manager_Popup>.Instance.PopTypeA);
                    }
                } else {
                    Singleton<Manager_Popup>.Instance.PopupClose(Singleton<Manager_Popup>.Instance.PopTypeA,true);
                    Singleton<Manager_Popup>.Instance.PopupOpen(101);//캐쉬 부족 알림 팝업
                }
                break;
            case 14:// 훈련장 남은시간 즉시완료 하기 OK

                if (StatesResources.EnoughRuby(Singleton<Manager_Popup>.Instance.PopTypeA.GetComponent<PopupState>().GetPrice())) {

                    StatesResources.SpentRuby(Singleton<Manager_Popup>.Instance.PopTypeA.GetComponent<PopupState>().GetPrice());
                    StatesCurrent.TRAINING_LIST[Training.SELECT_TRAINING_INDEX].TrainingCompletByRuby(false);
                    Manager_Menu.Instance.UpdateOptiTrainingByIndex(Training.SELECT_TRAINING_INDEX);
                    Manager_Menu.Instance.UpdateMiddleState();
                    Manager_Menu.Instance.ResetOptiMonster();
                    Manager_Menu.Instance.ResetOptiGarage();
                    Manager_Menu.Instance.RefreshOptiMine();
                    Manager_Menu.Instance.RefreshOptiTraining();
                    Singleton<Manager_Popup>.Instance.PopupClose(Singleton<Manager_Popup>.Instance.PopTypeA);

                } else {
                    Singleton<Manager_Popup>.Instance.PopupClose(Singleton<Manager_Popup>.Instance.PopTypeA, true);
                    Singleton<Manager_Popup>.Instance.PopupOpen(101);//캐쉬 부족 알림 팝업
                }
                break;
            case 15:// 훈련장 모두 즉시완료 하기 OK
                if (StatesResources.EnoughRuby(Singleton<Manager_Popup>.Instance.PopTypeA.GetComponent<PopupState>().GetPrice())) {

                    StatesResources.SpentRuby(Singleton<Manager_Popup>.Instance.PopTypeA.GetComponent<PopupState>().GetPrice());

                    for (int i = 0; i < StatesCurrent.TRAINING_LIST.Count; i++) {
                        if (StatesCurrent.TRAINING_LIST[i].GetMonsterIndex() != -1) {

                            StatesCurrent.TRAINING_LIST[i].TrainingCompletByRuby(false);
                            Manager_Menu.Instance.UpdateOptiTrainingByIndex(i);

                        }
                    }

                    Manager_Menu.Instance.UpdateMiddleState();
                    Manager_Menu.Instance.ResetOptiMonster();
                    Manager_Menu.Instance.ResetOptiGarage();
                    Manager_Menu.Instance.RefreshOptiMine();
                    Manager_Menu.Instance.RefreshOptiTraining();
                    Singleton<Manager_Popup>.Instance.PopupClose(Singleton<Manager_Popup>.Instance.PopTypeA);
                    Singleton<ServerManager>.Instance.Start_Co_API_TRAINING_SLOT_ALL_COMMIT(StatesResources.RUBY.ToString());

                } else {
                    Singleton<Manager_Popup>.Instance.PopupClose(Singleton<Manager_Popup>.Instance.PopTypeA, true);
                    Singleton<Manager_Popup>.Instance.PopupOpen(101);//캐쉬 부족 알림 팝업
                }
                break;
            case 16:// 스킬 레벨업 OK
                if (StatesResources.EnoughRuby(Singleton<Manager_Popup>.Instance.PopTypeA.GetComponent<PopupState>().GetPrice())) {

                    //기존 갖고있던 루비 - 스킬에 사용한 루비량
                    string currentRuby = (StatesResources.RUBY - Singleton<Manager_Popup>.Instance.PopTypeA.GetComponent<PopupState>().GetPrice()).ToString();
                    int nextLevel = StatesCurrent.SKILL_LIST[Skill.SELECT_SKILL_INDEX].GetLevel() + 1;
                    StartCoroutine(CoSkillUpgrade(Skill.SELECT_SKILL_INDEX, nextLevel, currentRuby, delegate (bool OnComplete) {
                        if (OnComplete) {

                            StatesResources.SpentRuby(Singleton<Manager_Popup>.Instance.PopTypeA.GetComponent<PopupState>().GetPrice());
                            if (Skill.IsAllSkillClose()) {
                                Singleton<AppsflyerManager>.Instance.M_FirstSkillOpenEvent("1");
                            }
                            StatesCurrent.SKILL_LIST[Skill.SELECT_SKILL_INDEX].LevelUp(1);
                            Manager_Menu.Instance.UpdateMiddleState();
                            Manager_Menu.Instance.UpdateSkillList();
                            Singleton<Manager_Popup>.Instance.PopupClose(Singleton<Manager_Popup>.Instance.PopTypeA);

                        } else {
                            Singleton<Manager_Popup>.Instance.PopupClose(Singleton<Manager_Popup>.Instance.PopTypeA, true);
                            Singleton<ServerManager>.Instance.ShowErrorPopup(ServerManager.eErroType.FAIL_SERVER_ETC);
                        }
                    }));
                } else {
                    Singleton<Manager_Popup>.Instance.PopupClose(Singleton<Manager_Popup>.Instance.PopTypeA, true);
                    Singleton<Manager_Popup>.Instance.PopupOpen(101);//캐쉬 부족 알림 팝업
                }
                break;
            case 17://대장간 장비 판매하기 OK
                Singleton<Manager_Popup>.Instance.PopupClose(Singleton<Manager_Popup>.Instance.PopTypeA);

                //기존 갖고있던 철 + 판매해서 얻은 철
                string currentIron = (StatesResources.IRON + Singleton<Manager_Popup>.Instance.PopTypeA.GetComponent<PopupState>().GetPrice()).ToString();
                string selectServerIndexs = string.Empty;
                for (int i = 0; i < Equipment.SELECT_SERVER_INDEX.Count; i++) {
                    if (i == Equipment.SELECT_SERVER_INDEX.Count - 1) {
                        selectServerIndexs += Equipment.SELECT_SERVER_INDEX[i].ToString();
                    } else {
                        selectServerIndexs += Equipment.SELECT_SERVER_INDEX[i].ToString() + "-";
                    }
                }

                StartCoroutine(CoRemoveEquipments(currentIron, selectServerIndexs, delegate (bool OnComplete) {
                    if (OnComplete) {
                        
                        StatesResources.IncomeIron(Singleton<Manager_Popup>.Instance.PopTypeA.GetComponent<PopupState>().GetPrice());

                        StatesCurrent.RemoveEquipments(Equipment.SELECT_SERVER_INDEX);
                        Equipment.SetEquipmentIndex(-1);
                        Equipment.ResetSelectIndex();
                        Manager_Menu.Instance.ResetOptiSmithMain();
                        Manager_Menu.Instance.UpdateMiddleState();
                        Manager_Menu.Instance.UpdateEquipmentStates();
                    } else {
                        Singleton<ServerManager>.Instance.ShowErrorPopup(ServerManager.eErroType.FAIL_SERVER_ETC);
                    }
                }));
                break;
            case 18://몬스터 판매 OK버튼 누름
                bool IsEquipping = false;
                bool IsAppliedRound = false;
                List<MonsterUser> tmpMonsterList;
                if (Monster.GetSellServerIndex() > Monster.GARAGE_OFFSET) {
                    tmpMonsterList = StatesCurrent.GARAGE_LIST;
                } else {
                    tmpMonsterList = StatesCurrent.MONSTER_LIST;
                }

                // 몬스터에 장비가 장착되어 있는지 확인
                for (int i = 0; i < tmpMonsterList[Monster.GetSellListIndex()].GetEquipmentCount(); i++) {
                    if (tmpMonsterList[Monster.GetSellListIndex()].GetEquipmentIndex(i) != -1) {
                        IsEquipping = true;
                        break;
                    }
                }
                // 몬스터가 결투 스쿼드에 등록되어 있는지 확인
                for (int i = 0; i < StatesCurrent.ROUND_LIST.Length; i++) {
                    if (StatesCurrent.ROUND_LIST[i].ServerIndex == Monster.GetSellServerIndex()) {
                        IsAppliedRound = true;
                        break;
                    }
                }

                if (tmpMonsterList == StatesCurrent.MONSTER_LIST && Monster.GetSellListIndex() == StatesCurrent.GetMonsterListIndex(StatesCurrent.GetLeaderMonsterIndex())) {
                    // 내 몬스터 목록에 팀장 몬스터가 선택된 경우
                    Singleton<Manager_Popup>.Instance.PopupClose(Singleton<Manager_Popup>.Instance.PopTypeA, true);
                    Singleton<Manager_Popup>.Instance.PopupOpen(114);
                } else if (IsEquipping) {
                    // 장비를 장착중인 경우
                    Singleton<Manager_Popup>.Instance.PopupClose(Singleton<Manager_Popup>.Instance.PopTypeA, true);
                    Singleton<Manager_Popup>.Instance.PopupOpen(119);
                } else if (IsAppliedRound) {
                    // 몬스터가 결투 스쿼드에 등록되어 있는 경우
                    Singleton<Manager_Popup>.Instance.PopupClose(Singleton<Manager_Popup>.Instance.PopTypeA, true);
                    Singleton<Manager_Popup>.Instance.PopupOpen(124);
                } else {
                    ulong saveIncreaseSoulVal = StatesResources.SOUL + Singleton<Manager_Popup>.Instance.PopTypeA.GetComponent<PopupState>().GetPrice();
                    int sellServerIndex = Monster.GetSellServerIndex();
                    StartCoroutine(CoMonsterSell(sellServerIndex.ToString(), saveIncreaseSoulVal.ToString(), Singleton<Manager_Popup>.Instance.PopTypeA.GetComponent<PopupState>().GetPrice().ToString(), delegate (bool OnComplete) {
                        if (OnComplete) {

                            if (Monster.GetSellServerIndex() > Monster.GARAGE_OFFSET) {
                                StatesCurrent.RemoveGarage(sellServerIndex, Singleton<Manager_Popup>.Instance.PopTypeA.GetComponent<PopupState>().GetPrice());
                            } else {
                                StatesCurrent.RemoveMonster(sellServerIndex, Singleton<Manager_Popup>.Instance.PopTypeA.GetComponent<PopupState>().GetPrice());
                            }
                            for (int i = 0; i < StatesCurrent.DUNGEON_LIST.Count; i++) {
                                StatesCurrent.DUNGEON_LIST[i].UpdateEmptyMonster();
                            }

                            Manager_Menu.Instance.ResetOptiMonster();
                            Manager_Menu.Instance.ResetOptiGarage();
                            Manager_Menu.Instance.RefreshOptiMine();
                            Manager_Menu.Instance.RefreshOptiDungeon();
                            Manager_Menu.Instance.RefreshOptiTraining();
                            Manager_Menu.Instance.UpdateMiddleState();
                            Singleton<Manager_Popup>.Instance.PopupClose(Singleton<Manager_Popup>.Instance.PopTypeA, true);
                            Singleton<Manager_Popup>.Instance.PopupClose(1001);
                        } else {
                            Singleton<ServerManager>.Instance.ShowErrorPopup(ServerManager.eErroType.FAIL_SERVER_ETC);
                        }
                    }));
                }
                break;

            case 19://[던전]탐험기간 즉시 완료
                if (StatesResources.EnoughRuby(Singleton<Manager_Popup>.Instance.PopTypeA.GetComponent<PopupState>().GetPrice())) {

                    StatesResources.SpentRuby(Singleton<Manager_Popup>.Instance.PopTypeA.GetComponent<PopupState>().GetPrice());
                    StatesCurrent.DUNGEON_LIST[Dungeon.SELECT_DUNGEON_INDEX].AdventureCompletByRuby(false);
                    Manager_Menu.Instance.UpdateOptiDungeonByIndex(Dungeon.SELECT_DUNGEON_INDEX);
                    Manager_Menu.Instance.UpdateMiddleState();
                    Manager_Menu.Instance.RefreshOptiMonster();
                    Manager_Menu.Instance.RefreshOptiMine();
                    Manager_Menu.Instance.RefreshOptiTraining();
                    Manager_Menu.Instance.RefreshOptiDungeon();
                    Singleton<Manager_Popup>.Instance.PopupClose(Singleton<Manager_Popup>.Instance.PopTypeA);

                } else {
                    Singleton<Manager_Popup>.Instance.PopupClose(Singleton<Manager_Popup>.Instance.PopTypeA, true);
                    Singleton<Manager_Popup>.Instance.PopupOpen(101);//캐쉬 부족 알림 팝업
                }
                break;

            case 20:// [샵] 루비로 상품 구매
                SingletonShop<Manager_Shop>.InstanceManager.ItemBuyResult(Singleton<Manager_Popup>.Instance.PopTypeA.GetComponent<PopupState>().GetTabIndexForShop(), Singleton<Manager_Popup>.Instance.PopTypeA.GetComponent<PopupState>().GetItemIndexForShop(), "SHOP_BUY_BY_RUBY_A", "SHOP_BUY_BY_RUBY_A");
                Singleton<Manager_Popup>.Instance.PopupClose(Singleton<Manager_Popup>.Instance.PopTypeA);
                break;
            case 21:// [결투장] 비경 이용
                if (StatesResources.EnoughRuby(Singleton<Manager_Popup>.Instance.PopTypeA.GetComponent<PopupState>().GetPrice())) {
                    Manager_Menu.Instance.PVP_BattleStartByRuby();
                    Singleton<Manager_Popup>.Instance.PopupClose(Singleton<Manager_Popup>.Instance.PopTypeA);
                } else {
                    Singleton<Manager_Popup>.Instance.PopupClose(Singleton<Manager_Popup>.Instance.PopTypeA, true);
                    Singleton<Manager_Popup>.Instance.PopupOpen(101);//캐쉬 부족 알림 팝업
                }
                break;
            case 22:// [결투장] 비경 갱신
                if (StatesResources.EnoughRuby((ulong)EndContent.CONTENT_INFO[1].GetRuby())) {
                    Manager_Menu.Instance.PVP_RefreshUserList(true);
                    Singleton<Manager_Popup>.Instance.PopupClose(Singleton<Manager_Popup>.Instance.PopTypeA);
                } else {
                    Singleton<Manager_Popup>.Instance.PopupClose(Singleton<Manager_Popup>.Instance.PopTypeA, true);
                    Singleton<Manager_Popup>.Instance.PopupOpen(101);//캐쉬 부족 알림 팝업
                }
                break;
            case 23://[저주탑] 이동 OK 버튼 선택
                if (StatesResources.EnoughRuby(Singleton<Manager_Popup>.Instance.PopTypeA.GetComponent<PopupState>().GetPrice())) {
                    Manager_Menu.Instance.Curse_BattleStartByRuby();
                    Singleton<Manager_Popup>.Instance.PopupClose(Singleton<Manager_Popup>.Instance.PopTypeA);
                } else {
                    Singleton<Manager_Popup>.Instance.PopupClose(Singleton<Manager_Popup>.Instance.PopTypeA, true);
                    Singleton<Manager_Popup>.Instance.PopupOpen(101);//캐쉬 부족 알림 팝업
                }
                break;
            case 24://[컨텐츠 - 결투] 진행 OK 버튼 선택
                if (StatesResources.EnoughRuby(Singleton<Manager_Popup>.Instance.PopTypeA.GetComponent<PopupState>().GetPrice())) {
                    Manager_Menu.Instance.Round_BattleStartByRuby();
                    Singleton<Manager_Popup>.Instance.PopupClose(Singleton<Manager_Popup>.Instance.PopTypeA);
                } else {
                    Singleton<Manager_Popup>.Instance.PopupClose(Singleton<Manager_Popup>.Instance.PopTypeA, true);
                    Singleton<Manager_Popup>.Instance.PopupOpen(101);//캐쉬 부족 알림 팝업
                }
                break;
            case 25://유물 소유 초과
                Singleton<Manager_Popup>.Instance.PopupClose(Singleton<Manager_Popup>.Instance.PopTypeA);
                break;
            case 26://[컨텐츠 - 깊은 감옥] 탐사 OK 버튼 선택
                if (StatesResources.EnoughRuby(Singleton<Manager_Popup>.Instance.PopTypeA.GetComponent<PopupState>().GetPrice())) {
                    Manager_Menu.Instance.Dante_BattleStartByRuby();
                    Singleton<Manager_Popup>.Instance.PopupClose(Singleton<Manager_Popup>.Instance.PopTypeA);
                } else {
                    Singleton<Manager_Popup>.Instance.PopupClose(Singleton<Manager_Popup>.Instance.PopTypeA, true);
                    Singleton<Manager_Popup>.Instance.PopupOpen(101);//캐쉬 부족 알림 팝업
                }
                break;
            default:
                break;
        }

        SummonMonster(summonIndex);
        BuyRelic(relicIndex, relicPriceType, relicPriceVal);
    }

    public void ClickOkPopupTypeB() {
        switch (Singleton<Manager_Popup>.Instance.PopTypeB.GetComponent<PopupState>().GetState()) {

            case 101://캐쉬 부족 알림 팝업
                Singleton<Manager_Popup>.Instance.PopupClose(Singleton<Manager_Popup>.Instance.PopTypeB);

                //캐쉬부족시 갈곳 몰라서 팝업 죄다 닫음.
                if (Singleton<Manager_Popup>.Instance.PopSmithUpgrade.activeInHierarchy) {
                    Singleton<Manager_Popup>.Instance.PopupClose(Singleton<Manager_Popup>.Instance.PopSmithUpgrade, true);
                }
                if (Singleton<Manager_Popup>.Instance.PopMyInfo.activeInHierarchy) {
                    Singleton<Manager_Popup>.Instance.PopupClose(Singleton<Manager_Popup>.Instance.PopMyInfo, true);
                }
                if (Singleton<Manager_Popup>.Instance.PopSetting.activeInHierarchy) {
                    Singleton<Manager_Popup>.Instance.PopupClose(Singleton<Manager_Popup>.Instance.PopSetting, true);
                }

                Manager_Menu.Instance.MainMenu_Buttom_Tap(5);
                Manager_Menu.Instance.SetSubTabOfShop(2);
                break;
            case 104://소울 부족 알림 팝업
                Singleton<Manager_Popup>.Instance.PopupClose(Singleton<Manager_Popup>.Instance.PopTypeB);
                break;

            case 105://캐쉬 부족 알림 팝업  - 보유 슬롯 부족 플레이해서 슬롯 확보 팝업 오픈
                Singleton<Manager_Popup>.Instance.PopupClose(Singleton<Manager_Popup>.Instance.PopTypeB);
                Manager_Menu.Instance.MainMenu_Buttom_Tap(0);
                Manager_Menu.Instance.MiddleBottom_Monster.GetComponent<Monster_GameObject>().UI_SetSubTap(0);
                break;

            case 106://몬스터 소유 초과 팝업
                Singleton<Manager_Popup>.Instance.PopupClose(Singleton<Manager_Popup>.Instance.PopTypeB);
                break;

            case 107://유물 보유 슬롯 부족 팝업 - 슬롯 확보 화면으로 이동
                Singleton<Manager_Popup>.Instance.PopupClose(Singleton<Manager_Popup>.Instance.PopTypeB);
                Manager_Menu.Instance.MainMenu_Buttom_Tap(2);
                Manager_Menu.Instance.MiddleBottom_Relics.GetComponent<Relics_GameObject>().UI_SetSubTap(0);
                break;

            case 108://유물 소유 초과 팝업
                Singleton<Manager_Popup>.Instance.PopupClose(Singleton<Manager_Popup>.Instance.PopTypeB);
                break;
            case 110://대장간 > [장비 정보] - 장착하기 OK버튼

                //튜토리얼 완료했는지 체크
                if (StatesCurrent.IsTutorialAllComplete()) {

                    Singleton<Manager_Popup>.Instance.PopSmithManufact.GetComponent<PopupSmithyManufact>().UI_Update();
                    Singleton<Manager_Popup>.Instance.PopupClose(Singleton<Manager_Popup>.Instance.PopTypeB);

                } else if (StatesCurrent.GetTutorialEnable()) {

                    Manager_Menu.Instance.tutorialManager.ClickTutorialSkip();

                } else {

                    Singleton<Manager_Popup>.Instance.PopSmithManufact.GetComponent<PopupSmithyManufact>().UI_Update();

                    Singleton<Manager_Popup>.Instance.PopupClose(Singleton<Manager_Popup>.Instance.PopTypeB);
                }
                break;
            case 112:
                Manager_Menu.Instance.RefreshOptiSmithUpgrade();
                Singleton<Manager_Popup>.Instance.PopupClose(Singleton<Manager_Popup>.Instance.PopTypeB);
                break;
            case 115:
                int itemIndexForShop = Singleton<Manager_Popup>.Instance.PopTypeB.GetComponent<PopupState>().GetItemIndexForShop();
                int tabIndexForShop = Singleton<Manager_Popup>.Instance.PopTypeB.GetComponent<PopupState>().GetTabIndexForShop();
                switch (tabIndexForShop) {
                    case 0:
                        int buyType = Shop.DIC_ITEM[itemIndexForShop].GetBuyType();
                        if (buyType == 0) {
                            switch (Shop.DIC_ITEM[itemIndexForShop].GetCategory()) {
                                case 1: // 루비
                                    SingletonShop<AdsMananger>.InstanceAds.ShowRewardVideo(0, itemIndexForShop, string.Empty);
                                    break;
                                case 2: // 철
                                    SingletonShop<AdsMananger>.InstanceAds.ShowRewardVideo(0, itemIndexForShop, string.Empty);
                                    break;
                            }
                        }
                        break;
                }

                Singleton<Manager_Popup>.Instance.PopupClose(Singleton<Manager_Popup>.Instance.PopTypeB);
                break;
            case 116:// 소비하기 OK버튼 누름
                int monsterListIndex = -1;
                int equipmentListIndex = -1;
                for (int i = 0; i < StatesCurrent.MONSTER_LIST.Count; i++) {
                    for (int j = 0; j < StatesCurrent.MONSTER_LIST[i].GetEquipmentCount(); j++) {
                        if (StatesCurrent.MONSTER_LIST[i].GetEquipmentIndex(j) == Equipment.GetEquipmentServerIndex()) {
                            monsterListIndex = i;
                            equipmentListIndex = j;
                            break;
                        }
                    }
                    if (monsterListIndex != -1)
                        break;
                }
                if (monsterListIndex != -1) {
                    StatesCurrent.EQUIPMENT_LIST_USER[Equipment.GetEquipmentListIndex()].SetMonsterServerIndex(-1);
                    StatesCurrent.MONSTER_LIST[monsterListIndex].SetEquipmentIndex(equipmentListIndex, -1);
                }
                if (Equipment.CURRENT_STATE == 1) {
                    Manager_Menu.Instance.RefreshOptiSmithMain();
                } else if (Equipment.CURRENT_STATE == 2) {
                    Manager_Menu.Instance.RefreshOptiSmithUpgrade();
                }
                Singleton<Manager_Popup>.Instance.PopupClose(Singleton<Manager_Popup>.Instance.PopTypeB);
                break;
            case 206://게임 종료하기 팝업의 Yes버튼 누름
#if UNITY_EDITOR
                UnityEditor.EditorApplication.isPlaying = false;
#else
                Application.Quit();
#endif
                break;
            case 120://(컨텐츠)강을 건너는 행위 : 스테이지 넘어가기 입장권을 사용할 것인가 OK버튼
                StartCoroutine(CoStageEnter(delegate (int onComplete) {
                    switch (onComplete) {
                        case 1://강을 건너는 행위 성공

                            EndContent.IS_PROCESS_STAGE = true;
                            Singleton<Manager_Popup>.Instance.PopupClose(Singleton<Manager_Popup>.Instance.PopTypeB);
                            Manager_Menu.Instance.UI_UpdateContentList();
                            Manager_Menu.Instance.SendMassageStage();
                            Achievments.IncreaseAchieveNormal(46, 1);

                            break;
                        case 2://서버 통신 실패시
                            Singleton<Manager_Popup>.Instance.PopupClose(Singleton<Manager_Popup>.Instance.PopTypeB, true);
                            Singleton<ServerManager>.Instance.ShowErrorPopup(ServerManager.eErroType.FAIL_SERVER_ETC);
                            break;
                        case 3://스테이지 이동권 갯수 부족
                            Singleton<Manager_Popup>.Instance.PopupClose(Singleton<Manager_Popup>.Instance.PopTypeB, true);
                            Singleton<Manager_Popup>.Instance.PopupOpen(204);
                            break;
                        case 4://현재 진행중인 스테이지가 없습니다.
                            Singleton<Manager_Popup>.Instance.PopupClose(Singleton<Manager_Popup>.Instance.PopTypeB, true);
                            Singleton<Manager_Popup>.Instance.PopupOpen(121);
                            break;
                    }
                }));
                break;
            case 121://(컨텐츠)강을 건너는 행위 : 현재 진행중인 스테이지가 없습니다.
                Singleton<Manager_Popup>.Instance.PopupClose(Singleton<Manager_Popup>.Instance.PopTypeB);
                break;
            case 123://결투 설정 팝업 다시 열기
                Singleton<Manager_Popup>.Instance.PopupClose(Singleton<Manager_Popup>.Instance.PopTypeB, true);
                Singleton<Manager_Popup>.Instance.PopupOpen(Singleton<Manager_Popup>.Instance.PopRoundSet);
                break;

            default:
                Singleton<Manager_Popup>.Instance.PopupClose(Singleton<Manager_Popup>.Instance.PopTypeB);
                break;
        }
    }

    /// <summary>
    /// [몬스터 정보 팝업]에서 바로가기 버튼 선택시 해당 팝업을 닫고, 장비탭으로 자동 이동.
    /// </summary>
    /// <param name="closePopup">닫을 몬스터 정보 팝업</param>
    public void ClickLinkSmithy(GameObject closePopup) {
        Singleton<Manager_Popup>.Instance.PopupClose(Singleton<Manager_Popup>.Instance.PopMonsterInfo, true);
        Singleton<Manager_Popup>.Instance.PopupClose(closePopup);
        //팝업 창을 먼저 닫은 후 장비 탭을 활성 시킨다.
        if (Manager_Menu.Instance.MainMenu_Buttom_Click_COPY(3)) {
            StartCoroutine(CoWaitForFrame(delegate (bool done) {
                Manager_Menu.Instance.MiddleBottom_Town.GetComponent<Town_GameObject>().SetSubTapUI(5);
            }));
        }
    }

    #endregion
    #region ★★★★★★★★★★★★★★★★★★ [환경설정] ★★★★★★★★★★★★★★★★★★

    public void ClickLinkTerm() {
        switch (StatesCurrent.OPT_LANGUAGE) {
            case 0:
                Application.OpenURL("https://www.studio.example/terms-of-service/ko");
                break;

            case 1:
                Application.OpenURL("https://www.studio.example/terms-of-service/en");
                break;

            case 2:
                Application.OpenURL("https://www.studio.example/terms-of-service/ja");
                break;

            default:
                Application.OpenURL("https://www.studio.example/terms-of-service/en");
                break;
        }
    }

    public void ClickLinkPrivacy() {
        switch (StatesCurrent.OPT_LANGUAGE) {
            case 0:
                Application.OpenURL("https://www.studio.example/privacy-policy/ko");
                break;

            case 1:
                Application.OpenURL("https://www.studio.example/privacy-policy/en");
                break;

            case 2:
                Application.OpenURL("https://www.studio.example/privacy-policy/ja");
                break;

            default:
                Application.OpenURL("https://www.studio.example/privacy-policy/en");
                break;
        }
    }

    public void ClickLinkReview() {
        Singleton<Manager_Popup>.Instance.PopupClose(Singleton<Manager_Popup>.Instance.PopReview);
        Singleton<LocalManager>.Instance.SaveReviewLocalOk();
        Application.OpenURL("market://details?id=com.example.epicmonsters.gp");
    }

    #endregion

    /// <summary>
    /// 몬스터 스포너 목록에서 몬스터를 뽑은 후 루비 차감
    /// </summary>
    /// <param name="summonIndex">소환하려는 몬스터 목록 인덱스</param>
    private void SummonMonster(int summonIndex) {
        if (summonIndex > -1) {

            if (StatesResources.EnoughRuby((ulong)Monster.GetSummonCost(StatesCurrent.SUMMON_MONSTER_LIST[summonIndex].GetMonsterGrade()))) {
                if (StatesCurrent.IsAddMonster(1) == 0) {
                    SoundManager.Instance.FxGainMonster();
                    Monster.DIC_INDEX_BY_SUMMON = StatesCurrent.SUMMON_MONSTER_LIST[summonIndex].GetMonsterDicIndex();
                    Monster.TIER_BY_SUMMON = StatesCurrent.SUMMON_MONSTER_LIST[summonIndex].GetMonsterGrade();

                    StatesCurrent.AddMonster(Monster.DIC_INDEX_BY_SUMMON, Monster.TIER_BY_SUMMON, Monster.GetSummonCost(Monster.TIER_BY_SUMMON), Manager_Menu.Instance.MiddleBottom_Monster.GetComponent<Monster_GameObject>().GetSummonsListForBuy(summonIndex), true);
                    StatesCurrent.SUMMON_MONSTER_LIST.RemoveAt(summonIndex);

                    Singleton<Manager_Popup>.Instance.PopupClose(Singleton<Manager_Popup>.Instance.PopTypeA,true);
                    Singleton<Manager_Popup>.Instance.PopEffectSummon.GetComponent<PopupEffectSummon>().SetIndex(Monster.DIC_INDEX_BY_SUMMON, Monster.TIER_BY_SUMMON);
                    Singleton<Manager_Popup>.Instance.PopupOpen(1009);
                    Manager_Menu.Instance.ResetOptiMonster();
                    Manager_Menu.Instance.ResetOptiGarage();
                    Manager_Menu.Instance.MiddleBottom_Monster.GetComponent<Monster_GameObject>().UI_UpdateSummonsList();
                    Manager_Menu.Instance.UpdateMiddleState();
                    
                } else if (StatesCurrent.IsAddMonster(1) == 1) {
                    Singleton<Manager_Popup>.Instance.PopupClose(Singleton<Manager_Popup>.Instance.PopTypeA,true);
                    Singleton<Manager_Popup>.Instance.PopupOpen(106);//몬스터 소유 초과 팝업
                } else if (StatesCurrent.IsAddMonster(1) == 2) {
                    Singleton<Manager_Popup>.Instance.PopupClose(Singleton<Manager_Popup>.Instance.PopTypeA, true);
                    Singleton<Manager_Popup>.Instance.PopupOpen(105);//캐쉬 부족 알림 팝업 - 보유 슬롯 부족 플레이해서 슬롯 확보 팝업 오픈
                }
            } else {
                Singleton<Manager_Popup>.Instance.PopupClose(Singleton<Manager_Popup>.Instance.PopTypeA,true);
                Singleton<Manager_Popup>.Instance.PopupOpen(101);//캐쉬 부족 알림 팝업
            }
        }
    }

    private void BuyRelic(int relicIndex, int relicPriceType, int relicPriceValue) {
        if (relicIndex > -1) {
            bool isEnough = false;

            if (relicPriceType == 2) {
                if (StatesResources.EnoughSoul((ulong)relicPriceValue)) {
                    isEnough = true;
                }
            } else if (StatesResources.EnoughRuby((ulong)relicPriceValue)) {
                isEnough = true;
            }

            if (isEnough) {
                if (StatesCurrent.IsAddRelic(1) == 0) {
                    SoundManager.Instance.FxGainRelics();
                    int relicSeq = StatesCurrent.SUMMON_RELIC_LIST[relicIndex].GetSeq();

                    StatesCurrent.AddRelic(relicSeq,relicPriceType, (ulong)relicPriceValue, Manager_Menu.Instance.MiddleBottom_Relics.GetComponent<Relics_GameObject>().GetBuyListForBuy(relicIndex), true);
                    StatesCurrent.SUMMON_RELIC_LIST.RemoveAt(relicIndex);

                    Singleton<Manager_Popup>.Instance.PopupClose(Singleton<Manager_Popup>.Instance.PopTypeA,true);
                    Singleton<Manager_Popup>.Instance.PopRelicGain.GetComponent<PopupRelicGain>().UI_SetInit(relicSeq);
                    Singleton<Manager_Popup>.Instance.PopupOpen(1026);//유물드롭팝업
                    Manager_Menu.Instance.ResetOptiRelic();
                    Manager_Menu.Instance.MiddleBottom_Relics.GetComponent<Relics_GameObject>().UI_UpdateBuyRelicsList();
                    Manager_Menu.Instance.UpdateMiddleState();

                    for (int i = 0; i < StatesCurrent.MONSTER_LIST.Count; i++) {
                        StatesCurrent.MONSTER_LIST[i].UpdateCurrentStat();
                    }
                    Manager_Menu.Instance.RefreshOptiMonster();
                } else if (StatesCurrent.IsAddRelic(1) == 1) {
                    Singleton<Manager_Popup>.Instance.PopupClose(Singleton<Manager_Popup>.Instance.PopTypeA,true);
                    Singleton<Manager_Popup>.Instance.PopupOpen(108);//유물 소유 초과 팝업
                } else if (StatesCurrent.IsAddRelic(1) == 2) {
                    Singleton<Manager_Popup>.Instance.PopupClose(Singleton<Manager_Popup>.Instance.PopTypeA,true);
                    Singleton<Manager_Popup>.Instance.PopupOpen(107);//캐쉬 부족 알림 팝업 - 보유 슬롯 부족 플레이해서 슬롯 확보 팝업 오픈
                }
            } else {
                Singleton<Manager_Popup>.Instance.PopupClose(Singleton<Manager_Popup>.Instance.PopTypeA,true);

                if (relicPriceType == 2) {
                    Singleton<Manager_Popup>.Instance.PopupOpen(104);//캐쉬(소울) 부족 알림 팝업
                } else {
                    Singleton<Manager_Popup>.Instance.PopupOpen(101);//캐쉬(루비) 부족 알림 팝업
                }
            }
        }
    }

    public void SummonMonsterForTutorial() {
        int summonIndex = Manager_Menu.Instance.MiddleBottom_Monster.GetComponent<Monster_GameObject>().ListDetailForBuy[0].GetComponent<MonsterListForBuy>().GetSummonIndex();
        SoundManager.Instance.FxGainMonster();
        Monster.DIC_INDEX_BY_SUMMON = StatesCurrent.SUMMON_MONSTER_LIST[summonIndex].GetMonsterDicIndex();
        Monster.TIER_BY_SUMMON = StatesCurrent.SUMMON_MONSTER_LIST[summonIndex].GetMonsterGrade();
 
        StatesCurrent.AddMonster(Monster.DIC_INDEX_BY_SUMMON, Monster.TIER_BY_SUMMON, 0, Manager_Menu.Instance.MiddleBottom_Monster.GetComponent<Monster_GameObject>().GetSummonsListForBuy(summonIndex), true);
        StatesCurrent.SUMMON_MONSTER_LIST.RemoveAt(summonIndex);

        Singleton<Manager_Popup>.Instance.PopEffectSummon.GetComponent<PopupEffectSummon>().SetIndex(Monster.DIC_INDEX_BY_SUMMON, Monster.TIER_BY_SUMMON);
        Singleton<Manager_Popup>.Instance.PopupClose(Singleton<Manager_Popup>.Instance.PopTypeA,true);
        Singleton<Manager_Popup>.Instance.PopupOpen(1009);
        Manager_Menu.Instance.ResetOptiMonster();
        Manager_Menu.Instance.ResetOptiGarage();
        Manager_Menu.Instance.MiddleBottom_Monster.GetComponent<Monster_GameObject>().UI_UpdateSummonsList();
        Manager_Menu.Instance.UpdateMiddleState();
    }

    public void BuyRelicForTutorial() {
        int relicIndex = Manager_Menu.Instance.MiddleBottom_Relics.GetComponent<Relics_GameObject>().ListDetailForBuy[0].GetComponent<RelicList>().GetRelicIndex();
        SoundManager.Instance.FxGainRelics();
        int relicSeq = StatesCurrent.SUMMON_RELIC_LIST[relicIndex].GetSeq();

        StatesCurrent.AddRelic(relicSeq, 2, 0, Manager_Menu.Instance.MiddleBottom_Relics.GetComponent<Relics_GameObject>().GetBuyListForBuy(relicIndex), true);
        StatesCurrent.SUMMON_RELIC_LIST.RemoveAt(relicIndex);

        Singleton<Manager_Popup>.Instance.PopRelicGain.GetComponent<PopupRelicGain>().UI_SetInit(relicSeq);
        Singleton<Manager_Popup>.Instance.PopupOpen(1026);//유물드롭팝업

        Manager_Menu.Instance.ResetOptiRelic();
        Manager_Menu.Instance.MiddleBottom_Relics.GetComponent<Relics_GameObject>().UI_UpdateBuyRelicsList();
        Manager_Menu.Instance.UpdateMiddleState();

        for (int i = 0; i < StatesCurrent.MONSTER_LIST.Count; i++) {
            StatesCurrent.MONSTER_LIST[i].UpdateCurrentStat();
        }
        Manager_Menu.Instance.RefreshOptiMonster();
    }

    /// <summary>
    /// 장비 판매, IN THE SERVER DATA MANAGEMENT
    /// </summary>
    IEnumerator CoRemoveEquipments(string saveIron, string strServerIndex, Action<bool> OnComplete) {
        Manager_Menu.Instance.Loading.SetActive(true);
        bool loadingAPI = true;
        bool retValue = false;

        Singleton<ServerManager>.Instance.Start_Co_API_SMITHY_EQUIPMENT_SELL(saveIron, strServerIndex, delegate (bool done) {
            loadingAPI = false;
            retValue = done;
        });

        while (loadingAPI) {
            yield return null;
        }
        Manager_Menu.Instance.Loading.SetActive(false);
        OnComplete(retValue);
    }

    /// <summary>
    /// 스킬 업그레이드, IN THE SERVER DATA MANAGEMENT
    /// </summary>
    private IEnumerator CoSkillUpgrade(int skillDicIndex, int nextLevel, string currentRuby, Action<bool> OnComplete) {
        Manager_Menu.Instance.Loading.SetActive(true);
        bool loadingAPI = true;
        bool retValue = false;

        if (nextLevel == 1) {
            Singleton<ServerManager>.Instance.Start_Co_API_MAGIC_LIST_VS_SKILL_OPEN(skillDicIndex.ToString(), skillDicIndex.ToString(), currentRuby, delegate (bool done) {
                loadingAPI = false;
                retValue = done;
            });
        } else {
            Singleton<ServerManager>.Instance.Start_Co_API_MAGIC_LIST_VS_SKILL_UPGRADE(skillDicIndex.ToString(), skillDicIndex.ToString(), nextLevel.ToString(), currentRuby, delegate (bool done) {
                loadingAPI = false;
                retValue = done;
            });
        }

        while (loadingAPI) {
            yield return null;
        }
        Manager_Menu.Instance.Loading.SetActive(false);
        OnComplete(retValue);
    }

    IEnumerator CoWaitForFrame(Action<bool> done) {
        yield return new WaitForEndOfFrame();
        done(true);
    }

    /// <summary>
    /// 몬스터 판매, IN THE SERVER DATA MANAGEMENT
    /// </summary>
    private IEnumerator CoMonsterSell(string slot_number, string updated_save_value, string save_increase_soul_value, Action<bool> OnComplete) {
        Manager_Menu.Instance.Loading.SetActive(true);
        bool loadingAPI = true;
        bool retValue = false;

        Singleton<ServerManager>.Instance.Start_Co_API_MONSTER_SELL(slot_number, updated_save_value, save_increase_soul_value, delegate (bool done) {
            loadingAPI = false;
            retValue = done;
        });

        while (loadingAPI) {
            yield return null;
        }
        Manager_Menu.Instance.Loading.SetActive(false);
        OnComplete(retValue);
    }

    /// <summary>
    /// 스테이지 입장, IN THE SERVER DATA MANAGEMENT
    /// </summary>
    /// <param name="OnComplete">1 성공, 2 서버 통신 실패, 3 스테이지이동권 갯수 부족, 4 진행중인 스테이지 없음</param>
    IEnumerator CoStageEnter(Action<int> OnComplete) {
        Manager_Menu.Instance.Loading.SetActive(true);
        bool loadingAPI = true;
        int retValue = 1;

        Singleton<ServerManager>.Instance.Start_Co_API_STAGE_ENTER(delegate (int ret) {
            retValue = ret;
            loadingAPI = false;
        });

        while (loadingAPI) {
            yield return null;
        }
        Manager_Menu.Instance.Loading.SetActive(false);
        OnComplete(retValue);
    }
}
