/*
 * Shows a condition animation on a character by swapping the animator controller for the condition
 * index. SetPos must run before SetCondition so that both stored positions are set.
 */
using UnityEngine;

public class EffectCondition : MonoBehaviour
{
	public Animator Condition;
	private Vector3 OriPos;
	private Vector3 OffsetPos;

	void OnEnable()
	{
		transform.rotation = Quaternion.identity;
	}

	public void SetPos()
	{
		OriPos = transform.localPosition;
		OffsetPos = new Vector3(OriPos.x, OriPos.y + 0.2f, OriPos.z);
	}

	public void SetCondition(int type)
	{
		// Sleep uses the original local position; every other condition sits 0.2 higher.
		if (type == (int)CONDITION_INDEX.SLEEP_INDEX)
		{
			transform.localPosition = OriPos;
		}
		else
		{
			transform.localPosition = OffsetPos;
		}

		Condition.runtimeAnimatorController = SpriteManager.Instance.ConditionAni[type];
	}

	void FinishObj()
	{
		gameObject.SetActive(false);
	}
}
