/*
 * Opens a full-window web ad over this object's on-screen area and closes it on tap. AdViewDisp
 * loads the page with the stored version, fits the view to the renderer's bounds, and enables the
 * collider two seconds later. OnMouseDown needs that enabled collider; it hides the view and
 * returns AdWindowBg to the position saved in Awake.
 */
using UnityEngine;
using System.Collections;

public class AdView : MonoBehaviour {
	public string UrlAdview;
	WebViewObject webViewObjectAdView;
	public GameObject AdWindowBg;
	public bool alreadyDisplayed = false; /// 表示済みフラグ
	InstallCheckPlugin ic;
	string url;
	public Vector3 BasePos;
	public GameObject AdNendBigBanner;
	
	void Awake () {
		BasePos = AdWindowBg.transform.position;
	}
	
	void Start () {
	}
	
	void AdViewDisp () {
		StartCoroutine(AdWindowColider());
		UrlAdview = "http://ads.example/adview.php?os=android&aid=APP_ID&version=" + PlayerPrefs.GetString("version");
		webViewObjectAdView = (new GameObject("webViewObjectAdView")).AddComponent<WebViewObject>();
		webViewObjectAdView.Init((msg) => {
			Debug.Log(string.Format("CallFromJS[{0}]", msg));
		});
		webViewObjectAdView.LoadURL(UrlAdview);
		webViewObjectAdView.SetVisibility(true);
			
		// Screen y starts at the bottom, so the top margin is the screen height minus the bounds'
		// top. Example: bounds spanning x 100..620 and y 200..900 on a 720 x 1280 screen give
		// margins 100, 380, 100, 200.
		webViewObjectAdView.SetMargins(
			(int)(Camera.main.WorldToScreenPoint(new Vector3(renderer.bounds.min.x, 0f, 0f)).x),
			Screen.height - (int)(Camera.main.WorldToScreenPoint(new Vector3(0f, renderer.bounds.max.y, 0f)).y),
			Screen.width - (int)(Camera.main.WorldToScreenPoint(new Vector3(renderer.bounds.max.x, 0f, 0f)).x),
			(int)(Camera.main.WorldToScreenPoint(new Vector3(0f, renderer.bounds.min.y, 0f)).y)
			);
	}
	
	void OnMouseDown() {
		webViewObjectAdView.SetVisibility(false);
		AdWindowBg.transform.position = BasePos;
	}
	public IEnumerator AdWindowColider () {
		yield return new WaitForSeconds(2.0f);
		this.collider.enabled = true;
	}
}
