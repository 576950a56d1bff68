/*
 * Returns the mana-heal effect object to its pool when it finishes.
 */
using UnityEngine;

public class EffectHealMana : MonoBehaviour
{
	public void FinishEffect()
	{
		Finish();
	}

	public void Finish()
	{
		SingletonForSimplePool<PoolEffectHealMana>.Instance.RemoveItem(gameObject);
	}
}
