/*
 * Shows an equipment icon by type at its sprite's native size, with a "+lv" label only when lv is
 * above 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class MountItem : MonoBehaviour
{
	public Image Icon;

	public Text Lv;

	public RectTransform IconRect;

	public void UI_SetInit(int type, int lv)
	{
		this.Icon.sprite = SpriteManager.Instance.IconEquipmentSimple[type];
		this.IconRect.sizeDelta = this.Icon.sprite.rect.size;
		if (lv > 0)
		{
			this.Lv.text = "+" + lv;
		}
		else
		{
			this.Lv.text = string.Empty;
		}
	}
}
