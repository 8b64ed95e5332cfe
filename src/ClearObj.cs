#pragma warning disable 414
using UnityEngine;

public class ClearObj : MonoBehaviour {
	
	private GameObject JointObj;				//ステージ遷移ようの奴はこのJointにアタッチしておく
	private GameObject NewFadein;				//クリア時にフェードインしてクリア解説へ足を向ける処理を行うオブジェクト
	private GameObject StageManager;			//ステージクリア時の処理を送信するマネージャー
	
	private int StageNum;						//ステージ情報を保持するためのInt
	private AdManager AM;						//AdManager取得用
	
	private Rectangle AdRectangle;				//配置設定を取得するため
	private AdEscapeIcon AEI;					//ああどの取得ができる
	
	private GameObject EWallObj;				//脱出用の壁を取得
	private int ewallmode;						//遷移先決定用
	
	private int ewallrate;						//遷移先決定情報が入るかどうか
	
	private int Cleardisp;						//ステージクリア回数の格納をするよ
	
	// Use this for initialization
	void Awake () {
		//各画面のNumを取るのAppliのClickにすれば飾り程度になる
		StageNum= int.Parse(Application.loadedLevelName.Substring(2));
		NewFadein = GameObject.Find("NewFadeinAnime");
		
		this.StageManager = GameObject.Find("StageManager");	//ステージクリア時の処理を送信するマネージャーを指定しておく
		AM = GameObject.Find("Ad").GetComponent<AdManager>();	//AdManager指定
		
		JointObj = GameObject.Find ("Joint");
	}
	// Use this for initialization
	void Start () {
	}
	
	//クリアは一つ
	private void OnMouseDown()
	{
		//AdApplarというまとめがあれば、まとめによるExcute配置できる
		AM.AdHideIcon ();						//広告アイコンを非表示させる
		AM.AdShowBigBanner ();					//大型広告を表示させる
		StageManager.SendMessage ("StageSave");	//Stageセーブ
		StageManager.SendMessage ("logToServer");
		AM.SceanMove();							//画面を押したときにステージクリア直前の演出が出てくるはずだよ
		JointObj.SetActive (true);
		return;
	}
}
