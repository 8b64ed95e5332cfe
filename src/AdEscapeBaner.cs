using UnityEngine;

public class AdEscapeBaner : MonoBehaviour {
	string UrlEscapeBanner;
	WebViewObject webViewObjectEscapeBaner;
	int BannerSize_Y;
	int BannerSize_x;
	void Awake () {

	}
	
	void Start () {
		EscapeBanerDisp();
	}
	
	void EscapeBanerDisp () {
		BannerSize_x = (int)((Screen.width - GetComponent<tk2dSprite>().GetUntrimmedBounds().size.x * PlayerPrefs.GetFloat("WebDpiRatio")) *0.5f);
		BannerSize_Y = (int)((Screen.height - GetComponent<tk2dSprite>().GetUntrimmedBounds().size.y * PlayerPrefs.GetFloat("WebDpiRatio")) );
		UrlEscapeBanner = "http://ads.example/escape_bana_a.php?aid=APP_ID&bkcolor=000000";
		Debug.Log (UrlEscapeBanner);
		webViewObjectEscapeBaner = (new GameObject("webViewObjectEscapeBaner")).AddComponent<WebViewObject>();
		webViewObjectEscapeBaner.Init((msg) => {
			Debug.Log(string.Format("CallFromJS[{0}]", msg));
		});
		webViewObjectEscapeBaner.LoadURLWithData(UrlEscapeBanner);
		webViewObjectEscapeBaner.SetMargins(BannerSize_x, 0, BannerSize_x, BannerSize_Y);
		webViewObjectEscapeBaner.SetVisibility(true);
	}
	void VisibilityOn() {
		webViewObjectEscapeBaner.SetVisibility(true);
	}
	void VisibilityOff() {
		webViewObjectEscapeBaner.SetVisibility(false);
	}
}
