/*
 * Places a promotional icon web view over the scene object EscapeIconBase, sized from that
 * object's on-screen width. Start runs EscapeIconDisp only when the object exists, and
 * VisibilityOn and VisibilityOff need that view to have been created first.
 */
using UnityEngine;

public class AdEscapeIcon : MonoBehaviour {

	public int AID;
	public bool automaticDisplay;

	// アプリアイコン用URL
	public string UrlEscapeIcon;

	WebViewObject EscapeIcon;
	GameObject Adobject;
	
	void Awake(){
	}

	void Start(){
		if (GameObject.Find ("EscapeIconBase") != null) {
			EscapeIconDisp();
		} else {
			Debug.Log("EscapeIconBase == NotFound!!");
		}
	}

	public void EscapeIconDisp(){
		Adobject = GameObject.Find("EscapeIconBase");
		// The icon size is the object's width in screen pixels times the saved DpiRatio, which
		// reads as 0 if unset; for example, edges at x 100 and 228 with a ratio of 1.5 give 192.
		int iconsize = (int)((Camera.main.WorldToScreenPoint(new Vector3(Adobject.renderer.bounds.max.x, 0, 0)).x 
		                      - Camera.main.WorldToScreenPoint(new Vector3(Adobject.renderer.bounds.min.x, 0, 0)).x)
		                     *PlayerPrefs.GetFloat("DpiRatio"));

		// Only one view with this name is created, however often this method runs.
		if(GameObject.Find("EscapeIconwebviewobject") == null){
			Debug.Log("EscapeIcon==DispStart");
			UrlEscapeIcon=UrlEscapeIcon+"?aid="+AID+"&iconsize="+iconsize;
			Debug.Log("UrlEscapeIcon=="+UrlEscapeIcon);
			EscapeIcon = new GameObject("EscapeIconwebviewobject").AddComponent<WebViewObject>();
			EscapeIcon.Init(
				cb: (msg) => {
					Debug.Log(string.Format("CallFromJS[{0}]", msg));
				}
			);
			
			EscapeIcon.LoadURL(UrlEscapeIcon);
			
			// The margins are the left, top, right and bottom gaps to the screen edges. Screen y
			// grows upward, so on a 720-high screen a top edge at y 628 gives a top margin of 92.
			EscapeIcon.SetMargins(
				(int)Camera.main.WorldToScreenPoint(new Vector3(Adobject.renderer.bounds.min.x, 0, 0)).x, 
				Screen.height-(int)Camera.main.WorldToScreenPoint(new Vector3(0, Adobject.renderer.bounds.max.y, 0)).y, 
				Screen.width-(int)Camera.main.WorldToScreenPoint(new Vector3(Adobject.renderer.bounds.max.x, 0, 0)).x, 
				(int)Camera.main.WorldToScreenPoint(new Vector3(0, Adobject.renderer.bounds.min.y, 0)).y);
			
			if (automaticDisplay == true) {
				EscapeIcon.SetVisibility (true);
			}
		}
	}

	public void VisibilityOff(){
		EscapeIcon.SetVisibility (false);
	}


	public void VisibilityOn(){
		EscapeIcon.SetVisibility (true);
	}

	public void iconDestory(){
		Destroy(GameObject.Find("EscapeIconwebviewobject"));
	}
}
