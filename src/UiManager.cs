/*
 * Drives the menu and stage UI for whichever scene is loaded. Awake picks objects by scene name,
 * treats any unlisted name as a stage scene, and schedules ActiveFalse to hide overlays just
 * afterwards. Update turns the end of the first touch into a raycast and dispatches on the hit
 * object's name. Each action plays a sound through SoundManager, then moves scenes, toggles the
 * hint view and ads through AdManager, or opens share, review or mail links. PlayerPrefs remembers
 * whether a review was started.
 */
using UnityEngine;
using System.Collections;

using System.Text;


public class UiManager : MonoBehaviour {


	int StageNo;
	
	GameObject TweetPopUp;
	GameObject TweetCloseBtn;
	GameObject AdEscapeIcon;

	private Rectangle AdRectangle;
	
	GameObject JointObj;
	tk2dSprite StageNumSprite;
	GameObject HowToPlayObj;
	GameObject NewFadein;
	
	GameObject HintBtnObj;
	GameObject HintCloseBtnObj;
	AdWebViewMenu HintObj;
	
	AdManager AM;
	
	public string email="None";
    	public string subject;	
      	string StorURL="";
	public GameObject ReviewPopUpObj;	
	
	private int ReviewDispNum=0;
	
	GameObject EscapeWall;
	AdEscapeWall AEW;
	ResultManager RM;
	GameObject QuestionWall;

	// Use this for initialization
	void Awake () {
		
		AM = GameObject.Find("Ad").GetComponent<AdManager>();
		ReviewDispNum=PlayerPrefs.GetInt("reviewdisp",0);
    	StorURL=PlayerPrefs.GetString("reviewurl","http://bit.ly/1wecbay");
		

		email="support@games.example";
		subject="おもちゃ：不具合報告";
		// EscapeURL encodes spaces as plus signs, which would show literally in a mailto subject,
		// so they are swapped for %20. The suffix is added after escaping.
		subject = WWW.EscapeURL(subject).Replace("+","%20");
		subject+="ver103";
		
		switch(Application.loadedLevelName){
		case "Title":
			EscapeWall = GameObject.Find("Escape_wall");
    		AEW = GameObject.Find("Escape_wall").GetComponent<AdEscapeWall>();
			QuestionWall = GameObject.Find("QuestionWall");
			// GameObject.Find only sees active objects, so the walls are found here while still
			// active and hidden by ActiveFalse a moment later.
			Invoke("ActiveFalse",0.0001f);
			break;
		case "Result":
		case "HappyEnd":
		case "TrueEnd":

			EscapeWall = GameObject.Find("Escape_wall");
    		AEW = GameObject.Find("Escape_wall").GetComponent<AdEscapeWall>();
			QuestionWall = GameObject.Find("QuestionWall");
			Invoke("ActiveFalse",0.0001f);
			break;
		case "StageSelect":
			Invoke("ActiveFalse",0.0001f);
			break;
		case "Opening":
			break;
		
		// Any scene not named above is treated as a stage. Its name must be two characters
		// followed by the stage number, the same rule StageManager uses.
		default:

			EscapeWall = GameObject.Find("Escape_wall");
    		AEW = GameObject.Find("Escape_wall").GetComponent<AdEscapeWall>();
			StageNo = int.Parse(Application.loadedLevelName.Substring(2));
			HintObj = GameObject.Find("HintCloseBtn").GetComponent<AdWebViewMenu>();
			HintObj.HintShow(StageNo);
			TweetPopUp = GameObject.Find("TweetpopUp");
			TweetCloseBtn = GameObject.Find("tweet_close_btn");
			JointObj = GameObject.Find("Joint");
			StageNumSprite = GameObject.Find("JointNum").GetComponent<tk2dSprite>();
			// Stage 7, for example, shows the sprite named joint_no_7.
			StageNumSprite.SetSprite("joint_no_"+StageNo);
			HowToPlayObj = GameObject.Find("HowToPlay");
			NewFadein = GameObject.Find("NewFadeinAnime");
			HintBtnObj = GameObject.Find("btn_hint");
			HintCloseBtnObj = GameObject.Find("HintCloseBtn");
			Invoke("ActiveFalse",0.0001f);
			break;
		}

	}
	
