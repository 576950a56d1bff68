/*
 * Each time the object is enabled, it returns itself to the pool one second later.
 */
using UnityEngine;

public class EffectDeadSoul : MonoBehaviour
{
	void OnEnable()
	{
		Invoke("Finish", 1.0f);
	}

	public void Finish()
	{
		SingletonForSimplePool<PoolEffectDeadSoul>.Instance.RemoveItem(gameObject);
	}
}
