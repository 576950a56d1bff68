/*
 * Runs a one-second camera shake and scatters smoke puffs around the effect. Start sets isShake,
 * schedules StopShake and twelve ShowSmoke calls, and starts a coroutine that jitters the main
 * camera until isShake turns false. EffectFinish stops the animator and the shaking, then destroys
 * the object after three seconds.
 */
using System.Collections;
using UnityEngine;

public class EffectEarthquake : MonoBehaviour
{
	public GameObject Smoke;
	public Animator Base;
	private bool isShake;

	void Start()
	{
		isShake = true;
		Invoke("StopShake", 1.0f);
		StartCoroutine(CoCamereShake());

		// Nine puffs come at random times within the first 1.2 seconds, then three more between
		// 1.2 and 1.5.
		for (int j = 0; j < 9; ++j)
		{
			Invoke("ShowSmoke", Random.Range(0.0f, 1.2f));
		}

		for (int j = 0; j < 3; ++j)
		{
			Invoke("ShowSmoke", Random.Range(1.2f, 1.5f));
		}
	}

	public void EffectFinish()
	{
		Base.enabled = false;
		StopShake();
		Destroy(gameObject, 3.0f);
	}

	public void ShowSmoke()
	{
		// Smoke is parented to this object, so it is removed when the effect is destroyed.
		Instantiate(Smoke, new Vector3(
			Random.Range(transform.position.x - 2.5f, transform.position.x + 2.5f),
			Random.Range(transform.position.y - 0.5f, transform.position.y + 1f),
			transform.position.z),
			Quaternion.identity,
			transform);
	}

	public void StopShake()
	{
		isShake = false;
	}

	private IEnumerator CoCamereShake()
	{
		bool shake = true;

		// Each step moves the camera by (+0.2, -0.1) or back by the same amount, so it ends where
		// it started only after an even number of steps.
		while (isShake)
		{
			if (shake)
			{
				Singleton<Manager_StagePlay>.Instance.mainCam.transform.position = new Vector3(
					Singleton<Manager_StagePlay>.Instance.mainCam.transform.position.x + 0.2f,
					Singleton<Manager_StagePlay>.Instance.mainCam.transform.position.y - 0.1f,
					Singleton<Manager_StagePlay>.Instance.mainCam.transform.position.z);
			}
			else
			{
				Singleton<Manager_StagePlay>.Instance.mainCam.transform.position = new Vector3(
					Singleton<Manager_StagePlay>.Instance.mainCam.transform.position.x - 0.2f,
					Singleton<Manager_StagePlay>.Instance.mainCam.transform.position.y + 0.1f,
					Singleton<Manager_StagePlay>.Instance.mainCam.transform.position.z);
			}

			shake = !shake;

			// The wait between steps is about one frame.
			yield return new WaitForSeconds(1 * Time.deltaTime);
		}
	}
}