	void Start () {
		// When ads are switched off through adEnable, the MoreApp object is also hidden if the
		// scene has one.
		if((PlayerPrefs.GetString("adEnable") == "adoff") && GameObject.Find("MoreApp")!=null){
			GameObject.Find("MoreApp").SetActive(false);
		}
	}
	
	/// <summary>
	/// Only the first touch counts, and only on the frame it lifts, so one tap fires one action.
	/// </summary>
	void Update () {
	
		//クリック（タッチ）したら
		if (Input.touchCount != 0){

			//タッチ終了
			if (Input.GetTouch(0).phase == TouchPhase.Ended)
			{
				/* Rayを作る */
				Ray ray = Camera.main.ScreenPointToRay(Input.GetTouch(0).position);

				/* hit内でヒットしたかどうかわかる */
				RaycastHit hit;
				// Only 3D colliders can be hit, and the hit object's name picks the case below.
				if (Physics.Raycast(ray, out hit, Mathf.Infinity)) {
					//ボタンごとの挙動
					switch (hit.transform.name) {
						//ホーム画面へ移動
						case "btn_home":
						Singleton<SoundManager>.Instance.StopBGM();
							Singleton<SoundManager>.Instance.PlaySE("メニューボタン音");
							GoHome();
							break;
						case "tweet_btn":
							Singleton<SoundManager>.Instance.PlaySE("タイトル・リザルトでのボタン");
							StartCoroutine(Tweet());
							break;
						case "btn_twitter":
							Singleton<SoundManager>.Instance.PlaySE("メニューボタン音");
							
							// Title, Result and StageSelect share straight away. Other scenes show
							// the popup, which Awake only looks up in stage scenes.
							if(Application.loadedLevelName == "Title"||Application.loadedLevelName == "Result"||Application.loadedLevelName == "StageSelect"){
								StartCoroutine(Tweet());
							}else{
								TweetPopUp.SetActive(true);
							}
							
							
							break;
						case "tweet_close_btn":
							Singleton<SoundManager>.Instance.PlaySE("メニューボタン音");
							// The close button's collider stays off until PopUpClose runs 0.27 s
							// later, so a second tap cannot queue another close.
							TweetCloseBtn.collider.enabled = false;
							Invoke("PopUpClose",0.27f);
							break;
						case "btn_hint":
							Singleton<SoundManager>.Instance.PlaySE("メニューボタン音");
							HintView(true);
							
							AdHide("Banner");
							AdHide("BigBanner");
							AdHide("Icon");
							break;
						case "HintCloseBtn":
							Singleton<SoundManager>.Instance.PlaySE("メニューボタン音");
							HintView(false);
							// Closing the hint shows the banner and icon at once. The close
							// collider stays off for 0.95 s, until HintAdShow re-enables it and
							// shows the banner again. The big banner is not brought back.
							HintCloseBtnObj.collider.enabled = false;
							StartCoroutine("HintAdShow");
							
							AdShow("Banner");
							AdShow("Icon");
							break;
						case "btn_start":
							Singleton<SoundManager>.Instance.PlaySE("タイトル・リザルトでのボタン");
							Singleton<SoundManager>.Instance.StopBGM();
							GoOpening();
							break;
						case "btn_next":
							Singleton<SoundManager>.Instance.PlaySE("タイトル・リザルトでのボタン");
							Singleton<SoundManager>.Instance.StopBGM();
							SceneMove("next");
							break;
						case "btn_retry":
							Singleton<SoundManager>.Instance.PlaySE("タイトル・リザルトでのボタン");
							Singleton<SoundManager>.Instance.StopBGM();
							SceneMove("retry");
							break;
						case "btn_select":
							Singleton<SoundManager>.Instance.PlaySE("タイトル・リザルトでのボタン");
							Singleton<SoundManager>.Instance.StopBGM();
							SceneMove("select");
							break;
						case "BtnClose":
							Singleton<SoundManager>.Instance.PlaySE("メニューボタン音");
							// Hides the wall both as a scene object and through its AdEscapeWall
							// component.
							EscapeWall.SetActive(false);
							AEW.VisibilityOff();
							break;
						case "btn_line":
							Singleton<SoundManager>.Instance.PlaySE("タイトル・リザルトでのボタン");
							
							string lineText = "『脱出ゲーム おもちゃのちゃちゃちゃ』イラストも可愛くておすすめのアプリ！！→"+PlayerPrefs.GetString("lineurl","http://bit.ly/TGGN7a");
							// The share text ends with a link read from PlayerPrefs and is
							// URL-escaped into the LINE message scheme.
							string lineUrl = "http://line.me/R/msg/text/?" + WWW.EscapeURL(lineText); // LINEの場合
							Application.OpenURL(lineUrl);
							break;
						case "btn_alice":
							Singleton<SoundManager>.Instance.PlaySE("タイトル・リザルトでのボタン");
							
							string aliceurl = "http://games.example/kyari/alice_link.php";
							
							Application.OpenURL(aliceurl);
							
							break;
						case "QuestionFrame":
							Singleton<SoundManager>.Instance.PlaySE("タイトル・リザルトでのボタン");
							
							string questionurl = "http://www.questions.example/escape";
							Application.OpenURL(questionurl);
							break;
						case "QuestionClose":
							Singleton<SoundManager>.Instance.PlaySE("タイトル・リザルトでのボタン");
							QuestionWall.SetActive(false);
							break;
						default:
							break;
					}
					
					// This check runs after the name switch, so an object tagged review whose name
					// also matches a case triggers both actions.
					if(hit.transform.tag=="review"){
						Review(hit.transform.name);
					}

				}
			}
		}
	}
	void SceneMove(string where){
		// AdManager.SceanMove is skipped when leaving Result; GoHome uses the same rule.
		if(Application.loadedLevelName != "Result"){
			AM.SceanMove();
		}
		
		switch(where){
		case "retry":
			// The codes sent to the fade object are the same values StageManager.SceneMove takes:
			// 1 retry, 2 next stage, 3 result.
			NewFadein.SendMessage("Fadeout",1);
			break;
		case "select":
			GoStageSelect();
			break;
		case "next":
			// Stage 20 sends 3 instead of 2, while stage 7 sends 2.
			if(StageNo == 20){
				NewFadein.SendMessage("Fadeout",3);
			}else{
				NewFadein.SendMessage("Fadeout",2);
				
			}
			break;
		
		default:
			break;
		}
		
		
	}

