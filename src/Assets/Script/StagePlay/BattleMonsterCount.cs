using UnityEngine;
using UnityEngine.UI;

// 전투 화면의 남은 몬스터 수 표시 (살아있는 수 / 전체 수)
public class BattleMonsterCount : MonoBehaviour
{
    public Text TxCount;

    private int TotalCount;
    private int AliveCount;

    public void SetTotalMonsterCount(int count)
    {
        TotalCount = count;
        UI_Update();
    }

    public void SetAliveMonsterCount(int count)
    {
        AliveCount = count;
        UI_Update();
    }

    void UI_Update()
    {
        if (TxCount != null)
            TxCount.text = AliveCount + "/" + TotalCount;
    }
}
