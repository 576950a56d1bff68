/*
 * Hides its object on the 56th frame after each enable; it counts Update calls rather than time,
 * so the span depends on frame rate.
 */
using UnityEngine;

public class MonsterSummmonBgAnimation : MonoBehaviour
{
	private int counter;

	private int disappere_counter = 55;

	private void Start()
	{
		this.counter = 0;
	}

	private void OnEnable()
	{
		this.counter = 0;
	}

	private void Update()
	{
		this.counter++;
		if (this.counter > this.disappere_counter)
		{
			base.gameObject.SetActive(false);
		}
	}
}