	void AdShow(string AdName){
		// Only the exact value adon enables ads. A missing key reads as an empty string, so
		// nothing is shown.
		if(PlayerPrefs.GetString("adEnable") == "adon"){
			switch(AdName){
			case "Banner":
				AM.AdShowBanner();
				break;
			case "Icon":
				AM.AdShowIcon();
				break;
			case "Rectangle":
				AdRectangle.CollOn ();
				break;
			case "BigBanner":
				AM.AdShowBigBanner();
				break;
			default:
				break;
			}
		}
	}
	void AdHide(string AdName){
		if(PlayerPrefs.GetString("adEnable") == "adon"){
			switch(AdName){
			case "Banner":
				AM.AdHideBanner();
				break;
			case "Icon":
				AM.AdHideIcon();
				break;
			case "Rectangle":
				AdRectangle.CollOff ();
				break;
			case "BigBanner":
				AM.AdHideBigBanner();
				break;
			default:
				break;
			}
		}
	}
	IEnumerator HintAdShow(){
		yield return new WaitForSeconds(0.95f);
		HintCloseBtnObj.collider.enabled = true;
		// This calls AdManager directly, without the adon check that AdShow applies.
		AM.AdShowBanner();
	}
	
	void PopUpClose(){
		TweetCloseBtn.collider.enabled = true;
		TweetPopUp.SetActive(false);
	}
	
