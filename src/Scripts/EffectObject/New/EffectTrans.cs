/*
 * Destroys the effect object when either finish method is called.
 */
using UnityEngine;

public class EffectTrans : MonoBehaviour
{
	public void FinishEffect()
	{
		Finish();
	}

	public void Finish()
	{
		Destroy(gameObject);
	}
}
