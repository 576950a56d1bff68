/*
 * Writes a reward string into a Text label; Finish destroys the whole object.
 */
using UnityEngine;
using UnityEngine.UI;

public class MimicRewardAni : MonoBehaviour
{
    public Text Reward_Value;
	public void SetInit (string value) {
        Reward_Value.text = value;
    }
    public void Finish()
    {
        Destroy(this.gameObject);
    }
}
