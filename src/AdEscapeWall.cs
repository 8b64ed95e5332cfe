/*
 * Shows an ad wall web view laid over the webbase sprite. escape_wall_on starts a coroutine that
 * creates, loads and shows the view and fits it to the sprite's screen rectangle, and
 * VisibilityOff needs that coroutine to have run first.
 */
using UnityEngine;
using System.Collections;

public class AdEscapeWall : MonoBehaviour {

	// Menu用のURL
	public string UrlMenu;

	WebViewObject webViewObjectMenu;
	
	public Vector3 BasePos;
	
	public Vector3 BtnPos;
	
	BoxCollider boxCollider;
	
	public tk2dSprite webbase;

	void Awake(){
	}
	
	void Start(){
	}

	public void escape_wall_on(){


		// The coroutine is started by name, so this string must match the coroutine's method name.
		StartCoroutine("escape_wall_disp");

	}


	IEnumerator escape_wall_disp(){

		Debug.Log ("Escape_Wall_Start!!!!!");
		
		// Defers creating the view to a later frame.
		yield return new WaitForSeconds(0.001f);
		
		// escape wall
		UrlMenu = "http://ads.example/ap_bana/escape_wall_and.php?os=1&aid=YOUR_AID";
		Debug.Log (  "http://ads.example/ap_bana/escape_wall_and.php?os=1&aid=YOUR_AID");
		
		
		// 核コードMENUWebView表示
		webViewObjectMenu = new GameObject("webViewObjectMenu").AddComponent<WebViewObject>();
		webViewObjectMenu.Init(
			cb: (msg) => {
				Debug.Log(string.Format("CallFromJS[{0}]", msg));
			});
		
		
		webViewObjectMenu.LoadURL(UrlMenu);
		
		
		webViewObjectMenu.SetVisibility (true);
		
		
		// Uses the same margin rule as AdEscapeIcon: the gap from each screen edge to the sprite's
		// bounds.
		webViewObjectMenu.SetMargins((int)Camera.main.WorldToScreenPoint(new Vector3(webbase.renderer.bounds.min.x, 0, 0)).x, 
		                             Screen.height-(int)Camera.main.WorldToScreenPoint(new Vector3(0, webbase.renderer.bounds.max.y, 0)).y, 
		                             Screen.width-(int)Camera.main.WorldToScreenPoint(new Vector3(webbase.renderer.bounds.max.x, 0, 0)).x, 
		                             (int)Camera.main.WorldToScreenPoint(new Vector3(0, webbase.renderer.bounds.min.y, 0)).y);
	}

	
	public void VisibilityOff(){
		webViewObjectMenu.SetVisibility (false);

	}
}
