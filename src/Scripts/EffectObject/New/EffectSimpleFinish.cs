/*
 * Ends an effect either by destroying its object or by deactivating it.
 */
using UnityEngine;

public class EffectSimpleFinish : MonoBehaviour
{
	public void EffectFinish()
	{
		Destroy(gameObject);
	}

	public void EffectPoolFinish()
	{
		gameObject.SetActive(false);
	}
}