	void GoHome(){
		if(Application.loadedLevelName != "Result"){
				AM.SceanMove();
		}
		Application.LoadLevel("Title");
	}
	void GoStageSelect(){
		Application.LoadLevel("StageSelect");
	}
	
	
	void GoOpening(){
		// Unlike GoHome, this calls SceanMove whatever the current scene is.
		AM.SceanMove();
		Application.LoadLevel("Opening");
		
	}
	
	
	IEnumerator Tweet() {
        
	//リクエストを送るURL
		string getMessageUrl = "http://games.example/kyari/twitter/str_a.php";
        //POSTフィールドの作成
        WWWForm form = new WWWForm ();
        //POSTフィールドに値を追加
        form.AddField("com",1);
		form.AddField("point",PlayerPrefs.GetInt("MyScore"));
        //WWWオブジェクトを作成、リクエスト開始させる。レスポンスは即時には返らない
        WWW www = new WWW(getMessageUrl, form);
        //リクエスト完了を待つ
        yield return www;
        //レスポンスのメッセージをコンソールに表示
        Debug.Log(www.text);
        // If the request failed, nothing is opened; otherwise the escaped reply body becomes the
        // post text.
        if(www.error != null){
            yield break;
        }
		
		// HTTPのGETリクエストを組み立てる
        var format  = "https://twitter.com/intent/tweet?&text={0}";     // GETのRequest Lineフィールド(ここでは投稿メッセージのみ)
        var url     = string.Format(format, WWW.EscapeURL(www.text)); // エスケープ処理

        // ブラウザを起動してGETリクエストを送る
        Application.OpenURL(url);
		
		
		
	}

	
	void HintView(bool visible){
		if(visible){
			HintObj.SetVisibilityOn();
		}else{
			HintObj.SetVisibilityOff();
		}
	}

	void ActiveFalse(){
		// This switch has to match the one in Awake. Each case only touches objects Awake looked
		// up for that scene, and StageSelect hides nothing.
		switch(Application.loadedLevelName){
		case "Title":
			EscapeWall.SetActive(false);
			QuestionWall.SetActive(false);
			break;
		case "Result":
		case "HappyEnd":
		case "TrueEnd":
			EscapeWall.SetActive(false);
			QuestionWall.SetActive(false);
			break;
		case "StageSelect":
			break;
		default:
			EscapeWall.SetActive(false);
			JointObj.SetActive(false);
			break;
			
		}
	}
	
	
	void Review(string menu){
		switch(menu){
		case "PopUpReview":
			// The first tap on PopUpReview sets ReviewFin, closes the popup and raises the escape
			// wall before opening the store page. Later taps only open the page.
			if(PlayerPrefs.GetInt("ReviewFin")!=1){
				PlayerPrefs.SetInt("ReviewFin",1);
				ReviewPopUpObj.SetActive(false);
				EscapeWall.SetActive(true);
				AEW.escape_wall_on();
				Application.OpenURL(StorURL);
			}else if(PlayerPrefs.GetInt("ReviewFin")==1){
				Application.OpenURL(StorURL);
			}
			break;

		case "Review":
			// Review sets the same flag on first use but leaves the popup and wall alone.
			if(PlayerPrefs.GetInt("ReviewFin")!=1){
				PlayerPrefs.SetInt("ReviewFin",1);
				Application.OpenURL(StorURL);
			}else if(PlayerPrefs.GetInt("ReviewFin")==1){
				Application.OpenURL(StorURL);
			}
			break;
		
		case "Report":
			// Only the ending scenes swap the popup for the escape wall before the mail link
			// opens.
			if(Application.loadedLevelName == "HappyEnd" || Application.loadedLevelName == "TrueEnd"){
				ReviewPopUpObj.SetActive(false);
				EscapeWall.SetActive(true);
				AEW.escape_wall_on();
			}
			// The subject was percent-encoded in Awake, so it goes into the mailto link as is.
			Application.OpenURL("mailto:"+email+"?subject=" +subject);
			break;
		
		case "Close":
			ReviewPopUpObj.SetActive(false);
			EscapeWall.SetActive(true);
			AEW.escape_wall_on();
			break;

		default:
			break;
		}
		
	}
}
