/*
 * Drives the game's ad placements from settings stored in PlayerPrefs. Awake caches display
 * metrics once and reads adEnable, then AdControllStart picks a network for each icon, banner and
 * big-banner slot whose Inspector flag is set. Each controller keeps its nend placeholder or swaps
 * it for an imobile or web-view component, caching the reference that the show and hide methods
 * dispatch on later. Tapping the MoreApp object opens an offer wall chosen by WallMode, and
 * resuming the app shows an interstitial chosen by OnPauseAd. SceanMove hides imobile placements
 * before a scene change.
 */
using UnityEngine;

public class AdManager : MonoBehaviour {
	public bool DebugMode = false;
	AndroidJavaClass plugin;
	GameObject MoreAppBtn;
	GameObject AdEscapeIcon;
	GameObject AdIconFrame;
	GameObject TargetIconBase;
	GameObject TargetBannerBase;
	GameObject TargetBigBannerBase;
	/// <summary>
	/// Inspector switches. A slot is managed only when its flag is set and AdFlg is true, and the
	/// show, hide and scene-move methods test the same pair.
	/// </summary>
	public bool IconControll = false;
	public bool BannerControll = false;
	public bool BigBannerControll = false;
	GameObject EscapeWall;
	AdEscapeWall AEW;
	GameObject QuestionWall;
	public string TargetIconBaseName;
	public string TargetBannerBaseName;
	public string TargetBigBannerBaseName;
	AdWebViewIcon adwebviewicon;
	NendAdIcon nendadicon;
	NendAdIcon nendadicon2;
	NendAdBanner nendadbanner;
	NendAdBanner nendmiddlebanner;
	NendAdBanner nendbigbanner;
	ImobileSdkAdPlugin imobileadbigbanner;
	AdImobileIcon adimobileicon;
	ImobileSdkAdPlugin imobileadbanner;
	AdsImobile adsimobile;
	AdWebViewBanner adwebviewbanner;
	AdWebViewBanner adwebviewbigbanner;
	/// <summary>
	/// True only when PlayerPrefs adEnable equals adon. It is set in Awake and checked by every
	/// controller, show and hide path.
	/// </summary>
	public bool AdFlg = false;
	/// <summary>
	/// Set when a slot's nend placeholder was found and its controller ran; SceanMove uses these to
	/// skip slots that were never set up.
	/// </summary>
	bool IconOnFlg;
	bool BannerOnFlg;
	bool BigBannerOnFlg;
	/// <summary>
	/// Mode strings read in AdControllStart. The values nend, imobile and webview select a network,
	/// the icon slot also accepts rand, and any other value leaves the slot untouched.
	/// </summary>
	string BannerMode;
	string BigBannerMode;
	string IconadMode;
	/// <summary>
	/// Awake runs before Start, so the display metrics and AdFlg are ready before AdControllStart
	/// builds the slots. With ads off, the MoreApp button, escape icon and icon frame are
	/// deactivated when present.
	/// </summary>
	void Awake () {
		if (!PlayerPrefs.HasKey("Dpi")) {
			GetDispInfo();
		}
		if (PlayerPrefs.GetString("adEnable") == "adon") {
			AdFlg = true;
		}else{
			AdFlg = false;
		}
		if (!AdFlg) {
			if (GameObject.Find("MoreApp")) {
				MoreAppBtn = GameObject.Find("MoreApp");
				MoreAppBtn.SetActive(false);
			}
			if (GameObject.Find("AdEscapeIcon")) {
				AdEscapeIcon = GameObject.Find("AdEscapeIcon");
				AdEscapeIcon.SetActive(false);
			}
			if (GameObject.Find("AdIconFrame")) {
				AdIconFrame = GameObject.Find("AdIconFrame");
				AdIconFrame.SetActive(false);
			}
		}
	
	AdControllStart();
	}
	
	/// <summary>
	/// A controller runs only if its nend placeholder object exists in the scene. The controllers
	/// look that placeholder up again and read a component from it, so the presence check has to
	/// come first.
	/// </summary>
	void AdControllStart() {
		if (IconControll && AdFlg) {
			IconadMode = PlayerPrefs.GetString("IconadMode");
			if(GameObject.Find("AdNendIcon")!= null){
				IconOnFlg = true;
				IconController();
			}
		}
		if (BannerControll && AdFlg) {
			BannerMode = PlayerPrefs.GetString("BannerMode");
			if(GameObject.Find("NendAdBanner")!= null){
				BannerOnFlg = true;
				BannerController();
			}
		}
		if (BigBannerControll && AdFlg) {
			BigBannerMode = PlayerPrefs.GetString("BigBannerMode");
			if(GameObject.Find("AdNendBigBanner")!= null){
				BigBannerOnFlg = true;
				BigBannerController();
			}
		}

	}
	
