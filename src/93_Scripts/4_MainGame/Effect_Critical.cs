/*
 * Returns its GameObject to the critical-effect pool half a second after ShowCritical is called.
 */
using UnityEngine;
using UnityEngine.UI;

public class Effect_Critical : MonoBehaviour
{
  
    public void ShowCritical()
    {
        Invoke("EffectPoolFinish", 0.5f);
    }

    public void EffectPoolFinish()
    {
        SingletonForSimplePool<PoolEffectCritical>.Instance.RemoveItem(this.gameObject);
    }
}
