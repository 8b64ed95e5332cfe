/*
 * Shows a web-view banner sized from this object's tk2d sprite. On Start it is centred
 * horizontally and pinned to the top, scaled by the stored WebDpiRatio; VisibilityOn and
 * VisibilityOff toggle it later.
 */
using UnityEngine;

public class AdEscapeBaner : MonoBehaviour {
	string UrlEscapeBanner;
	WebViewObject webViewObjectEscapeBaner;
	int MarginBottom;
	int MarginSide;
	void Awake () {

	}
	
	void Start () {
		EscapeBanerDisp();
	}
	
	void EscapeBanerDisp () {
		// Example: a 720 px wide screen, a sprite 300 units wide and a ratio of 2 give (720 - 600)
		// * 0.5 = 60 px on each side. The bottom margin leaves a strip only sprite height times
		// ratio tall at the top.
		MarginSide = (int)((Screen.width - GetComponent<tk2dSprite>().GetUntrimmedBounds().size.x * PlayerPrefs.GetFloat("WebDpiRatio")) *0.5f);
		MarginBottom = (int)((Screen.height - GetComponent<tk2dSprite>().GetUntrimmedBounds().size.y * PlayerPrefs.GetFloat("WebDpiRatio")) );
		UrlEscapeBanner = "http://ads.example/escape_bana_a.php?aid=APP_ID&bkcolor=000000";
		Debug.Log (UrlEscapeBanner);
		webViewObjectEscapeBaner = (new GameObject("webViewObjectEscapeBaner")).AddComponent<WebViewObject>();
		webViewObjectEscapeBaner.Init((msg) => {
			Debug.Log(string.Format("CallFromJS[{0}]", msg));
		});
		webViewObjectEscapeBaner.LoadURL(UrlEscapeBanner);
		webViewObjectEscapeBaner.SetMargins(MarginSide, 0, MarginSide, MarginBottom);
		webViewObjectEscapeBaner.SetVisibility(true);
	}
	void VisibilityOn() {
		webViewObjectEscapeBaner.SetVisibility(true);
	}
	void VisibilityOff() {
		webViewObjectEscapeBaner.SetVisibility(false);
	}
}
