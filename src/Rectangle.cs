/*
 * Connects a stage scene's rectangle-ad control and its sharing to objects that already exist in
 * the scene. Awake copies the stage number from the StageManager object and caches the big-banner
 * component. Start caches the AdManager, so CollOn and CollOff can only be used once Start has
 * run. Tweet posts the saved score to a server and waits for the reply. It then opens a Twitter
 * post-intent page with the escaped reply text as the message.
 */
using UnityEngine;
using System.Collections;



public class Rectangle : MonoBehaviour {
	
	
	public GameObject NextStage;
	public string NextNoString;
	public string NextNum10;
	public string NextNum1;
	public GameObject BackStage;
	public string BackNoString;
	public string BackNum10;
	public string BackNum1;
	
	
	
	public int StageNo;
	public int NextNo;
	public int BackNo;
	public string StageNoString;
	
	public int ClearNum;
		
	private NendAdBanner AdNendBigBanner;
    private GameObject StageManager;
    private AdManager AM;
	
 
	// Use this for initialization
    void Awake(){
       StageManager = GameObject.Find("StageManager");
       // StageNo is copied once here, so later changes to StageManager.StageNo are not seen by
       // this component.
       StageManager manager = StageManager.GetComponent<StageManager>();
		StageNo = manager.StageNo;
		Debug.Log("StageNo"+StageNo);
        AdNendBigBanner = GameObject.Find("AdNendBigBanner").GetComponent<NendAdBanner>();

	}
	
	void Start () {
        AM = GameObject.Find("Ad").GetComponent<AdManager>();	

	}
	
	
	public void CollOn () {
	    AM.AdShowBigBanner();
	}
	
	public void CollOff () {
        AM.AdHideBigBanner();
	}
	
	void TweetClose(){
		AdNendBigBanner.SendMessage("Show");
	}
	void MoveSelect(){
		// Destroy only takes effect at the end of the frame, so the LoadLevel call below still
		// runs.
		Destroy(this);
		Application.LoadLevel("StageSelect");
	}
	
	
	IEnumerator Tweet() {
        
	//リクエストを送るURL
		string getMessageUrl = "http://games.example/onigashima/twitter/str_a.php";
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
		
		// HTTPのGETリクエストを組み立てる
        var format  = "https://twitter.com/intent/tweet?&text={0}";     // GETのRequest Lineフィールド(ここでは投稿メッセージのみ)
        var url     = string.Format(format, WWW.EscapeURL(www.text)); // エスケープ処理

        // ブラウザを起動してGETリクエストを送る
        Application.OpenURL(url);

		
		
		
	}
}
