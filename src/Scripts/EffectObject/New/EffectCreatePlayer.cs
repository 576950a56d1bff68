/*
 * Returns the player-creation effect object to its pool when it finishes.
 */
using UnityEngine;

public class EffectCreatePlayer : MonoBehaviour
{
	public void FinishEffect()
	{
		Finish();
	}

	public void Finish()
	{
		SingletonForSimplePool<PoolEffectCreatePlayer>.Instance.RemoveItem(gameObject);
	}
}
