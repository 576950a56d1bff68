/*
 * A MonoBehaviour whose Start and Update are empty, so it does nothing.
 */
using UnityEngine;

public class Bottom_MainMenu_GameObject : MonoBehaviour {

	void Start () {
		
	}
	
	void Update () {
	
	}
}
