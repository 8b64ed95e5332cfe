/*
 * Rotates the object about z by one whole degree every second frame, since i/2 truncates (i=5
 * gives 2).
 */
using UnityEngine;

public class Gradiant : MonoBehaviour {

		int i;
		int Rotation_cnt;
		void Start () {
		
		}
	
		// Update is called once per frame
		void Update () {
		
			i++;
			Rotation_cnt = i/2;
		
			transform.rotation = Quaternion.Euler (0,0,Rotation_cnt);
		}
}
