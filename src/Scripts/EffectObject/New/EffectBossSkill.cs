/*
 * Component that holds an explosion effect object and offers an animation-event handler.
 */
using UnityEngine;

public class EffectBossSkill : MonoBehaviour
{
    public GameObject ExplosionEffect;

	//===============================
	//	Ani Event Handle 
	//===============================
    public void FinishSkill()
    {
    }
}
