/*
 * Shows a character's dialog line in a bubble that follows the character's HP bar. SetTarget
 * stores the character, sets the text by dictionary index, and applies the language font. That
 * font is loaded from Resources only once and then cached in StatesCurrent.
 */
using UnityEngine;
using UnityEngine.UI;

public class HeroMent : MonoBehaviour
{
	public Text DialogTxt;

	private GameObject BaseObject;
	private Transform Target;

	void Update()
	{
		if (Target)
		{
			// Uses the same offset as SetTarget, so the bubble doesn't jump on the first frame.
			transform.position = new Vector2(Target.position.x + 0.4f, Target.position.y + 0.3f);
		}
	}

	public void SetTarget(GameObject targetObj, int dicIndex)
	{
		BaseObject = targetObj;
		Target = targetObj.GetComponent<CharacterBase>().HpBaseBar.transform;
		transform.position = new Vector2(Target.position.x + 0.4f, Target.position.y + 0.3f);

		DialogTxt.text = LanguageData.CHARACTER_DIALOG_TEXT[dicIndex];

		if (StatesCurrent.CURRENT_FONT == null)
		{
			StatesCurrent.CURRENT_FONT = (Font)Resources.Load("Fonts/" + LanguageConst.LANG_FONT_NAME[StatesCurrent.OPT_LANGUAGE]);
		}

		DialogTxt.font = StatesCurrent.CURRENT_FONT;
	}

	public GameObject GetBaseTarget()
	{
		return BaseObject;
	}
}
