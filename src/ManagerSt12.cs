/*
 * Runs a stage with a four-digit dial, a stick item, four rotating panels and a shark. Up and down
 * buttons cycle each digit through 0–9, and checking OK at 2, 9, 3, 7 sends FlgOk to the door.
 * Setting the held stick shows it at the panels and enables all four panel colliders. Each panel
 * tap turns its stick a quarter turn and counts turns modulo 4. Counts of 3, 2, 2, 1 lock the
 * panels and switch them to their second sprites. Tapping the shark slides it up, and only then
 * does Item1Obj become tappable.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Manager st12.
/// </summary>
public class ManagerSt12 : MonoBehaviour 
{
	public BtnManager BM;			// 定義
	public UiManager  UM;			// 定義
	public ItemManager IM;			// 定義
	public CharacterManager CM;		// 定義
	
	public GameObject Door;			// 定義
	
	//ボタン1
	public tk2dSprite[] NumSprite;
	public tk2dSprite[] UpBtnSprite;
	public tk2dSprite[] DownBtnSprite;
	public tk2dSprite OkBtnSprite;
	int[] BtnCnt = new int[4];
	public tk2dSprite OpenLampSprite;
	public tk2dSprite ErrorLampSprite;
	public GameObject TenkeySSObj;

	//サメ
	public tk2dSprite SharkSprite;
	public GameObject Item1Obj;

	//アイテム所持関連
	bool StickUseFlg;
	bool StickUpFlg;

	//スティックの差すパネル
	public GameObject[] StickUpSetObj;

	//ペンネルたち
	public tk2dSprite[] PanelUpSprite;
	/// <summary>
	/// Counts quarter turns per panel, 0–3, indexed purple, orange, pink, yellow as GimmicAction
	/// maps them.
	/// </summary>
	int[] PanelStickCnt = new int[4];

	// Use this for initialization
	void Start ()
	{
	}
	
	/////////////////////////////////////
	// こちらからのみ呼び出し
	// アイテム使用処理
	/////////////////////////////////////
	void UseItem(string SpriteName){	//スティックが触られたら
		// The stick uses the same none, raised (StickUpFlg), used (both flags), none cycle as the
		// other stages' keys.
		if(SpriteName == "st12_stick_up"){
			if(StickUseFlg == false && StickUpFlg == false){
				StickUpFlg = true;
			}else if(StickUseFlg == false && StickUpFlg == true){
				StickUseFlg = true;
			}else if(StickUseFlg == true && StickUpFlg == true){
				StickUseFlg = false;
				StickUpFlg = false;
			}
		}
	}
	
	/////////////////////////////////////
	// こちらからのみ呼び出し
	// ギミック発動時
	/////////////////////////////////////
	void GimmicAction(string GimmicName){
		if(GimmicName == "UpBtn1")
		{
			BtnChangeUp(0);
		}
		if(GimmicName == "UpBtn2")
		{
			BtnChangeUp(1);
		}
		if(GimmicName == "UpBtn3")
		{
			BtnChangeUp(2);
		}
		if(GimmicName == "UpBtn4")
		{
			BtnChangeUp(3);
		}
		if(GimmicName == "DownBtn1")
		{
			BtnChangeDown(0);
		}
		if(GimmicName == "DownBtn2")
		{
			BtnChangeDown(1);
		}
		if(GimmicName == "DownBtn3")
		{
			BtnChangeDown(2);
		}
		if(GimmicName == "DownBtn4")
		{
			BtnChangeDown(3);
		}
		if(GimmicName == "OkBtn")
		{
			StartCoroutine("BtnCheck");
		}
		if(GimmicName == "TenkeySS"){
			CM.CharaSerifuChage("serifu_tenkey_up");
		}
		//ここまで　ボタン1

		if(GimmicName == "CakeSS"){
			CM.CharaSerifuChage("serifu_st12_cake_up");
		}

		if(GimmicName == "PanelSS"){
			// Only StickSet turns on this renderer, so it shows whether the stick is placed. If
			// the counts are all 1, the panel-open line is shown; if none is 1, the stick line is
			// shown. A mix of 1 and other values matches no branch and leaves the line as it is.
			if(StickUpSetObj[2].renderer.enabled == false){
				CM.CharaSerifuChage("serifu_tenkey_up");
			}else if(StickUpSetObj[2].renderer.enabled == true && PanelStickCnt[0] != 1 &&
			         PanelStickCnt[1] != 1 && PanelStickCnt[2] != 1 &&
			         PanelStickCnt[3] != 1){
				CM.CharaSerifuChage("serifu_st12_stick_up");
			}else if(StickUpSetObj[2].renderer.enabled == true && PanelStickCnt[0] == 1 &&
			         PanelStickCnt[1] == 1 && PanelStickCnt[2] == 1 &&
			         PanelStickCnt[3] == 1){
				CM.CharaSerifuChage("serifu_st12_panel_open");
			}
		}
		if(GimmicName == "Shark"){
			SharkMove();
		}
		if(GimmicName == "Stick2"){
			StickSet();
		}
		if(GimmicName == "PanelPurple"){
			StickRotate(0);
		}
		if(GimmicName == "PanelOrange"){
			StickRotate(1);
		}
		if(GimmicName == "PanelPink"){
			StickRotate(2);
		}
		if(GimmicName == "PanelYellow"){
			StickRotate(3);
		}
	}

	/////////////////////////////////////
	/// 割り箸の回転
	/////////////////////////////////////
	void StickRotate(int Num){
		PanelStickCnt[Num]++;
		if(PanelStickCnt[Num] == 4){
			PanelStickCnt[Num] = 0;
		}
		// Sets x and y rotation to 0 and adds 90° to z, so the angle follows the count. Four taps
		// return a stick to where it started.
		StickUpSetObj[Num].transform.eulerAngles = new Vector3(0,0,StickUpSetObj[Num].transform.eulerAngles.z + 90);

		// The solution is 270°, 180°, 180° and 90° of turning from each stick's start. Reaching it
		// hides all four sticks and disables every panel collider.
		if(PanelStickCnt[0] == 3 && PanelStickCnt[1] == 2 && PanelStickCnt[2] == 2 && PanelStickCnt[3] == 1){
			CM.CharaSerifuChage("serifu_st12_panel_open");
			for(int i=0;i<PanelStickCnt.Length;i++){
				StickUpSetObj[i].SetActive(false);
				PanelUpSprite[i].collider.enabled = false;
			}
			PanelUpSprite[0].SetSprite("st12_panel_purple_2");
			PanelUpSprite[1].SetSprite("st12_panel_orange_2");
			PanelUpSprite[2].SetSprite("st12_panel_pink_2");
			PanelUpSprite[3].SetSprite("st12_panel_yellow_2");
		}
	}

	/////////////////////////////////////
	/// サメの動き
	/////////////////////////////////////
	void SharkMove(){
		// The collider goes off first, so a second tap cannot start another tween. Item1Obj's
		// collider turns on only when the one-second, 50-unit rise completes.
		SharkSprite.collider.enabled = false;
		Go.to(SharkSprite.transform, 1, new GoTweenConfig().localPosition(new Vector3(SharkSprite.transform.localPosition.x,SharkSprite.transform.localPosition.y + 50,SharkSprite.transform.localPosition.z), false).onComplete(c =>{
			Item1Obj.collider.enabled = true;
		}));
	}

	/////////////////////////////////////
	/// スティックをセットする時の処理
	/////////////////////////////////////
	void StickSet(){
		// A raised or used stick is placed. Its collider is turned off, and only this method
		// enables the panel colliders.
		if(StickUseFlg == true || StickUpFlg == true){	//スティックを使っていたら
			Singleton<SoundManager>.Instance.PlaySE("とってをはめる音");
			IM.UseItemViewDisable("st12_stick_up");
			StickUpSetObj[2].renderer.enabled = true;
			StickUpSetObj[2].collider.enabled = false;
			StickUseFlg = false;
			StickUpFlg = false;
			CM.CharaSerifuChage("serifu_st12_panel_on_stick");
			for(int i=0;i<PanelUpSprite.Length;i++){
				PanelUpSprite[i].collider.enabled = true;
			}
		}
	}

	/////////////////////////////////////
	/// 	ボタン1
	/////////////////////////////////////
	void BtnChangeUp(int Num)
	{
		BtnCnt[Num]++;
		
		//Buttonの音
		Singleton<SoundManager>.Instance.PlaySE("テンキー切り替え");
		
		// Wraps from 9 to 0 so the sprite name always ends in a single digit.
		if(BtnCnt[Num] == 10)
		{
			BtnCnt[Num] = 0;
		}
		NumSprite[Num].SetSprite("tenkey_n_"+BtnCnt[Num]);
	}
	
	/////////////////////////////////////
	/// 	ボタン1
	/////////////////////////////////////
	void BtnChangeDown(int Num)
	{
		BtnCnt[Num]--;
		
		//Buttonの音
		Singleton<SoundManager>.Instance.PlaySE("テンキー切り替え");
		
		// Wraps from 0 to 9: at 0, a down press gives -1, which becomes 9.
		if(BtnCnt[Num] == -1)
		{
			BtnCnt[Num] = 9;
		}
		NumSprite[Num].SetSprite("tenkey_n_"+BtnCnt[Num]);
	}

	IEnumerator BtnCheck()
	{
		//ここから解除
		if(BtnCnt[0] == 2 && BtnCnt[1] == 9 && BtnCnt[2] ==3 && BtnCnt[3] == 7)
		{
			//ボタンを触れなくする
			for(int i=0;i<BtnCnt.Length;i++)
			{
				UpBtnSprite[i].collider.enabled = false;
				DownBtnSprite[i].collider.enabled = false;
			}

			//Okの音
			Singleton<SoundManager>.Instance.PlaySE("正解");
			
			OkBtnSprite.collider.enabled = false;
			TenkeySSObj.collider.enabled = false;
			// The door receives only FlgOk here. No DoorMove message is sent from this method.
			Door.SendMessage("FlgOk");
			OpenLampSprite.SetSprite("tenkey_check_lamp_open");
			CM.CharaSerifuChage("serifu_tenkey_open");
		}
		else
		{
			//Errorの音
			Singleton<SoundManager>.Instance.PlaySE("不正解");
			// OK stays off for the one-second error display, so no new check starts until the lamp
			// returns to off.
			OkBtnSprite.collider.enabled = false;
			CM.CharaSerifuChage("serifu_st1_box_error_up");
			ErrorLampSprite.SetSprite("tenkey_check_lamp_error");
			yield return new WaitForSeconds(1);
			OkBtnSprite.collider.enabled = true;
			ErrorLampSprite.SetSprite("tenkey_check_lamp_off");
		}
	}

	////////////////////////////////////////////////////////
	/// こちらからのみ呼び出し
	/// アイテム使用処理の鍵フラグ管理
	////////////////////////////////////////////////////////
	public  void ItemUseFlgOff(string SpriteName)
	{
	}
	

}
