/*
 * Writes a top record and a current record, both unsigned counts, as plain decimal text into two
 * labels.
 */
using UnityEngine;
using UnityEngine.UI;

public class Top_Cursed_GameObject : MonoBehaviour
{
    public Text topRecord;

    public Text currentRecord;

    public void UI_SetTopRecord(ulong value)
    {
        topRecord.text = value.ToString();
    }

    public void UI_SetCurrentRecord(ulong value)
    {
        currentRecord.text = value.ToString();
    }
}
