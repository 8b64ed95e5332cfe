/*
 * Rotates the object about z by one whole degree every second frame, since frameCount/2
 * truncates (5 gives 2).
 */
using UnityEngine;

public class Gradiant : MonoBehaviour {

		int frameCount;
		int Rotation_cnt;
		void Start () {
		
		}
	
		// Update is called once per frame
		void Update () {
		
			frameCount++;
			Rotation_cnt = frameCount/2;
		
			transform.rotation = Quaternion.Euler (0,0,Rotation_cnt);
		}
}
