/*
 * Holds a coroutine that waits one second and then loads the scene st1; Start and Update are
 * empty.
 */
using UnityEngine;
using System.Collections;

public class StartBtn : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	IEnumerator StartGame()
	{
		yield return new WaitForSeconds(1);
		Application.LoadLevel("st1");
	}	
	
}
