/*
 * Handles death-effect animation events. On the pool event, the boss variant destroys the object
 * while the normal variant returns it to the pool; other events are ignored.
 */
using UnityEngine;

public class EffectDead : MonoBehaviour
{
	//===============================
	//	Ani Event Handle 
	//===============================
	public void AniHandleEventBoss(int eventType)
	{
		if (eventType == (int)MCNS.DeadEvent.Pool) Destroy(gameObject);
	}

	public void AniHandleEvent(int eventType)
	{
		if (eventType == (int)MCNS.DeadEvent.Pool) Finish();
	}

	public void Finish()
	{
		SingletonForSimplePool<PoolEffectDead>.Instance.RemoveItem(gameObject);
	}
}
