using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 마을 > 던전 목록의 셀 (StatesCurrent.DUNGEON_LIST[Index])
/// 잠김 : 도전 → 던전 전투 (이기면 DungeonBase.DungeonClear 로 열림), 앞 던전이 열려 있어야 도전
/// 열림 : 빈 슬롯 → 보낼 몬스터 선택(1008), 찬 슬롯 → 빼기 (탐색 중에는 못 뺌)
/// 탐색 중 : 루비로 즉시 완료(19). 탐색 시작 · 보상 받기 · 자동 배치는 퀵메뉴 (QuickMenu.ClickQuickItem)
/// </summary>
public class DungeonDetailList : MonoBehaviour
{
    int Index;

    public Text dungeonName;
    public Text remainTime;
    public Text stateText;
    public Text[] SlotMonster;  // 슬롯 3 칸 : 몬스터 이름 ★등급 또는 빈 칸

    public void SetIndex(int index)
    {
        Index = index;
    }

    void Update()
    {
        UI_UpdateForSRIA();
    }

    public void UI_UpdateForSRIA()
    {
        if (Index < 0 || Index >= StatesCurrent.DUNGEON_LIST.Count)
            return;

        DungeonBase dungeon = StatesCurrent.DUNGEON_LIST[Index];
        int state = dungeon.GetAdventureState();

        dungeonName.text = LanguageData.DUNGEON_NAME[Index];
        remainTime.gameObject.SetActive(state != Dungeon.ADVENTURE_LOCK);
        remainTime.text = dungeon.STR_REMAIN_TIME_CONVERT;

        if (state == Dungeon.ADVENTURE_LOCK)
            stateText.text = LanguageData.NORMALGAME_TEXT[241] + " " + Dungeon.DUNGEON_INFO[Index].CLEAR_RUBY;    // 도전 (클리어 루비)
        else if (state == Dungeon.ADVENTURE_PROCESS)
            stateText.text = LanguageData.NORMALGAME_TEXT[215] + " " + dungeon.GetCompletRuby();                 // 즉시 완료 (루비)
        else if (state == Dungeon.ADVENTURE_COMPLETE)
            stateText.text = LanguageData.NORMALGAME_TEXT[242];                                                 // 완료
        else
            stateText.text = string.Empty;

        for (int i = 0; i < SlotMonster.Length; i++)
        {
            SlotMonster[i].gameObject.SetActive(state != Dungeon.ADVENTURE_LOCK);
            MonsterUser mon = GetMonster(dungeon.MonsterIndex[i]);
            SlotMonster[i].text = (mon == null) ? LanguageData.NORMALGAME_TEXT[266]
                : LanguageData.MONSTER_HERO_NAME[mon.GetMonsterDicIndex()] + " ★" + mon.GetMonsterGrade();
        }
    }

    static MonsterUser GetMonster(int serverIndex)
    {
        int listIndex = StatesCurrent.GetMonsterListIndex(serverIndex);
        if (serverIndex == -1 || listIndex == -1)
            return null;
        List<MonsterUser> list = serverIndex > Monster.GARAGE_OFFSET ? StatesCurrent.GARAGE_LIST : StatesCurrent.MONSTER_LIST;
        return list[listIndex];
    }

    // 도전 : 잠긴 던전의 전투 (앞 던전이 열려 있어야 함)
    public void ClickChallenge()
    {
        if (StatesCurrent.DUNGEON_LIST[Index].GetAdventureState() != Dungeon.ADVENTURE_LOCK)
            return;
        if (Index > 0 && StatesCurrent.DUNGEON_LIST[Index - 1].GetAdventureState() == Dungeon.ADVENTURE_LOCK || StatesCurrent.MAIN_PLAY_MODE != 0)
            return;

        Singleton<Manager_StagePlay>.Instance.DungeonChallengeStart(Index);
    }

    // 슬롯 누름 : 빈 슬롯 → 몬스터 선택, 찬 슬롯 → 빼기
    public void ClickSlot(int slot)
    {
        DungeonBase dungeon = StatesCurrent.DUNGEON_LIST[Index];
        if (dungeon.GetAdventureState() == Dungeon.ADVENTURE_LOCK || slot < 0 || slot >= dungeon.MonsterIndex.Length)
            return;

        if (dungeon.MonsterIndex[slot] == -1)
        {
            Dungeon.SELECT_DUNGEON_INDEX = Index;
            Dungeon.SELECT_MONSTER_INDEX = slot;
            Monster.CURRENT_SELECT_TAP = 0;
            Singleton<Manager_Popup>.Instance.PopupOpen(1008);
        }
        else if (dungeon.GetAdventureState() != Dungeon.ADVENTURE_PROCESS)
        {
            dungeon.SetMonsterIndex(slot, -1);
            Manager_Menu.Instance.RefreshOptiDungeon();
            Manager_Menu.Instance.RefreshOptiMonster();
        }
    }

    // 탐색 중 : 루비로 즉시 완료 (확인 팝업 19 → Manager_Click.ClickOkPopupTypeA)
    public void ClickComplete()
    {
        if (StatesCurrent.DUNGEON_LIST[Index].GetAdventureState() != Dungeon.ADVENTURE_PROCESS)
            return;

        Dungeon.SELECT_DUNGEON_INDEX = Index;
        Singleton<Manager_Popup>.Instance.PopupOpen(19);
    }
}
