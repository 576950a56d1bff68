/*
 * Shows a relic icon with a current/need count and reports whether the need is met. With 3 of 5,
 * the icon is grayed, the text turns red and false is returned; equal counts return true with
 * white colours.
 */
using UnityEngine;
using UnityEngine.UI;

public class UpgradeRelicsIcon : MonoBehaviour {

	public Image icon;
	public Text  value;

	private int NeedValue;
	private int CurrentValue;

	public bool UI_UpdateRelicsIcon(int relicsDicIndex, int needValue, int currentValue)
	{
		icon.sprite = SpriteManager.Instance.RelicsIcon[relicsDicIndex];
		value.text = currentValue + "/" + needValue;

		this.NeedValue = needValue;
		this.CurrentValue = currentValue;

		bool gradeReturn;

		if(NeedValue > CurrentValue)
		{
			icon.color = Color.gray;
			value.color = Color.red;
			gradeReturn = false;
		}
		else
		{
			icon.color = Color.white;
			value.color = Color.white;
			gradeReturn = true;
		}

		return gradeReturn;
	}
}