	/// <summary>
	/// Escape_wall must exist in the scene, because its AdEscapeWall component is read directly.
	/// That component is what the EscapeWall mode of OnApplicationPause and MoreApp activates.
	/// </summary>
	void Start () {
		plugin = new AndroidJavaClass("com.app.supp.ixdara.AdcropsCustomizeDemoActivity");
		EscapeWall = GameObject.Find("Escape_wall");
		AEW = GameObject.Find("Escape_wall").GetComponent<AdEscapeWall>();
		// QuestionWall is looked up only in the Title, HappyEnd and TrueEnd scenes; in any other
		// scene the field stays null.
		if (Application.loadedLevelName == "Title" ||
			Application.loadedLevelName == "HappyEnd" ||
			Application.loadedLevelName == "TrueEnd") {
			QuestionWall = GameObject.Find("QuestionWall");
			}
	}
	/// <summary>
	/// Handles only the first touch, on the frame it lifts, by casting a 3D physics ray from the
	/// main camera through the touch point. The MoreApp button therefore needs a 3D collider, and
	/// the scene needs a camera tagged MainCamera.
	/// </summary>
	void Update () {
		if (Input.touchCount > 0) {
			if (Input.GetTouch(0).phase == TouchPhase.Ended) {
				Ray ray = Camera.main.ScreenPointToRay(Input.GetTouch 
				                                       (0).position);
				RaycastHit hit;
				if(Physics.Raycast(ray,out hit, Mathf.Infinity)){
					switch(hit.transform.name)
					{
						case "MoreApp":
						Debug.Log("MoreApp == ON");
						MoreApp();
						break;
						default:
						break;
					}
				}
			}
		}
	}
	/// <summary>
	/// Pause is false when the app returns to the foreground, so the interstitial chosen by
	/// OnPauseAd is shown on resume and never on suspend. If no OnPauseAd value is stored, the mode
	/// is good.
	/// </summary>
	void OnApplicationPause(bool Pause) {
		if ((PlayerPrefs.GetString ("adEnable") == "adon") && (!Pause) ) {
			switch(PlayerPrefs.GetString ("OnPauseAd","good"))	
			{
				// Each Java-backed case fetches the current Unity activity and passes it to that
				// network's static show call.
				case "gamefeat":
					AndroidJavaClass gamefeat = new AndroidJavaClass("jp.basicinc.gamefeat.android.sdk.controller.GameFeatAppController");
					AndroidJavaClass player = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
					AndroidJavaObject activity = player.GetStatic<AndroidJavaObject>("currentActivity");
					gamefeat.CallStatic("show", activity);
					break;
				case "imobile":
					ImobileInterstitial imob = GameObject.Find("ImobileInterstitial").GetComponent<ImobileInterstitial>();
					imob.Disp();
					Debug.Log("AdManager__Imobile==wall==ON");
					break;
				case "adcrops":
					AndroidJavaClass Adcrops = new AndroidJavaClass("com.app.supp.ixdara.AdcropsCustomizeDemoActivity");
					Adcrops.CallStatic("adcrops");
					break;
				case "EscapeWall":
					EscapeWall.SetActive (true);
					AEW.escape_wall_on ();
					break;
				case "QuestionWall":
					QuestionWall.SetActive(true);
					break;
				case "appp":
					AndroidJavaClass appp = new AndroidJavaClass("com.amoad.amoadsdk.unity.WallPlugin");
					AndroidJavaClass apppplayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
					AndroidJavaObject apppactivity = apppplayer.GetStatic<AndroidJavaObject>("currentActivity");
					appp.CallStatic("showWall",apppactivity);
					break;
				// This mode shows nothing while the Title scene is loaded.
				case "good":
					if (Application.loadedLevelName!= "Title") {
						AndroidJavaClass goodad = new AndroidJavaClass("jp.actkey.goodad.goodadunity");
						AndroidJavaClass goodplayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
						AndroidJavaObject goodactivity = goodplayer.GetStatic<AndroidJavaObject>("currentActivity");
						goodad.CallStatic("goodadon", goodactivity);
					}
					break;
				default:
					break;
			}
		}
		
	}
	
