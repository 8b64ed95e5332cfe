/*
 * Holds a coroutine that waits one second and then loads the Title scene; Start and Update are
 * empty.
 */
using UnityEngine;
using System.Collections;

public class Btn_title : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	IEnumerator StartTitle()
	{
		yield return new WaitForSeconds(1);
		Application.LoadLevel("Title");
	}	
}
