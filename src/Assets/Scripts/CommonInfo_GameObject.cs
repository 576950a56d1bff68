/*
 * Keeps a shared count banner (a current and max number plus an icon) and an add-slot button in
 * step with whichever main tab is selected. UI_UpdateCommonState reads StatesMain.MAIN_TAP_INDEX
 * into CURRENT_MAIN_TAP and takes each tab's counts from StatesCurrent. For the town-inside tab it
 * hands off to UI_UpdateCommonStateTown, which reads the sub tab from Manager_Menu into
 * CURRENT_SUB_TAP. UI_UpdateAddSlot runs last and decides only from those two cached fields, so
 * calling it on its own reflects the tabs from the most recent refresh. The two UI_UpdateCount
 * overloads switch between a "current / max" layout and a single-number layout.
 */
using UnityEngine;
using UnityEngine.UI;

public class CommonInfo_GameObject : MonoBehaviour
{
    // 갯수 정보
    public Text InfoCurrentCount;
    /// <summary>
    /// In the two-number layout InfoSingleCount only holds the "/" separator. In the single layout
    /// it holds the lone number, while InfoCurrentCount and InfoMaxCount are hidden.
    /// </summary>
    public Text InfoMaxCount;
    public Text InfoSingleCount;
    public Image InfoIcon;

    // 슬롯 추가 버튼
    public GameObject AddSlot;

    // 현재 선택된 탭
    private int CURRENT_MAIN_TAP = -1;
    private int CURRENT_SUB_TAP = -1;

    // 메인 탭의 정보를 갱신
    public void UI_UpdateCommonState()
    {
        CURRENT_MAIN_TAP = StatesMain.MAIN_TAP_INDEX;

        int count = 0;
        // The LIVE_NOW, SHOP and unmatched tabs touch neither the text nor the icon, so those keep
        // whatever the previous tab set.
        switch (CURRENT_MAIN_TAP)
        {
            case Manager_Menu.MAIN_TAP_INDEX_TOWN:
                UI_UpdateCount(StatesCurrent.MONSTER_LIST.Count, StatesCurrent.GetMaxMonsterList());
                InfoIcon.sprite = SpriteManager.Instance.IconTownCountMain;
                break;
            case Manager_Menu.MAIN_TAP_INDEX_MINE:
                // A mine counts as occupied when any of the first three MonsterIndex entries is
                // not -1. For example {-1, 4, -1} counts and {-1, -1, -1} does not, so the result
                // is occupied mines over the mine cap.
                count = 0;
                for(int a = 0; a < StatesCurrent.MINE_LIST.Count; a++)
                {
                    if(StatesCurrent.MINE_LIST[a].MonsterIndex[0] != -1
                        || StatesCurrent.MINE_LIST[a].MonsterIndex[1] != -1
                        || StatesCurrent.MINE_LIST[a].MonsterIndex[2] != -1)
                    {
                        count++;
                    }
                }
                UI_UpdateCount(count, StatesCurrent.GetMaxMineList());
                InfoIcon.sprite = SpriteManager.Instance.IconTownCountMine;
                break;
            case Manager_Menu.MAIN_TAP_INDEX_RELICS:
                UI_UpdateCount(StatesCurrent.RELIC_LIST.Count, StatesCurrent.GetMaxRelicList());
                InfoIcon.sprite = SpriteManager.Instance.IconTownCountRelics;
                break;
            case Manager_Menu.MAIN_TAP_INDEX_TOWN_INSIDE:
                UI_UpdateCommonStateTown();
                break;
            case Manager_Menu.MAIN_TAP_INDEX_CONTENTS:
                // The contents tab always shows a fixed "5 / 5".
                UI_UpdateCount(5, 5);
                InfoIcon.sprite = SpriteManager.Instance.IconTownCountContent;
                break;
            case Manager_Menu.MAIN_TAP_INDEX_LIVE_NOW:
                break;
            case Manager_Menu.MAIN_TAP_INDEX_SHOP:
                break;
            default: break;
        }

        // This runs after the switch so the button follows the tab index that was just read. For
        // town-inside it also sees the sub tab that UI_UpdateCommonStateTown just stored.
        UI_UpdateAddSlot();
    }

