/*
 * Fills the upgrade success popup: SetIndex records the popup type, hands the list indices to the
 * detail list and redraws it, and SetExplain sets the message.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PopupSmithyUpgradeSuccess : MonoBehaviour
{
    public Text Contet;
    public EquipmentDetailList equipmentDetailList;

    private int Index;

    public int PopupType;

    public void SetIndex(List<int> index, int type)
    {
        PopupType = type;

        equipmentDetailList.SetIndex(index);
        equipmentDetailList.UI_Update();

        Manager_Menu.Instance.UpdateMiddleState();
    }

    public void SetExplain(string content)
    {
        Contet.text = content;
    }
}
