/*
 * Shows a number as a row of sprites that floats upward and returns to a color-specific pool after
 * 0.6 seconds. ShowDigitDraw resets ten renderers to positions 0.2 apart and converts the value to
 * text through CommonUtil.GetDigitToAlphabetic. Each character of that text is then mapped to a
 * sprite from Digit_Array and shifted into place.
 */
using UnityEngine;

public class DigitDraw : MonoBehaviour
{
	public int COLOR_TYPE;
	public Sprite[] Digit_Array = new Sprite[20];
	public SpriteRenderer[] myRenderer = new SpriteRenderer[10];
    /// <summary>
    /// One code per renderer, where -1 marks an empty slot; the text must have at most ten
    /// characters to fit.
    /// </summary>
    private int[] Real_Value = new int[10];

    private ulong D_Value;
    private string S_Value;
	private int len;
	private float posOffset = 0.2f;

	public void ShowDigitDraw(ulong value)
	{
		Invoke("EffectPoolFinish", 0.6f);

		D_Value = value;

		float startPos = 0.0f;

		for (int i = 0; i < 10; ++i)
		{
			myRenderer[i].sprite = null;
			Real_Value[i] = -1;
			myRenderer[i].transform.localPosition = new Vector3(startPos, 0.0f, 0.0f);
			startPos += posOffset;
		}

		if (D_Value < 0) return;

		S_Value = CommonUtil.GetDigitToAlphabetic(D_Value.ToString(), true);
		len = S_Value.Length;

		char[] chs = S_Value.ToCharArray();
		for (int i = 0; i < len; ++i)
		{
			// Subtracting '0' gives 0 to 9 for digits, -2 for '.' and 17 to 42 for 'A' to 'Z'.
			Real_Value[i] = chs[i] - '0';
		}

		float dashX = 0.0f;
		float dashY = -0.075f;

		float addX = 0.0f;

		for (int i = 0; i < len; ++i)
		{
			if (Real_Value[i] != -1)
			{
				if (Real_Value[i] >= 0 && Real_Value[i] <= 9)
				{
					myRenderer[i].sprite = Digit_Array[Real_Value[i]];

					// After a dot, dashX is negative and later characters move by dashX - 0.1 +
					// addX; e.g. in "1.5" the 5 shifts by -0.065 - 0.1 + 0.05 = -0.115.
					if (dashX < 0)
					{
						myRenderer[i].transform.position = new Vector3(
							myRenderer[i].transform.position.x + dashX - 0.1f + addX,
							myRenderer[i].transform.position.y,
							myRenderer[i].transform.position.z);
					}
					else
					{
						myRenderer[i].transform.position = new Vector3(
							myRenderer[i].transform.position.x + dashX + addX,
							myRenderer[i].transform.position.y,
							myRenderer[i].transform.position.z);
					}
				}
				else if (Real_Value[i] == -2)
				{
					// Each dot moves itself and all later characters another 0.065 to the left;
					// the dot also sits 0.075 lower and uses sprite 19.
					dashX -= 0.065f;
					myRenderer[i].sprite = Digit_Array[19];
					myRenderer[i].transform.position = new Vector3(
						myRenderer[i].transform.position.x + dashX,
						myRenderer[i].transform.position.y + dashY,
						myRenderer[i].transform.position.z);

					addX = 0.05f;
				}
				else if (Real_Value[i] >= 17 && Real_Value[i] <= 42)
				{
					// Letters use sprite index code minus 7, e.g. 'A' (17) uses sprite 10.
					myRenderer[i].sprite = Digit_Array[Real_Value[i] - 7];

					if (dashX < 0)
					{
						myRenderer[i].transform.position = new Vector3(
							myRenderer[i].transform.position.x + dashX - 0.1f + addX,
							myRenderer[i].transform.position.y,
							myRenderer[i].transform.position.z);
					}
					else
					{
						myRenderer[i].transform.position = new Vector3(
							myRenderer[i].transform.position.x + dashX + addX,
							myRenderer[i].transform.position.y,
							myRenderer[i].transform.position.z);
					}
				}
            }
		}
	}

	void OnGUI()
	{
		transform.Translate(Vector2.up * 0.35f * Time.deltaTime);
	}

	public void EffectPoolFinish()
	{
		// A COLOR_TYPE outside 0 to 2 returns the object to no pool.
		switch (COLOR_TYPE)
		{
		case 0:
			SingletonForSimplePool<PoolDigitDrawWhite>.Instance.RemoveItem(gameObject);
			break;
		case 1:
			SingletonForSimplePool<PoolDigitDrawYellow>.Instance.RemoveItem(gameObject);
			break;
		case 2:
			SingletonForSimplePool<PoolDigitDrawRed>.Instance.RemoveItem(gameObject);
			break;
		}
	}
}
