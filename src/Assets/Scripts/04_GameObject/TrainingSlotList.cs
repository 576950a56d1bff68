using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 마을 > 수련장 탭 : 수련 슬롯 목록 (StatesCurrent.TRAINING_LIST)
/// 빈 슬롯 → 수련할 몬스터 선택(1007) 후 단련 팝업(1027), 수련 중 → 루비로 즉시 완료(14), 완료 → 등급 올리기(보상)
/// </summary>
public class TrainingSlotList : MonoBehaviour
{
    public Text[] SlotText;     // 슬롯마다 : 몬스터 이름, 등급, 남은 시간 또는 완료

    void Update()
    {
        UI_Update();
    }

    public void UI_Update()
    {
        for (int i = 0; i < SlotText.Length; i++)
        {
            SlotText[i].gameObject.SetActive(i < StatesCurrent.TRAINING_LIST.Count);
            if (i < StatesCurrent.TRAINING_LIST.Count)
                SlotText[i].text = (i + 1) + ". " + GetSlotText(StatesCurrent.TRAINING_LIST[i]);
        }
    }

    string GetSlotText(TrainingBase slot)
    {
        MonsterUser mon = GetMonster(slot.GetMonsterIndex());
        if (mon == null)
            return LanguageData.NORMALGAME_TEXT[266];

        string name = LanguageData.MONSTER_HERO_NAME[mon.GetMonsterDicIndex()] + " ★" + mon.GetMonsterGrade();
        if (slot.GetTrainingStae() == StatesTraining.STATE_COMPLETE)
            return name + " " + LanguageData.NORMALGAME_TEXT[10];
        return name + " " + slot.STR_REMAIN_TIME;
    }

    static MonsterUser GetMonster(int serverIndex)
    {
        int listIndex = StatesCurrent.GetMonsterListIndex(serverIndex);
        if (serverIndex == -1 || listIndex == -1)
            return null;
        List<MonsterUser> list = serverIndex > Monster.GARAGE_OFFSET ? StatesCurrent.GARAGE_LIST : StatesCurrent.MONSTER_LIST;
        return list[listIndex];
    }

    // 슬롯 누름
    public void ClickSlot(int index)
    {
        if (index < 0 || index >= StatesCurrent.TRAINING_LIST.Count)
            return;

        Training.SELECT_TRAINING_INDEX = index;
        TrainingBase slot = StatesCurrent.TRAINING_LIST[index];

        if (GetMonster(slot.GetMonsterIndex()) == null)
        {
            Monster.CURRENT_SELECT_TAP = 0;
            Singleton<Manager_Popup>.Instance.PopupOpen(1007);    // 수련할 몬스터 선택
        }
        else if (slot.GetTrainingStae() == StatesTraining.STATE_TRAINNING)
        {
            Singleton<Manager_Popup>.Instance.PopupOpen(14);      // 루비로 즉시 완료
        }
        else if (slot.GetTrainingStae() == StatesTraining.STATE_COMPLETE)
        {
            GetReward(index);
        }
    }

    // 수련 완료 : 등급 +1, 슬롯 비움
    void GetReward(int index)
    {
        TrainingBase slot = StatesCurrent.TRAINING_LIST[index];
        int serverIndex = slot.GetMonsterIndex();
        int listIndex = StatesCurrent.GetMonsterListIndex(serverIndex);
        MonsterUser mon = GetMonster(serverIndex);
        int grade = mon.GetMonsterGrade() + 1;

        Singleton<ServerManager>.Instance.Start_Co_API_TRAINING_SLOT_VS_TRAINING_GET_REWARD(index.ToString(), "-1", grade.ToString(), serverIndex.ToString(), (bool done) =>
        {
            if (!done)
            {
                Singleton<ServerManager>.Instance.ShowErrorPopup(ServerManager.eErroType.FAIL_SERVER_ETC);
                return;
            }

            StatesCurrent.TrainingComplete(listIndex, serverIndex, index);
            slot.SetMonsterIndex(-1, true);
            Training.UpdateRewardState();

            Singleton<Manager_Popup>.Instance.PopEffectTraining.GetComponent<PopupEffectTraining>().UI_Init(mon.GetMonsterDicIndex(), grade);
            Singleton<Manager_Popup>.Instance.PopupOpen(1022);

            Manager_Menu.Instance.RefreshOptiMonster();
            Manager_Menu.Instance.ResetOptiGarage();
            Manager_Menu.Instance.RefreshOptiTraining();
            Manager_Menu.Instance.UpdateMiddleState();
        });
    }
}
