/*
 * Returns the hit effect to its pool after the given delay, 0.2 seconds by default.
 */
using UnityEngine;

public class EffectHit : MonoBehaviour
{
	public void ShowEffect(float time = 0.2f)
	{
		Invoke("EffectPoolFinish", time);
	}

	public void EffectPoolFinish()
	{
		SingletonForSimplePool<PoolEffectHit>.Instance.RemoveItem(gameObject);
	}
}
