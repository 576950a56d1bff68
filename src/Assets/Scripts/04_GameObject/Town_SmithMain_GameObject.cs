using UnityEngine;
using UnityEngine.UI;

public class Town_SmithMain_GameObject : MonoBehaviour {
    public Text SellCount;          // 판매 선택 수 / 선택 가능한 수
    public GameObject SellCheck;    // 판매 체크박스 표시
    public GameObject SellBase;     // 판매 모드 버튼 모음
    public Button BtSell;

    // 판매 모드 켜기/끄기
    public void ClickSellCheckBox( bool state ) {
        Equipment.CURRENT_STATE = state ? (int)Equipment.STATE.SELL : (int)Equipment.STATE.BASE;
        Equipment.SetEquipmentIndex( -1 );
        Equipment.ResetSelectIndex();

        SellCheck.SetActive( state );
        SellBase.SetActive( state );

        UI_EquipmentStates();
        Manager_Menu.Instance.RefreshOptiSmithMain();
    }

    // 장비 탭 (0 : 검, 1 : 방패, 2 : 지팡이, 100 : 전체), 강화 팝업도 이 탭으로 열린다
    public void SetSubTapUI( int subTab = 100 ) {
        Equipment.CURRENT_MAIN_SUB_TAP = subTab;
        Manager_Menu.Instance.ResetOptiSmithMain();
    }

    public void UI_EquipmentStates() {
        SellCount.text = Equipment.SELECT_LIST_INDEX.Count.ToString() + "/" + GetSellableCount().ToString();
        BtSell.enabled = Equipment.CURRENT_STATE == (int)Equipment.STATE.SELL && Equipment.SELECT_LIST_INDEX.Count > 0;
    }

    // 선택한 장비와 같은 종류, 같은 레벨 중 장착되지 않은 장비 수
    int GetSellableCount() {
        int count = 0;
        for ( int i = 0; i < Equipment.TEMP_SELECT_LIST_INDEX.Count; i++ ) {
            if ( StatesCurrent.EQUIPMENT_LIST_USER[ Equipment.TEMP_SELECT_LIST_INDEX[ i ] ].GetMonsterServerIndex() == -1 )
                count++;
        }
        return count;
    }

    public void ClickSellPlus() {
        for ( int i = 0; i < Equipment.TEMP_SELECT_LIST_INDEX.Count; i++ ) {
            int listIndex = Equipment.TEMP_SELECT_LIST_INDEX[ i ];
            if ( StatesCurrent.EQUIPMENT_LIST_USER[ listIndex ].GetMonsterServerIndex() == -1 && !Equipment.SELECT_LIST_INDEX.Contains( listIndex ) ) {
                Equipment.AddSelectEquipmentIndex( listIndex );
                break;
            }
        }
        UI_EquipmentStates();
    }

    // 판매 확인 팝업
    public void ClickSell() {
        if ( Equipment.SELECT_LIST_INDEX.Count > 0 ) {
            Singleton<Manager_Popup>.Instance.PopupOpen( 17 );
        }
    }
}
