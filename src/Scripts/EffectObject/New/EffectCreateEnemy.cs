/*
 * Returns the enemy-creation effect object to its pool when it finishes.
 */
using UnityEngine;

public class EffectCreateEnemy : MonoBehaviour
{
	public void FinishEffect()
	{
		Finish();
	}

	public void Finish()
	{
		SingletonForSimplePool<PoolEffectCreateEnemy>.Instance.RemoveItem(gameObject);
	}
}