	/// <summary>
	/// Opens the wall named by WallMode, which defaults to appp. The cases mirror
	/// OnApplicationPause, except that imobile uses the AdsImobile component on ImobileWall and
	/// there is no good case.
	/// </summary>
	void MoreApp () {
		switch(PlayerPrefs.GetString ("WallMode","appp"))	
		{
			case "gamefeat":
				AndroidJavaClass gamefeat = new AndroidJavaClass("jp.basicinc.gamefeat.android.sdk.controller.GameFeatAppController");
				AndroidJavaClass player = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
				AndroidJavaObject activity = player.GetStatic<AndroidJavaObject>("currentActivity");
				gamefeat.CallStatic("show", activity);
				break;
			case "imobile":
				Debug.Log("AdManager__Imobile==wall==StandBy");
				adsimobile = GameObject.Find("ImobileWall").GetComponent<AdsImobile>();
				adsimobile.Disp();
				Debug.Log("AdManager__Imobile==wall==ON");
				break;
			case "adcrops":
				AndroidJavaClass Adcrops = new AndroidJavaClass("com.app.supp.ixdara.AdcropsCustomizeDemoActivity");
				Adcrops.CallStatic("adcrops");
				break;
			case "EscapeWall":
				EscapeWall.SetActive (true);
				AEW.escape_wall_on ();
				break;
			case "QuestionWall":
				QuestionWall.SetActive (true);
				break;
			case "appp":
				AndroidJavaClass appp = new AndroidJavaClass("com.amoad.amoadsdk.unity.WallPlugin");
				AndroidJavaClass apppplayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
				AndroidJavaObject apppactivity = apppplayer.GetStatic<AndroidJavaObject>("currentActivity");
				appp.CallStatic("showWall",apppactivity);
				break;
			default:
				break;
		}
		
	}
	
	#region AD_Controll_Functions

