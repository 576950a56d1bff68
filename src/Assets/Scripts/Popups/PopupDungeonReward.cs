/*
 * Shows dungeon reward counts for rubies, iron and dice tickets, each set through its own setter.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopupDungeonReward : MonoBehaviour
{
    public Text rubyValue;
    public Text ironValue;
    public Text diceTicketValue;

    /// <summary>
    /// Call before the setters so that any reward left unset reads 0 instead of a leftover value.
    /// </summary>
    public void SetInit()
    {
        rubyValue.text = "0";
        ironValue.text = "0";
        diceTicketValue.text = "0";
    }
    public void SetRubyValue(int value)
    {
        rubyValue.text = value.ToString();
    }
    public void SetIronValue(int value)
    {
        ironValue.text = value.ToString();
    }
    public void SetDiceTicketValue(int value)
    {
        diceTicketValue.text = value.ToString();
    }
}