    // 마을 탭인 경우 서브별 정보 갱신
    public void UI_UpdateCommonStateTown()
    {
        // Stored so that UI_UpdateAddSlot can tell whether the training camp sub tab is showing.
        CURRENT_SUB_TAP = Manager_Menu.Instance.GetTownSubTabIndex();

        int tempInt = 0;
        int tempMaxCount = 0;

        // There is no default case, so an unmatched sub tab leaves both the icon and the counts
        // unchanged.
        switch (CURRENT_SUB_TAP)
        {
            // HOME and INTERIOR show the same thing: TOWN_OPEN_CONTENT over a fixed 9.
            case Manager_Menu.TOWN_SUB_TAP_INDEX_HOME:
                // 마을꾸미기를 위한 정보
                InfoIcon.sprite = SpriteManager.Instance.IconTownCountTown;
                UI_UpdateCount(StatesCurrent.TOWN_OPEN_CONTENT, 9);
                break;
            case Manager_Menu.TOWN_SUB_TAP_INDEX_INTERIOR:
                // 마을꾸미기를 위한 정보
                InfoIcon.sprite = SpriteManager.Instance.IconTownCountTown;
                UI_UpdateCount(StatesCurrent.TOWN_OPEN_CONTENT, 9);
                break;
            case Manager_Menu.TOWN_SUB_TAP_INDEX_GUILD:
                InfoIcon.sprite = SpriteManager.Instance.IconTownCountGuild;
                UI_UpdateCount(StatesCurrent.MONSTER_LIST.Count, StatesCurrent.GetMaxMonsterList());
                break;
            case Manager_Menu.TOWN_SUB_TAP_INDEX_TRAININGCAMP:
                tempInt = 0;
                // Training usage adds monsters and garage entries together, counting each one
                // whose training index is not -1. The total is shown over the training cap.
                for (int a = 0; a < StatesCurrent.MONSTER_LIST.Count; a++)
                {
                    if (StatesCurrent.MONSTER_LIST[a].GetBelongTrainningIndex() != -1)
                    {
                        tempInt++;
                    }
                }
                for (int a = 0; a < StatesCurrent.GARAGE_LIST.Count; a++)
                {
                    if (StatesCurrent.GARAGE_LIST[a].GetBelongTrainningIndex() != -1)
                    {
                        tempInt++;
                    }
                }
                InfoIcon.sprite = SpriteManager.Instance.IconTownCountTraining;
                UI_UpdateCount(tempInt, StatesCurrent.GetMaxTrainingList());
                break;
            case Manager_Menu.TOWN_SUB_TAP_INDEX_SKILLACADEMY:
                tempInt = 0;
                // Counts skills whose open state is true, shown over the total skill count.
                for (int a = 0; a < StatesCurrent.SKILL_LIST.Count; a++)
                {
                    if (StatesCurrent.SKILL_LIST[a].GetOpenState() == true)
                    {
                        tempInt++;
                    }
                }
                InfoIcon.sprite = SpriteManager.Instance.IconTownCountSkillAcademy;
                UI_UpdateCount(tempInt, StatesCurrent.SKILL_LIST.Count);
                break;
            case Manager_Menu.TOWN_SUB_TAP_INDEX_BLACKSMITH:
                InfoIcon.sprite = SpriteManager.Instance.IconTownCountSmith;
                tempInt = 0;
                // The max starts at 1000 and drops by one for each item equipped on a monster
                // (server index not -1). Each unequipped item adds one to the current count. For
                // example, 30 items with 10 equipped shows "20 / 990".
                tempMaxCount = 1000;
                for (int a = 0; a < StatesCurrent.EQUIPMENT_LIST_USER.Count; a++)
                {
                    if (StatesCurrent.EQUIPMENT_LIST_USER[a].GetMonsterServerIndex() == -1)
                    {
                        tempInt++;
                    }
                    else
                    {
                        tempMaxCount--;
                    }
                }
                UI_UpdateCount(tempInt, tempMaxCount);
                break;
            case Manager_Menu.TOWN_SUB_TAP_INDEX_DUNGEON:
                tempInt = 0;
                // Counts dungeons whose adventure state is not 0, shown over the total number of
                // dungeons.
                for (int a = 0; a < StatesCurrent.DUNGEON_LIST.Count; a++)
                {
                    if (StatesCurrent.DUNGEON_LIST[a].GetAdventureState() != 0)
                    {
                        tempInt++;
                    }
                }
                UI_UpdateCount(tempInt, StatesCurrent.DUNGEON_LIST.Count);
                InfoIcon.sprite = SpriteManager.Instance.IconTownCountDungeon;
                break;
            case Manager_Menu.TOWN_SUB_TAP_INDEX_KARMA_SHOP:
                InfoIcon.sprite = SpriteManager.Instance.IconTownCountSmith;
                // Uses the single-number layout with a fixed 0, which hides the current and max
                // texts.
                UI_UpdateCount(0);
                break;
            case Manager_Menu.TOWN_SUB_TAP_INDEX_GARAGE:
                UI_UpdateCount(StatesCurrent.GARAGE_LIST.Count, StatesCurrent.GetMaxGarageList());
                InfoIcon.sprite = SpriteManager.Instance.IconTownCountMain;
                break;
        }
    }

