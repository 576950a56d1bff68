/*
 * Returns the heal effect object to its pool when it finishes.
 */
using UnityEngine;

public class EffectHeal : MonoBehaviour
{
	public void FinishEffect()
	{
		Finish();
	}

	public void Finish()
	{
		SingletonForSimplePool<PoolEffectHeal>.Instance.RemoveItem(gameObject);
	}
}
