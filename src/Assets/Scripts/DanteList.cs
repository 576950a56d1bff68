using UnityEngine;
using UnityEngine.UI;

public class DanteList : MonoBehaviour
{
    public Text TxStageNum;
    public Text TxBattlePoint;
    public GameObject ObjStart;     // 도전 가능한 층
    public GameObject ObjLock;      // 아직 도전할 수 없는 층

    private Content_Dante_GameObject Dante;
    private int StageIndex;
    private bool IsCurrent;

    public void InitState(Content_Dante_GameObject dante, int stageIndex, bool isCurrent)
    {
        Dante = dante;
        StageIndex = stageIndex;
        IsCurrent = isCurrent;

        TxStageNum.text = LanguageData.ENDCONTENTS_TEXT[111].Replace("[dante_stage]", (StageIndex + 1).ToString());
        TxBattlePoint.text = EndContent.DANTE_INFO[StageIndex].BATTLE_POINT.ToString();
        ObjStart.SetActive(IsCurrent);
        ObjLock.SetActive(!IsCurrent);
    }

    // 층 선택 : 도전 팝업 열기
    public void ClickStage()
    {
        if (!IsCurrent)
        {
            return;
        }

        Singleton<Manager_Popup>.Instance.PopDanteEnter.GetComponent<PopupDanteStart>().InitState(Dante, StageIndex);
        Singleton<Manager_Popup>.Instance.PopupOpen(1042);
    }
}
