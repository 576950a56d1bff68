/*
 * Hides the HP bar two seconds after it is enabled or last shown; each call restarts the timer.
 */
using UnityEngine;

public class HpBar : MonoBehaviour
{
	void OnEnable()
	{
		CancelInvoke();
		Invoke("UnActive", 2.0f);
	}

	public void Show()
	{
		CancelInvoke();
		Invoke("UnActive", 2.0f);
	}

	private void UnActive()
	{
		gameObject.SetActive(false);
	}
}
