/*
 * Returns the bomb effect object to its pool when it finishes.
 */
using UnityEngine;

public class EffectSimpleBomb : MonoBehaviour
{
	public void FinishEffect()
	{
		Finish();
	}

	public void Finish()
	{
		SingletonForSimplePool<PoolEffectSimpleBomb>.Instance.RemoveItem(gameObject);
	}
}