	/// <summary>
	/// Keeps NendAdBanner for nend mode, or destroys it and starts the replacement for imobile or
	/// webview. AdShowBanner and AdHideBanner use the references cached here, so they depend on
	/// this having run for the current mode.
	/// </summary>
	public void BannerController() {
		nendadbanner = GameObject.Find("NendAdBanner").GetComponent<NendAdBanner>();
		switch(BannerMode)
		{
			case "nend":
				Debug.Log("AdManager__NEND_Banner_ON");
				break;
			case "imobile":
				Debug.Log("AdManager__imobile_Banner_ON");
				// Destroy takes effect at the end of the frame. nendadbanner still refers to the
				// destroyed component, but the show and hide paths touch it only in nend mode.
				Destroy(GameObject.Find("NendAdBanner"));
				imobileadbanner = GameObject.Find("imobileAdBanner").GetComponent<ImobileSdkAdPlugin>();
				imobileadbanner.ImobileBannerCreate();
				break;
			case "webview":
				Debug.Log("AdManager__WebView_Banner_ON");
				Destroy(GameObject.Find("NendAdBanner"));
				adwebviewbanner = GameObject.Find("AdWebViewBanner").GetComponent<AdWebViewBanner>();
				adwebviewbanner.WebViewBannerDisp(TargetBannerBaseName);
				break;
			default:
				break;
		}
	}
	/// <summary>
	/// Same pattern for the big slot. AdNendBigBanner stays for nend mode and is destroyed for
	/// imobile or webview, whose components come from imobileAdBigBanner or AdWebViewBigBanner.
	/// </summary>
	public void BigBannerController() {
		nendbigbanner = GameObject.Find("AdNendBigBanner").GetComponent<NendAdBanner>();
		switch(BigBannerMode)
		{
			case "nend":
				Debug.Log("AdManager__NEND_BigBanner_ON");
				break;
			case "imobile":
				Debug.Log("AdManager__imobile_BigBanner_ON");
				Destroy(GameObject.Find("AdNendBigBanner"));
				imobileadbigbanner = GameObject.Find("imobileAdBigBanner").GetComponent<ImobileSdkAdPlugin>();
				imobileadbigbanner.ImobileBannerCreate();
				break;
			case "webview":
				Debug.Log("AdManager__WebView_BigBanner_ON");
				Destroy(GameObject.Find("AdNendBigBanner"));
				adwebviewbigbanner = GameObject.Find("AdWebViewBigBanner").GetComponent<AdWebViewBanner>();
				adwebviewbigbanner.WebViewBannerDisp(TargetBigBannerBaseName);
				break;
			default:
				break;
		}
	}
	/// <summary>
	/// Finds the target object by TargetIconBaseName, caches both nend icons when present, and tags
	/// the target with the network that fills it. The tags imobicon, webicon and Adicon2 must exist
	/// in the project's tag list, since Unity raises an error when an undefined tag is assigned.
	/// </summary>
	public void IconController() {
			if (TargetIconBaseName != null) {
				TargetIconBase = GameObject.Find(TargetIconBaseName);
				Debug.Log("AdManager__" + TargetIconBaseName +" == Find == OK");
				if (GameObject.Find("AdNendIcon")) {
					nendadicon = GameObject.Find("AdNendIcon").GetComponent<NendAdIcon>();
				}
				if (GameObject.Find("AdNendIcon2")) {
					nendadicon2 = GameObject.Find("AdNendIcon2").GetComponent<NendAdIcon>();
				}
				Debug.Log("AdManager__IconAdMode" + PlayerPrefs.GetString("IconadMode"));
				switch(IconadMode)
				{
					case "nend":
						Debug.Log("AdManager__NendIconOn");
						break;
					case "imobile":
						TargetIconBase.tag = "imobicon";
						adimobileicon = GameObject.Find ("AdImobileIcon").GetComponent<AdImobileIcon>();
						adimobileicon.ImobileIconOn(TargetIconBaseName);
						Debug.Log("AdManager__ImobileIconOn");
						break;
					case "webview":
						TargetIconBase.tag = "webicon";
						adwebviewicon = GameObject.Find ("AdWebViewIcon").GetComponent<AdWebViewIcon>();
						adwebviewicon.WebIconDisp(TargetIconBaseName);
						Debug.Log("AdManager__WebIconOn");
						break;
					// Random.Range with integer bounds excludes the upper one, so rnd is 0, 1 or 2
					// with equal chance. IconadMode stays rand, so AdShowIcon and AdHideIcon fall
					// to their default case and change nothing afterwards.
					case "rand":
						int rnd = Random.Range(0,3);
							switch (rnd) {
							case 0:
								TargetIconBase.tag = "Adicon2";
								Debug.Log("AdManager__NendIconOn");
								break;
							case 1:
								TargetIconBase.tag = "imobicon";
								adimobileicon = GameObject.Find ("AdImobileIcon").GetComponent<AdImobileIcon>();
								adimobileicon.ImobileIconOn(TargetIconBaseName);
								Debug.Log("AdManager__ImobileIconOn");
								break;
							case 2:
								TargetIconBase.tag = "webicon";
								adwebviewicon = GameObject.Find ("AdWebViewIcon").GetComponent<AdWebViewIcon>();
								adwebviewicon.WebIconDisp(TargetIconBaseName);
								Debug.Log("AdManager__WebIconOn");
								break;
							default:
								break;
						}
						break;
					default:
						break;
				}
			}else{
				Debug.Log("TargetIconBaseName==Null!!");
			}
	}
	#endregion
	#region ShowHide
	public void AdShowBanner(){
		if (AdFlg && BannerControll) {
			switch(BannerMode)
			{
				case "nend":
					nendadbanner.Show();
					break;
				case "imobile":
					imobileadbanner.SetVisibility(true);
					break;
				case "webview":
					adwebviewbanner.VisibilityOn();
					break;
				default:
					break;
			}
		}
	}
	public void AdShowBigBanner(){
		if (AdFlg && BigBannerControll) {
			Debug.Log("BannerMode == " + BannerMode);
			switch(BigBannerMode)
			{
				case "nend":
					nendbigbanner.Show();
					break;
				case "imobile":
					imobileadbigbanner.Show();
					break;
				case "webview":
					adwebviewbigbanner.VisibilityOn();
					break;
				default:
					break;
			}
		}
	}
	/// <summary>
	/// For imobile and webview, the nend icon is shown alongside the other network's icon.
	/// nendadicon therefore has to have been found by IconController in those modes too.
	/// </summary>
	public void AdShowIcon(){
		if (AdFlg && IconControll) {
			switch(IconadMode)
			{
				case "nend":
					nendadicon.Show();
					break;
				case "imobile":
					nendadicon.Show();
					adimobileicon.Show();
					break;
				case "webview":
					nendadicon.Show();
					adwebviewicon.VisibilityOn();
					break;
				default:
					break;
			}
		}
	}
	public void AdHideBanner(){
		if (AdFlg && BannerControll) {
			Debug.Log("BannerMode == " + BannerMode);
			switch(BannerMode)
			{
				case "nend":
					nendadbanner.Hide();
					break;
				case "imobile":
					imobileadbanner.SetVisibility(false);
					break;
				case "webview":
					adwebviewbanner.VisibilityOff();
					break;
				default:
					break;
			}
		}
	}
	public void AdHideBigBanner(){
		if (AdFlg && BigBannerControll) {
			Debug.Log("BigBannerMode == " + BigBannerMode);
			switch(BigBannerMode)
			{
				case "nend":
					nendbigbanner.Hide();
					break;
				case "imobile":
					imobileadbigbanner.SetVisibility(false);
					break;
				case "webview":
					adwebviewbigbanner.VisibilityOff();
					break;
				default:
					break;
			}
		}
	}
	/// <summary>
	/// Mirrors AdShowIcon: in every listed mode the nend icon is hidden, along with the imobile or
	/// web icon where one is used.
	/// </summary>
	public void AdHideIcon(){
		if (AdFlg && IconControll) {
			Debug.Log("IconadMode == " + IconadMode);
			switch(IconadMode)
			{
				case "nend":
					nendadicon.Hide();
					break;
				case "imobile":
					nendadicon.Hide();
					adimobileicon.Hide();
					break;
				case "webview":
					nendadicon.Hide();
					adwebviewicon.VisibilityOff();
					break;
				default:
					break;
			}
		}
	}
	#endregion
	#region OtherScene_Move_Functions
	/// <summary>
	/// Call before leaving a scene; it hides the imobile icon, banner and big banner that were
	/// actually set up. The big-banner test sits outside the AdFlg block, but BigBannerOnFlg
	/// becomes true only when AdFlg was true in AdControllStart.
	/// </summary>
	public void SceanMove() {
		if (AdFlg) {
			if (IconadMode == "imobile" && IconOnFlg && IconControll) {
				Debug.Log("AdManager__imobile_TargetIconBaseTag==" + TargetIconBase.tag);
					Debug.Log("AdManager__imobile_Icon_Hide&Destroy");
					adimobileicon.Hide();
			}
			if (BannerMode == "imobile" && BannerOnFlg && BannerControll) {
					Debug.Log("AdManager__imobile_Banner_Hide&Destroy");
					imobileadbanner.SetVisibility(false);
			}
		}
		if (BigBannerMode == "imobile" && BigBannerOnFlg && BigBannerControll) {
			Debug.Log("AdManager__imobile_BigBanner_Hide&Destroy");
			imobileadbigbanner.SetVisibility(false);
		}
	}
		#endregion
	public void IconHide() {
	}
	public void IconDestroy() {
	}
	/// <summary>
	/// Awake calls this only while no Dpi key exists. It stores Dpi, DpiRatio, WebDpiRatio and
	/// Device; WebDpiRatio is densityDpi / 160 (320 gives 2), and unlisted densities use 1 for both
	/// ratios.
	/// </summary>
	void GetDispInfo() {
		float dpiratio;
		float webdpiratio;

		var metrics = new AndroidJavaObject("android.util.DisplayMetrics");
		var unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		var activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");

		if(activity == null) {
			Debug.Log("aso_Activity object no found!");
		}

		var windowManager = activity.Call<AndroidJavaObject>("getWindowManager");

		if(windowManager == null) {
			Debug.Log("aso_Window Manager object not found!");
		}

		var display = windowManager.Call<AndroidJavaObject>("getDefaultDisplay");

		if(display == null) {
			Debug.Log("aso_Display object not found!");
		}

		if(activity != null && windowManager != null && display != null) {
			display.Call("getMetrics", metrics);
			int densityDpi = metrics.Get<int>("densityDpi");

			switch(densityDpi)
			{
			case 120: // LDPI
				dpiratio = 1.333f;
				webdpiratio = 0.75f;
				break;
			case 160: // MDPI
				dpiratio = 1f;
				webdpiratio = 1f;
				break;
			case 240: // HDPI
				dpiratio = 0.666f;
				webdpiratio = 1.5f;
				break;
			case 320: // XHDPI
				dpiratio = 0.5f;
				webdpiratio = 2f;
				break;
			case 480: // XXHDPI
				dpiratio = 0.333f;
				webdpiratio = 3f;
				break;
			default:
				dpiratio = 1f;
				webdpiratio = 1f;
				break;
			}

			PlayerPrefs.SetInt("Dpi",densityDpi);
			PlayerPrefs.SetFloat("DpiRatio",dpiratio);
			PlayerPrefs.SetFloat("WebDpiRatio",webdpiratio);

			//Screen Size
			int widthPixels = metrics.Get<int>("widthPixels");
			int heightPixels = metrics.Get<int>("heightPixels");

			//Screen Dot Per Inch
			float xdpi = metrics.Get<float>("xdpi");
			float ydpi = metrics.Get<float>("ydpi");

			//Convert inchi
			float widthInches = widthPixels / xdpi;
			float heightInches = heightPixels / ydpi;

			//Calclate inch to diagonal
			double diagonalInches = Mathf.Sqrt((widthInches * widthInches) + (heightInches * heightInches));

			// Example: 1200 x 1920 pixels at 240 dpi is 5 by 8 inches, a diagonal of about 9.43,
			// so Device becomes Tablet.
			if(diagonalInches > 6.5) {
				/// Tablet
				PlayerPrefs.SetString("Device","Tablet");
			}
			else {
				/// Mobile
				PlayerPrefs.SetString("Device","Mobile");
			}
		}
		else {
			return;
		}
	}
	
