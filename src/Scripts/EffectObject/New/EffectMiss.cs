/*
 * Shows a miss marker that drifts upward and destroys itself after 0.6 seconds.
 */
using UnityEngine;

public class EffectMiss : MonoBehaviour
{
	public void ShowMiss()
	{
		Invoke("EffectPoolFinish", 0.6f);
	}

	public void EffectPoolFinish()
	{
		Destroy(gameObject);
	}

	void OnGUI()
	{
		transform.Translate(Vector2.up * 0.35f * Time.deltaTime);
	}
}
