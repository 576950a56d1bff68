/*
 * Drives the player and enemy health sliders; InitHp fills both to 1, and the setters pass their
 * values straight through.
 */
using UnityEngine;
using UnityEngine.UI;

public class PVPProgressUI : MonoBehaviour
{
	public Slider HpPlayer;

	public Slider HpEnemy;

	public void InitHp()
	{
		this.HpPlayer.value = 1f;
		this.HpEnemy.value = 1f;
	}

	public void SetPlayerHpValue(float value)
	{
		this.HpPlayer.value = value;
	}

	public void SetEnemyHpValue(float value)
	{
		this.HpEnemy.value = value;
	}
}