    //////////////////////////////////////////////////
    // 1. 현재 갯수 2. 맥스 갯수를 표시하는 패턴
    void UI_UpdateCount(int current, int max)
    {
        // Both count texts are turned back on here because the single-number overload deactivates
        // them.
        InfoCurrentCount.gameObject.SetActive(true);
        InfoMaxCount.gameObject.SetActive(true);
        InfoSingleCount.text = "/";
        InfoCurrentCount.text = current.ToString();
        InfoMaxCount.text = max.ToString();
    }

    // 1. 현재 갯수만 있을 때 표시하는 패턴
    void UI_UpdateCount(int current)
    {
        // Only InfoSingleCount stays visible. Its "/" is replaced by the number.
        InfoCurrentCount.gameObject.SetActive(false);
        InfoMaxCount.gameObject.SetActive(false);
        InfoSingleCount.text = current.ToString();
    }

    // 슬롯 추가 버튼 Active
    public void UI_UpdateAddSlot()
    {
        // For each tab the button is first shown and then hidden once the cap reaches its
        // MAX_SLOT. The SHOP tab and unmatched tabs are not handled, so the button keeps its last
        // state there.
        switch (CURRENT_MAIN_TAP)
        {
            case Manager_Menu.MAIN_TAP_INDEX_TOWN:
                AddSlot.SetActive(true);
                if (StatesCurrent.GetMaxMonsterList() >= Monster.MAX_SLOT)
                    AddSlot.SetActive(false);
                break;
            case Manager_Menu.MAIN_TAP_INDEX_MINE:
                AddSlot.SetActive(true);
                if (StatesCurrent.MAX_MINE_LIST_COUNT >= Mine.MAX_SLOT)
                    AddSlot.SetActive(false);
                break;
            case Manager_Menu.MAIN_TAP_INDEX_RELICS:
                AddSlot.SetActive(true);
                if (StatesCurrent.MAX_RELIC_LIST_COUNT >= Relic.MAX_SLOT)
                    AddSlot.SetActive(false);
                break;
            case Manager_Menu.MAIN_TAP_INDEX_TOWN_INSIDE:
                // On town-inside the button starts hidden and appears only on the training camp
                // sub tab. The training cap check then runs for every sub tab, but it can only
                // hide the button.
                AddSlot.SetActive(false);
                if (CURRENT_SUB_TAP == Manager_Menu.TOWN_SUB_TAP_INDEX_TRAININGCAMP)
                    AddSlot.SetActive(true);

                if (StatesCurrent.MAX_TRAINING_LIST_COUNT >= Training.MAX_SLOT)
                    AddSlot.SetActive(false);
                break;
            case Manager_Menu.MAIN_TAP_INDEX_CONTENTS:
                AddSlot.SetActive(false);
                break;
            case Manager_Menu.MAIN_TAP_INDEX_LIVE_NOW:
                AddSlot.SetActive(false);
                break;
        }
    }
}
