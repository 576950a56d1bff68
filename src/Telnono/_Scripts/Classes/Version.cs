/*
 * Displays the application version in this object's Text component at start.
 */
using UnityEngine;

public class Version : MonoBehaviour {

	void Start()
	{
		gameObject.GetComponent<UnityEngine.UI.Text>().text = "Version " + Application.version;
	}
}
