/*
 * Stores a ulong amount, shows it in ValueText and returns it unchanged from GetValue.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopupCurseFinish : MonoBehaviour
{
    public Text ValueText;

    ulong Value;

    public void SetValue(ulong value)
    {
        Value = value;
        ValueText.text = Value.ToString();
    }
    public ulong GetValue()
    {
        return Value;
    }
}
