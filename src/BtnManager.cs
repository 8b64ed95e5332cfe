/*
 * Handles taps in a five-room escape stage. Each frame, a touch that has just begun is raycast,
 * and the hit object's name decides the action: zoom a gimmick, hand an item to ItemManager,
 * rotate rooms, open or close the menu, leave the zoom, or play a small effect. Awake caches scene
 * objects by name and records where every gimmick child and background starts. Zooming moves a
 * gimmick to Bg1's stored x/y, and the back button returns it to its recorded spot. The current
 * room index is shared through Constans.Stage and mirrored in StagetState.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class BtnManager : MonoBehaviour {

	private GameObject Manager;			//Managerオブジェクト
	private GameObject ItemManager;		//ItemManagerオブジェクト
	private GameObject Door;			//Doorオブジェクト
	public string subject;
	private string StorURL;
	public GameObject ReviewPopUpObj;	//レビュー促進ポップアップオブジェクト
	private int ReviewDispNum;			//レビュー促進ポップアップ出現回数
	/// <summary>
	/// Index of the centered room, 0–4 as in Constans.Stage. RightMove and LeftMove change the
	/// shared static first and then copy it back here.
	/// </summary>
	public int StagetState;				//ステージ状態
	
	private int ItemSelectMode;
	/// <summary>
	/// Bg1's world position, taken in Awake. StageMove writes it into the incoming room's
	/// localPosition.
	/// </summary>
	private Vector3 TempCenterPos;				//元々のセンターのポジション
	
	
	/// <summary>
	/// Name of the gimmick or item being shown zoomed. string.Empty means no zoom, and UpScreen and
	/// ItemUpScreen act only in that state.
	/// </summary>
	public string UpScreenNameString;			//アップにしているものの名前
	
	private tk2dSprite BgNameSprite;
	/// <summary>
	/// The left and right arrows switch rooms only while this is false.
	/// </summary>
	private bool ScaleUp;						//scaleアップするステータス
	private bool NumberInput;
	private bool GoBtnPush;
	
	/// <summary>
	/// StageMove moves backgrounds only while this is false.
	/// </summary>
	private bool slide_on_flag;					//スライド中かどうか

    private ItemManager IM;                     //IMManagerスクリプトの格納場所
	private GameObject UpscreenCloseBtn;		//UpScreen出してるほうの「戻る」ボタン
	/// <summary>
	/// Passed to BackBtnOnMouseDown when the back button is hit. It holds the zoomed gimmick's name
	/// from UpScreen, or "UseItemUp" from ItemUpScreen, so the matching gimmick child returns to
	/// its stored spot.
	/// </summary>
	private string BackBtnStr;					//アップスクリーン状態で「戻る」ボタン押した時の処理内容
	private CharacterManager CM;				//Button押した時にキャラを消すのに
    private GameObject stage_gimmic;            //物をまとめているオブジェクト
	/// <summary>
	/// Filled in parallel with gimmic_pos: gimmic_pos[i] is the starting world position of
	/// stage_gimmic_obj[i].
	/// </summary>
	private GameObject[] stage_gimmic_obj;		//stage_gimmicにつけられたオブジェクトの子供を取得したやつを格納する配列
	/// <summary>
	/// Starting local positions of Bg1..Bg5. Only index 0's x and y are read, as the spot a zoomed
	/// gimmick is moved to.
	/// </summary>
	private Vector3[] StagePos;					//画面のPosを格納する際に使用する配列
	private Vector3 KeyLockPos;					//KeyLockオブジェクトのデフォルトポジションを格納する際に使用する配列
	private Vector3[] gimmic_pos;				//ギミック類が配置されているポジションをすべて格納しておくところ
	private int child_num;

	private int StageNum;						//ステージの現在の位置を保持
	/// <summary>
	/// Backgrounds Bg1..Bg5, indexed by the Constans.Stage values 0–4.
	/// </summary>
	private GameObject[] StageSet = new GameObject[5];
	public string email = "None";
	public tk2dSprite[] ItemUseFocus = new tk2dSprite[3];		//アイテムボックスフォーカス
	public tk2dSprite[] UseItemSprite = new tk2dSprite[3];		//使うアイテムボックスの中に入れるためのスプライト
	private GameObject[] Btn = new GameObject[2];
	
	
	/// <summary>
	/// Per item slot, 0–2: ItemPush marks the slot as selected (its focus sprite is "item_box_on"),
	/// and ItemUp marks its item as also zoomed.
	/// </summary>
	private bool[] ItemPush = new bool[3];						//アイテムが押されているかどうか
	private bool[] ItemUp = new bool[3];						//アイテムがアップしているかどうか
	private AdManager AM;										//AdManager取得用
	private GameObject SerifuObj;								//セリフオブジェクト

	private GameObject TapBtn;									//TAP_BTNボタン

	private tk2dSprite DoorSprite;								//doorスプライト
	private tk2dSprite[] UiBtnSprite = new tk2dSprite[7];		//UiのBtnSprite情報いろいろ
	private tk2dSprite[] MenuBgSprite = new tk2dSprite[2];		//Menuの背景スプライト情報
	private GameObject Menu;									//Menu
	private GameObject MenuBtn;									//MenuBtn追加
	private GameObject MenuCloseBtn;							//MenuCloseBtn追加
	private GameObject BtnClose;								//BtnClose追加
	private GameObject JointObj;								//遷移用オブジェクト
	
	private GameObject AdEscapeIconObj;							//脱出用のアイコン
	private GameObject AdIconFrameObj;							//アイコンの枠
	private GameObject AdEscapeWallObj;							//脱出用壁エリア
	private tk2dSprite StageNumSprite;							//ステージ番号のスプライト
	private tk2dSprite StageNameSprite;							//ステージ名のスプライト
	private tk2dSprite UpItemSprite;							//アップで出るスプライト
	private Animation[] DoorUsagiAnime = new Animation[2];		//usagioAnime
	public ParticleSystem AwaParticle;							//泡パーティクル

	public GameObject PopObj;									//Pop
	public ParticleSystem PopParticle;							//Popパーティクル


	void Awake() {

		AM = GameObject.Find("Ad").GetComponent<AdManager>();	//AdManager指定


		//テスト用ステージナンバー取得
		StageNum = int.Parse(Application.loadedLevelName.Substring(2));	//シーン名Stxはtxのみとし、数値だけを格納する



		// ステータスバー関連取得
		Manager = GameObject.Find("Manager");					//Managerオブジェクト指定
		ItemManager = GameObject.Find("ItemManager");			//ItemManagerオブジェクト指定
		IM = GameObject.Find("ItemManager").GetComponent<ItemManager>();
		Door = GameObject.Find("Door");							//Doorオブジェクト指定
		CM = GameObject.Find("CharacterManager").GetComponent<CharacterManager>();
		
		//オブジェクトを取得し配列に格納
		for(int i = 0; i < StageSet.Length; i++)				//背景オブジェクトを取得しオブジェクトを記憶する
		{
			// Names run Bg1..Bg5, so StageSet[0] is Bg1. A missing one leaves null, and the
			// StagePos loop below then throws.
			StageSet[i] = GameObject.Find("Bg" + (i + 1));
		}
		//ギミック格納オブジェクトの子供を取得する
		stage_gimmic = GameObject.Find("Gimmic");					//ギミック格納先のオブジェクト取得
		UpscreenCloseBtn = GameObject.Find("UpscreenCloseBtn");		//アップになっている時のボタンを格納

		MenuCloseBtn = GameObject.Find ("btn_close");

		Btn[0] = GameObject.Find("BtnLeft");						//左ボタンを取得
		Btn[1] = GameObject.Find("BtnRight");						//右ボタンを取得

		TapBtn = GameObject.Find("Btn_tap");							//TAPボタンを探す

		SerifuObj = GameObject.Find ("Tenkey_ss/bg/Serifu_bg");		//セリフオブジェクトを取得する

		// Only direct children of Gimmic are collected. A tapped object counts as a gimmick when
		// its name equals one of theirs.
		child_num = stage_gimmic.transform.childCount;				//何人の子供が取得できているかを把握
		stage_gimmic_obj = new GameObject[child_num];				//オブジェクトを取得するためのObj配列を生成
		gimmic_pos = new Vector3[child_num];						//ギミックがもともといるポジションを配列生成
		for(int j = 0; j < child_num; j++)												//子供オブジェクトを取得する
		{
			stage_gimmic_obj[j] = stage_gimmic.transform.GetChild(j).gameObject;		//GameObjectを格納
			gimmic_pos[j] = stage_gimmic_obj[j].transform.position;						//ポジションをすべて記憶させる
		}
		

		StagePos = new Vector3[StageSet.Length];					//画面の座標を格納するための配列を生成しオブジェクトを格納する
		for(int k = 0; k < StageSet.Length; k++)					//ステージの座標をStagePosに格納し参照できるようにする
		{
			StagePos[k] = StageSet[k].transform.localPosition;
		}


		TempCenterPos = StageSet[0].transform.position;				//真ん中の座標を保存する	



		// ItemSelectMode 選択中のアイテム使用状況把握用
		ItemSelectMode = 1;											//モードの切り替えを初期化する

		// ステージ変更に伴いステージ状態を変更する
		Constans.Stage.SetStageState (Constans.Stage.Bg1);
		// Each scene load resets the shared room index to Bg1 (0), whatever a previous scene left
		// in the static.
		StagetState = Constans.Stage.GetStageState ();				//ステージ状態の取得
		
		// アイテムの選択状態を0埋めにしておく
		for(int i = 0; i < ItemUseFocus.Length; i++)				//アイテムの状態を初期化
		{
			// Looks up UseItemBox1..3 and UseItem1..3, so slot i here matches the 1-based
			// ItemFrame i+1 used by the selection methods.
			ItemUseFocus[i] = GameObject.Find("UseItemBox" + (i + 1)).GetComponent<tk2dSprite>();	//使用アイテム状態スプライトを格納
			UseItemSprite[i] = GameObject.Find("UseItem" + (i + 1)).GetComponent<tk2dSprite>();		//使用アイテムのスプライトを取得していく
		}

		//Menuオブジェクトを取得しておく
		Menu = GameObject.Find ("Menu");
		
		this.MenuBtn = GameObject.Find ("BtnMenu");					//MenuBtn追加
		BtnClose = GameObject.Find ("btn_close");					//BtnClose追加

		StageNameSprite = GameObject.Find ("StageName").GetComponent<tk2dSprite>();
		StageNumSprite = GameObject.Find("MenuStNum").GetComponent<tk2dSprite>();	//MenuのStNumスプライト
		// StageNum is the scene name after its first two characters, so a scene "St3" gives 3 and
		// the sprite "menu_st_no_3". A tail that is not an integer makes int.Parse throw in Awake.
		StageNumSprite.SetSprite ("menu_st_no_" + StageNum);

		//UpItem
		UpItemSprite = GameObject.Find("UpItem").GetComponent<tk2dSprite>();

		//うさぎアニメーション情報取得
		this.DoorUsagiAnime [0] = GameObject.Find("UsaLeft").GetComponent<Animation>();
		this.DoorUsagiAnime [1] = GameObject.Find("UsaRight").GetComponent<Animation>();
		

		//アワパーティクルのアクティブにする
		AwaParticle = GameObject.Find ("BubblePartycle").GetComponent<ParticleSystem>();

		//Pop情報取得
		PopObj = GameObject.Find ("Pop");
		PopParticle = GameObject.Find ("PopParticle").GetComponent<ParticleSystem> ();
    }
	// Use this for initialization
	void Start () {
		// Hiding waits for a later frame. Until then these objects stay active, and
		// GameObject.Find, as used in Awake, only finds active objects.
		Invoke ("ActiveFalse", 0.001f);
	}
	void ActiveFalse(){
		Menu.SetActive (false);
		UpscreenCloseBtn.SetActive(false);
		BtnClose.SetActive (false);
		TapBtn.SetActive (false);
	}
	// Update is called once per frame
	void Update () {

		//アップスクリーン状態の時にクリックの判定を取る......
		
		// タップ判定処理を入れる
		if (Input.touchCount != 0) {
			// Only the first touch, and only in its Began phase, is handled, so a held finger
			// triggers once.
			if (Input.GetTouch (0).phase == TouchPhase.Began) {
				Ray ray = Camera.main.ScreenPointToRay (Input.GetTouch (0).position);
				RaycastHit hit;
				// The touched object needs a collider. The first hit is tested against every name
				// rule below, and more than one rule can fire for one tap.
				if (Physics.Raycast (ray, out hit)) {
					//タッチポイントに背景オブジェクトが当たっていた場合処理を続行
					// タッチポイントによる判定

					for(int i = 0; i < child_num; i++)	//gimmic_objと名前が一緒なら
					{
						// If two gimmick children share a name, UpScreen runs twice. The second
						// call does nothing because UpScreenNameString is no longer empty.
						if(hit.transform.name == stage_gimmic_obj[i].name)
						{
							this.UpScreen (hit.transform.name);	//UpScreenを起動させる
						}
					}

					// Item names are "Item" plus a number, so "Item12" sends 12 to ItemManager's
					// ItemGet. The length check keeps at least one character after the prefix. A
					// non-numeric tail makes int.Parse throw.
					if(hit.transform.name.Length >= 5)	//接頭辞をそれぞれ判定//ステージ状態判定
					{
						if(hit.transform.name.Substring(0,4) == "Item")	//Itemと名前が付いていたら
						{
							//取得したItemの数字を取り出す
							int ItemNum = int.Parse(hit.transform.name.Substring(4));
							ItemManager.SendMessage("ItemGet",ItemNum);
						}
					}
					if(hit.transform.name == "BtnLeft")	//Stage左に移動
					{
						this.LeftMove ();
					}
					if(hit.transform.name == "BtnRight")	//Stage右に移動
					{
						this.RightMove ();
					}

					if(hit.transform.name == "BtnMenu")	//メニューを開く
					{
						this.MenuOn();
					}

					if(hit.transform.name == "btn_close")	//メニューを閉じる
					{
						this.MenuOff();
					}

					if(hit.transform.name == "UpscreenCloseBtn")	//戻るボタン
					{

						// The collider goes off before the back action so a repeat tap can't run
						// it twice. UpScreen and ItemUpScreen turn it back on.
						UpscreenCloseBtn.collider.enabled = false;
						this.BackBtnOnMouseDown(BackBtnStr);		//UpScreenの時の戻る押したらの記述をする
					}

					if(hit.transform.name == "UsaLeft")	//うさぎアニメーションを起動させる
					{
						DoorUsagiAction(0);
					}
					if(hit.transform.name == "UsaRight")	//うさぎアニメーションを起動させる
					{
						DoorUsagiAction(1);
					}

					if(hit.transform.name == "Pop")	//ポップコーン動かす
					{

						// Started by name, the form StopCoroutine("PopAction") refers to.
						StartCoroutine("PopAction");
					}


					//ギミックサウンド再生のみMangerへ送信
					Manager.SendMessage("GimmicAction",hit.transform.name);
				}
			}
		}
    }
	//うさぎアクション
	public void DoorUsagiAction(int Num)
	{
		SoundManager.Instance.PlaySE ("ウサギタッチ");
		this.DoorUsagiAnime [Num].Play ();
	}
	public IEnumerator PopAction()
	{
		SoundManager.Instance.PlaySE ("ポップコーン");
		PopParticle.Play ();
		// The Pop collider stays off for the one-second effect, so taps during it miss and the
		// effect can't restart.
		PopObj.collider.enabled = false;
		yield return new WaitForSeconds(1);
		PopParticle.Stop ();
		PopObj.collider.enabled = true;
		StopCoroutine("PopAction");
	}
	//本来ならClickEvent用だが、アルファクリアランスのテスト段階
	//スプライトはデフォルトで255なので初期値は255
	public IEnumerator GoAlpha0(tk2dSprite sprite,float sec,System.Action cb)
	{
		var aTime = 0f;
		while(aTime < sec)
		{
			// Time is added at half speed, so sec = 1 at 0.02 s per frame adds 0.01 each frame and
			// takes about 100 frames, roughly 2 seconds. The last frame can overshoot, leaving
			// alpha slightly below 0.
			aTime += (Time.deltaTime/2);
			sprite.color = new Color(sprite.color.r, sprite.color.g ,sprite.color.b ,1 - aTime/sec); //徐々に下げていく
			yield return 0;
		}
		//非アクティブにさせるための設定
		if(cb!=null)
		{
			// The optional callback runs once, after the fade ends.
			cb();
		}
		yield return 0;
	}
	//本来ならClickEvent用だが、アルファクリアランスのテスト段階
	//スプライトはデフォルトで255なので初期値は255
	public IEnumerator GoAlpha255(tk2dSprite sprite,float sec,System.Action cb)
	{
		var aTime = 0f;
		while(aTime < sec)
		{
			aTime += (Time.deltaTime/2);
			// Same timing as GoAlpha0, but alpha rises from about 0 to about 1.
			sprite.color = new Color(sprite.color.r, sprite.color.g ,sprite.color.b ,aTime/sec); //徐々に上げていく
			yield return 0;
		}
		//非アクティブにさせるための設定
		if(cb!=null)
		{
			cb();
		}
		yield return 0;
	}
	private void ScaleUpStat(bool stat){		//画面スケール変更時の最終判断
	}
	/// <summary>
	/// Steps Bg1→Bg2→Bg3→Bg4→Bg5→Bg1 and sets the room name sprite. For example, from Bg5 (4) it
	/// goes to Bg1 (0) and shows "room_living".
	/// </summary>
	private void RightMove(){		//右へ移動する処理
		SoundManager.Instance.PlaySE ("arrow画面切り替えボタン");
			
		//ScaleUpがfalse(通常値の時) 画面遷移
		if(ScaleUp == false){
			// Read before the change so StageMove knows which room leaves.
			var prevstage = Constans.Stage.GetStageState();
			if(StagetState == Constans.Stage.Bg1) {
				Constans.Stage.SetStageState(Constans.Stage.Bg2);
				StageNameSprite.SetSprite ("room_child");
			}else if(StagetState == Constans.Stage.Bg2) {
				Constans.Stage.SetStageState(Constans.Stage.Bg3);
				StageNameSprite.SetSprite ("room_bed");
			}else if(StagetState == Constans.Stage.Bg3) {
				Constans.Stage.SetStageState(Constans.Stage.Bg4);
				StageNameSprite.SetSprite ("room_bath");
			}else if(StagetState == Constans.Stage.Bg4) {
				Constans.Stage.SetStageState(Constans.Stage.Bg5);
				StageNameSprite.SetSprite ("room_door");
			}else if(StagetState == Constans.Stage.Bg5) {
				Constans.Stage.SetStageState(Constans.Stage.Bg1);
				StageNameSprite.SetSprite ("room_living");
			}
			StagetState = Constans.Stage.GetStageState ();				//ステージ状態を格納しておく

			StageMove(prevstage);						//アニメーションをしたくないのなら代わりにMoveにしておいて
		}
	}
	/// <summary>
	/// Steps the reverse way, Bg1→Bg5→Bg4→Bg3→Bg2→Bg1. For example, from Bg1 it goes to Bg5 and
	/// shows "room_door".
	/// </summary>
	private void LeftMove(){		//左へ移動する処理
		SoundManager.Instance.PlaySE ("arrow画面切り替えボタン");
		//ScaleUpがfalse(通常値の時) 画面遷移
		if(ScaleUp == false){
			var prevstage = Constans.Stage.GetStageState();
			if(StagetState == Constans.Stage.Bg1) {
				Constans.Stage.SetStageState(Constans.Stage.Bg5);
				StageNameSprite.SetSprite ("room_door");
			}else if(StagetState == Constans.Stage.Bg5) {
				Constans.Stage.SetStageState(Constans.Stage.Bg4);
				StageNameSprite.SetSprite ("room_bath");
			}else if(StagetState == Constans.Stage.Bg4) {
				Constans.Stage.SetStageState(Constans.Stage.Bg3);
				StageNameSprite.SetSprite ("room_bed");
			}else if(StagetState == Constans.Stage.Bg3) {
				Constans.Stage.SetStageState(Constans.Stage.Bg2);
				StageNameSprite.SetSprite ("room_child");
			}else if(StagetState == Constans.Stage.Bg2) {
				Constans.Stage.SetStageState(Constans.Stage.Bg1);
				StageNameSprite.SetSprite ("room_living");
			}
			StagetState = Constans.Stage.GetStageState ();				//ステージ状態を格納しておく

			StageMove(prevstage);						//アニメーションをしたくないのなら代わりにMoveにしておいて
		}
	}
	private void StageMove(int prevstage){
		if (!slide_on_flag) {
			// The rooms swap places rather than animate. Going right from Bg1, Bg1 takes Bg2's old
			// local position and Bg2 then takes TempCenterPos. The order matters: reading the
			// incoming position after moving it would lose the spot.
			StageSet [prevstage].transform.localPosition = StageSet [StagetState].transform.localPosition;
			StageSet [StagetState].transform.localPosition = TempCenterPos;
		}
	}

	private void SelectMode(int SelectMode){
		ItemSelectMode = SelectMode;
	}

	/// <summary>
	/// Modes 1, 2 and 3 all go to SingleItemSelect, and any other value goes to MultipleItemSelect.
	/// Awake sets the mode to 1.
	/// </summary>
	private void UseItemFrame(int ItemFrame){
		switch(ItemSelectMode){
			case 1:SingleItemSelect(ItemFrame);break;
			case 2:SingleItemSelect(ItemFrame);break;
			case 3:SingleItemSelect(ItemFrame);break;
			default:MultipleItemSelect(ItemFrame);break;
		}
	}

	private void MultipleItemSelect(int ItemFrame){}

	/// <summary>
	/// ItemFrame is 1-based (1–3), so any other value indexes out of range. One press focuses the
	/// slot, the next zooms its item, and the next clears it.
	/// </summary>
	private void SingleItemSelect(int ItemFrame){

		// First press on this slot. Any other focused slot is cleared, and Manager gets
		// ItemUseFlgOff with that slot's item sprite name, so only one slot stays selected.
		if(ItemPush[ItemFrame -1] == false){					//ポイントされた時
			SoundManager.Instance.PlaySE ("アイテムボックス選択");
			for(int i = 0; i < 3; i++){
				if(ItemUseFocus[i].GetCurrentSpriteDef().name == "item_box_on"){
					if(i != ItemFrame - 1){						//選ばれているボックスがitem_boxでなければ
						ItemUseFocus[i].SetSprite("item_box");	//違うアイテム入れ替えてもitem_box_onのままであることのないように冗長処理
						ItemPush[i] = false;
						ItemUp[i] = false;
						Manager.SendMessage("ItemUseFlgOff", UseItemSprite[i].GetCurrentSpriteDef().name);
						
					}
				}
			}
			ItemUseFocus[ItemFrame -1].SetSprite("item_box_on");
			ItemPush[ItemFrame - 1] = true;
		}else if(ItemPush[0] == true && ItemUp[0] == false || ItemPush[1] == true && ItemUp[1] == false || ItemPush[2] == true && ItemUp[2] == false){			//ひとっ階はアップになって、ひとっ回はアップになってない場合（もうひと押ししてアップさせるとき）
			ItemUpScreen (UseItemSprite[ItemFrame - 1].GetCurrentSpriteDef ().name);
			for(int i = 0; i < 3; i++){
				if(ItemUseFocus[i].GetCurrentSpriteDef().name == "item_box_on"){
					if(i != ItemFrame - 1){						//選ばれているボックスがitem_boxでなければ
						ItemUseFocus[i].SetSprite("item_box");	//違うアイテム入れ替えてもitem_box_onのままであることのないように冗長処理
						ItemPush[i] = false;
						ItemUp[i] = false;
						Manager.SendMessage("ItemUseFlgOff", UseItemSprite[i].GetCurrentSpriteDef().name);
					}
				}
			}
			ItemUseFocus[ItemFrame -1].SetSprite("item_box_on");
			ItemUp[ItemFrame - 1] = true;
			ItemPush[ItemFrame - 1] = true;

		}else if(ItemPush[0] == true && ItemUp[0] == true || ItemPush[1] == true && ItemUp[1] == true || ItemPush[2] == true && ItemUp[2] == true){
			SoundManager.Instance.PlaySE ("アイテムボックス解除");
			ItemUseFocus[ItemFrame -1].SetSprite("item_box");
			ItemPush[ItemFrame - 1] = false;
			ItemUp[ItemFrame - 1] = false;
			for(int i = 0; i < ItemUseFocus.Length; i++){

				if(ItemUseFocus[i].GetCurrentSpriteDef().name == "item_box" && UseItemSprite[i].renderer.enabled == true){			//UseItemsの方が画像が透過されていなければ
					ItemPush[i] = false;		
					ItemUp[i] = false;		
				}
			}
		}

	}

	/// <summary>
	/// With ItemFrame 2 focused, slot index 1 is cleared and its item collider switched off. The
	/// loop then re-enables the collider of every unfocused slot with a visible item, slot 1
	/// included if its item renders.
	/// </summary>
	private void FrameChange(int ItemFrame){				//FrameUpdateになっているか判定を取る
		if(ItemUseFocus[ItemFrame -1].GetCurrentSpriteDef().name == "item_box_on"){
			ItemUseFocus[ItemFrame -1].SetSprite("item_box");
			ItemPush[ItemFrame - 1] = false;
			ItemUp[ItemFrame - 1] = false;
			UseItemSprite[ItemFrame -1].collider.enabled = false;
		}
		for(int i = 0; i < ItemUseFocus.Length; i++){
			if(ItemUseFocus[i].GetCurrentSpriteDef().name == "item_box" && UseItemSprite[i].renderer.enabled == true){
				UseItemSprite[i].collider.enabled = true;
				ItemPush[i] = false;
				ItemUp [i] = false;
			}
		}
	}

    //アイテムが増えるたびに呼ぶメソッドアイテムID到着により、アイテムボックスオン判定をしているアイテムがあったらそれは初期化しておく。
    private void ItemGetCheck()
    {
		// If any slot is focused with a visible item, the colliders of all unfocused slots with
		// visible items are disabled. The inner pass repeats once per focused slot, with the same
		// result.
		for(int i = 0; i < ItemUseFocus.Length; i++){					//item_box_on判定をしているアイテムがあったらそれは初期化しておく
			if(ItemUseFocus[i].GetCurrentSpriteDef().name == "item_box_on" && UseItemSprite[i].renderer.enabled == true){		//UseItemsの方が画像が透過されていなければ
				for(int j = 0; j < ItemUseFocus.Length; j++){		//透過されているボックスが複数あっても良いように時限最大×２回判定を取っておく
					if(ItemUseFocus[j].GetCurrentSpriteDef().name == "item_box" && UseItemSprite[j].renderer.enabled == true){
				        UseItemSprite[j].collider.enabled = false;
					}
				}
			}
		}
    }

    //アップになるときに画面を見れなくさせておく
    //本当なら背景・ドア・キーロックを見れなくさせる
    //画像からUpScreenにする
	public void UpScreen(string UpScreenName){
		// Acts only when nothing is zoomed. A second zoom request is ignored until
		// BackBtnOnMouseDown clears the name.
		if(UpScreenNameString == string.Empty){ //アップスクリーン配列を使う場合はUpScreenNameString == string.Empty の部分をUpScreenName[UpScreenNum] == stringにしておく
			SoundManager.Instance.PlaySE ("アイテムアップ");
			UpscreenCloseBtn.SetActive(true);					//戻るボタン表示
			UpscreenCloseBtn.collider.enabled = true;
			UpScreenNameString = UpScreenName;					//アップ中になっている画像の名前を保持しておく
			CM.CharaFaceOn();									//アップにしている画面に対する会話を行うとき
            BackBtnStr = UpScreenName;

			// The arrows are hidden so the room can't change while zoomed. BackBtnOnMouseDown
			// shows them again.
			Btn [0].SetActive (false);							//アップスクリーン状態で左のボタン非表示
			Btn [1].SetActive (false);							//アップスクリーン状態で右のボタン非表示
			
			ScaleUpStat(false);									//アップにするときの関数を呼ぶ
			AwaParticle.gameObject.SetActive (false);
			PopParticle.gameObject.SetActive (false);

			for(int i = 0; i < stage_gimmic_obj.Length; i++)
			{
				// The first child with this name moves to StagePos[0]'s x and y and keeps its own
				// z. BackBtnOnMouseDown restores it from gimmic_pos.
				if(UpScreenName == stage_gimmic_obj[i].name)
				{
					//upにするときの処理だが、今回は切り替え式ではなくウォークスルー式だから
					//この処理はウォークスルー学習のために一時的に残しておく・・・
                    stage_gimmic_obj[i].transform.position = new Vector3(StagePos[0].x,StagePos[0].y,gimmic_pos[i].z);
					break;
				}
			}
		}
	}

    //戻るボタンを押したときの処理
	public void BackBtnOnMouseDown(string BackBtnName){
		// Undoes either kind of zoom. It clears the name so a new zoom can start, hides the face
		// and back button, shows the arrows and particles, and returns the gimmick named
		// BackBtnName to its Awake position.
		SoundManager.Instance.PlaySE ("閉じる（TAP）ボタン");
		UpScreenNameString = string.Empty;					//アップスクリーンNameもとに戻すからNameには何も入っていない状態にしておく
		CM.CharaFaceOff ();
		// The arrow colliders are turned off and back on around the reactivation, so they end
		// enabled.
		Btn [0].collider.enabled = false;
		Btn [1].collider.enabled = false;
		
		ScaleUpStat(true);									//おろすとき用の関数を呼ぶ

		UpscreenCloseBtn.SetActive(false);

		Btn [0].SetActive (true);							//アップスクリーン状態解除で左のボタン表示
		Btn [1].SetActive (true);							//アップスクリーン状態解除で右のボタン表示

		Btn [0].collider.enabled = true;
		Btn [1].collider.enabled = true;

		AwaParticle.gameObject.SetActive (true);
		PopParticle.gameObject.SetActive (true);

		for (int i = 0; i < stage_gimmic_obj.Length; i++)
		{
			if(BackBtnName == stage_gimmic_obj[i].name)
			{
				//もともといた場所にポジションを戻す
				stage_gimmic_obj[i].transform.position = gimmic_pos[i];
				break;
			}
		}
	}

	//UpscreenCloseBtn　Itemの詳細(UpScreen)フィールドに表示する　アイテム拡大表示のためにあるのでアイテムボックスじゃないけどアイテムの詳細を表示しているからこうした
	public void ItemUpScreen(string UpScreenName){
		// Works like UpScreen, with three differences: it sets the dialogue sprite "serifu_" plus
		// the name, stores "UseItemUp" as the back target, and shows the item by setting UpItem's
		// sprite before moving the "UseItemUp" child. Without that child, nothing is moved and the
		// sprite is not set.
		if(UpScreenNameString == string.Empty){ //アップスクリーン配列を使う場合はUpScreenNameString == string.Empty の部分をUpScreenName[UpScreenNum] == stringにしておく
			SoundManager.Instance.PlaySE ("アイテムアップ");
			UpscreenCloseBtn.SetActive(true);					//戻るボタン表示
			UpscreenCloseBtn.collider.enabled = true;
			UpScreenNameString = UpScreenName;					//アップ中になっている画像の名前を保持しておく
			CM.CharaFaceOn();									//アップにしている画面に対する会話を行うとき
			// An item named "st1_key_up" asks for "serifu_st1_key_up". Names CharacterManager does
			// not list are only logged.
			CM.CharaSerifuChage("serifu_"+UpScreenName);		//セリフ設定,もしセリフボックスが見えなくなる可能性があるとしたらAlphaを100にすれば何とかなる
			BackBtnStr = "UseItemUp";																//こいつは特別に処理を追加しておく

			Btn [0].SetActive (false);							//アップスクリーン状態で左のボタン非表示
			Btn [1].SetActive (false);							//アップスクリーン状態で右のボタン非表示
			
			ScaleUpStat(false);									//アップにするときの関数を呼ぶ
			AwaParticle.gameObject.SetActive (false);
			PopParticle.gameObject.SetActive (false);

			for(int i = 0; i < stage_gimmic_obj.Length; i++)
			{
				if(stage_gimmic_obj[i].name == "UseItemUp")
				{
					//UPになるスプライトをUP専用スプライトに上書きする
					UpItemSprite.SetSprite(UpScreenName);
					//upにするときの処理だが、今回は切り替え式ではなくウォークスルー式だから
					//この処理はウォークスルー学習のために一時的に残しておく・・・
                    stage_gimmic_obj[i].transform.position = new Vector3(StagePos[0].x,StagePos[0].y,gimmic_pos[i].z);
					break;
				}
			}
		}
	}


	
	private void MenuOn(){
		// While the menu is open, the particles are hidden and AdManager shows its icon. MenuOff
		// reverses each step.
		AwaParticle.gameObject.SetActive (false);
		PopParticle.gameObject.SetActive (false);
		AM.AdShowIcon ();

		Menu.SetActive (true);
		SoundManager.Instance.PlaySE ("メニューボタン音");
		BtnClose.SetActive (true);
	}
	private void MenuOff(){
		AwaParticle.gameObject.SetActive (true);
		PopParticle.gameObject.SetActive (true);
		AM.AdHideIcon ();
		Menu.SetActive (false);
		SoundManager.Instance.PlaySE ("メニューボタン音");
		BtnClose.SetActive (false);
	}
}
