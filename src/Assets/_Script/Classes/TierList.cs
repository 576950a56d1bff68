/*
 * Shows a tier as a star sprite and tints it. SetTier takes a 1-based tier, so tier 3 uses
 * StarIcon[2], and sizes the rect to that sprite's texture size.
 */
using UnityEngine;
using UnityEngine.UI;

public class TierList : MonoBehaviour {

	public Image stars;     
	public RectTransform starsRect;     

	public void SetTier(int tire)
    {
		int t = tire - 1;

        stars.sprite = SpriteManager.Instance.StarIcon[t];
        starsRect.sizeDelta = SpriteManager.Instance.StarIcon[t].textureRect.size;
	}

    public void SetColor(bool isActive)
    {
        if (isActive)
        {
            stars.color = StatesColor.WHITE;
        }
        else
        {
            stars.color = StatesColor.SKILL_INACTIVE;
        }
    }
}