	/// <summary>
	/// When DebugMode is on, draws nine labels of 300 by 40 px, centred and spaced 60 px apart from
	/// y = 50, so the last sits at 530. Screen.width / 2 is integer division, so widths of 720 and
	/// 721 both give centerx 210.
	/// </summary>
	void OnGUI ()
	{
		
		if (DebugMode) {
			GUIStyle Unitystyle = new GUIStyle ();
			Unitystyle.fontSize = 25;
			Unitystyle.alignment = TextAnchor.MiddleCenter;
			Unitystyle.normal.textColor = Color.white;
			Unitystyle.wordWrap = true;
			float spacing = 60.0f;
			float widht = 300.0f;
			float height = 40.0f;
			float posy = 50.0f;
			float centerx = Screen.width / 2 - widht / 2;
			GUI.Label(new Rect(centerx, posy, widht, height),"adEnable == " +  PlayerPrefs.GetString ("adEnable"), Unitystyle);
			posy += spacing;
			GUI.Label(new Rect(centerx, posy, widht, height),"bannermode == " +  PlayerPrefs.GetString ("BannerMode"), Unitystyle);
			posy += spacing;
			GUI.Label(new Rect(centerx, posy, widht, height),"bigbannermode == " +  PlayerPrefs.GetString ("BigBannerMode"), Unitystyle);
			posy += spacing;
			GUI.Label(new Rect(centerx, posy, widht, height),"iconadmode == " +  PlayerPrefs.GetString ("IconadMode"), Unitystyle);
			posy += spacing;
			GUI.Label(new Rect(centerx, posy, widht, height),"wallmode == " +  PlayerPrefs.GetString ("WallMode"), Unitystyle);
			posy += spacing;
			GUI.Label(new Rect(centerx, posy, widht, height),"Dpi == " +  PlayerPrefs.GetInt ("Dpi"), Unitystyle);
			posy += spacing;
			GUI.Label(new Rect(centerx, posy, widht, height),"DpiRatio == " +  PlayerPrefs.GetFloat ("DpiRatio"), Unitystyle);
			posy += spacing;
			GUI.Label(new Rect(centerx, posy, widht, height),"WebDpiRatio == " +  PlayerPrefs.GetFloat ("WebDpiRatio"), Unitystyle);
			posy += spacing;
			GUI.Label(new Rect(centerx, posy, widht, height),"Device == " +  PlayerPrefs.GetString ("Device"), Unitystyle);
		}
	}
}
