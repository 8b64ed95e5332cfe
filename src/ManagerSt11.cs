/*
 * Runs a stage with two locks. On a four-digit dial, up and down buttons cycle each digit through
 * 1–10. Pressing OK at 7, 10, 4, 2 sends FlgOk to the door. Four seesaw buttons each step a
 * counter from 0 to 3 and back, moving a sprite 45 units per step. Checking the seesaws at 1, 2,
 * 0, 3 locks them. After one second, a sleep-text animation plays and the opened panel appears.
 * Wrong answers on either lock light an error lamp and block OK for one second.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Manager st11.
/// </summary>
public class ManagerSt11 : MonoBehaviour 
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
	/// <summary>
	/// Digits start at 1 and stay within 1–10, and each value forms part of an "st11_f_" sprite
	/// name.
	/// </summary>
	int[] BtnCnt = {1,1,1,1};

	public tk2dSprite OpenLampSprite;
	public tk2dSprite ErrorLampSprite;

	public GameObject TenkeySSObj;

	//アームのボタン
	public tk2dSprite[] ScaleBtnSprite;
	public tk2dSprite[] TenkeyScaleSprite;
	public tk2dSprite[] TenkeyUpSprite;
	/// <summary>
	/// Records which sprite TenkeyUpSprite[1] is showing. Each TenkeyOpenUp flips it.
	/// </summary>
	bool TenkeyUpChangeFlg;
	/// <summary>
	/// Seesaw counters run from 0 to 3. A button's ScaleBtnFlg is true while its counter is heading
	/// back down.
	/// </summary>
	int[] ScaleBtnCnt = new int[4];
	bool[] ScaleBtnFlg = new bool[4];

	public tk2dSprite ScaleOkBtnSprite;
	public tk2dSprite ScaleOpenLampSprite;
	public tk2dSprite ScaleErrorLampSprite;

	public Animation UsaSleepTextAnime;
	
	// Use this for initialization
	void Start ()
	{
	}
	
	/////////////////////////////////////
	// こちらからのみ呼び出し
	// アイテム使用処理
	/////////////////////////////////////
	void UseItem(string SpriteName){	//オブジェが触られたら
	
	}


	/////////////////////////////////////
	// こちらからのみ呼び出し
	// ギミック発動時
	/////////////////////////////////////
	void GimmicAction(string GimmicName){

		//ボタン1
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

		//ボタン2
		if(GimmicName == "BedTenkeySS"){
			// The second condition is the exact negation of the first, so exactly one of the two
			// lines is chosen.
			if(ScaleBtnCnt[0] == 1 && ScaleBtnCnt[1] == 2 && ScaleBtnCnt[2] == 0 && ScaleBtnCnt[3] == 3){
				CM.CharaSerifuChage("serifu_st11_tenkey_open");
			}else if(ScaleBtnCnt[0] != 1 || ScaleBtnCnt[1] != 2 || ScaleBtnCnt[2] != 0 || ScaleBtnCnt[3] != 3){
				CM.CharaSerifuChage("serifu_tenkey_up");
			}
		}
		if(GimmicName == "UsaSS"){
			CM.CharaSerifuChage("serifu_st11_usa_up");
		}

		if(GimmicName == "TenkeyScale1"){
			ScaleBtnChange(0);
		}
		if(GimmicName == "TenkeyScale2"){
			ScaleBtnChange(1);
		}
		if(GimmicName == "TenkeyScale3"){
			ScaleBtnChange(2);
		}
		if(GimmicName == "TenkeyScale4"){
			ScaleBtnChange(3);
		}
		if(GimmicName == "ScaleOkBtn"){
			StartCoroutine (ScaleBtnCheck());
		}
		if(GimmicName == "TenkeyOpenUp"){
			TenkeyUpChange();
		}

	}

	/////////////////////////////////////
	/// テンキーが開いた時の動きの変化
	/////////////////////////////////////
	void TenkeyUpChange(){
		if(TenkeyUpChangeFlg == false){
			TenkeyUpSprite[1].SetSprite("st11_tenkey_open_back");
			TenkeyUpChangeFlg = true;
		}else if(TenkeyUpChangeFlg == true){
			TenkeyUpSprite[1].SetSprite("st11_tenkey_open");
			TenkeyUpChangeFlg = false;
		}
	}

	/////////////////////////////////////
	/// 風船のナンバー変化
	/////////////////////////////////////
	void ScaleBtnChange(int Num){
		// The counter ping-pongs: from 0 it goes 1, 2, 3, 2, 1, 0, 1, and so on. The sprite's y
		// stays at its starting y plus 45 times the count. For example, a counter sitting at 3
		// needs one press to show 2.
		if(ScaleBtnFlg[Num] == false){
			ScaleBtnCnt[Num] ++;

			//Buttonの音
			Singleton<SoundManager>.Instance.PlaySE("テンキー切り替え");

			ScaleBtnSprite[Num].transform.localPosition = new Vector3(ScaleBtnSprite[Num].transform.localPosition.x,
			                                                          ScaleBtnSprite[Num].transform.localPosition.y + 45,
			                                                          ScaleBtnSprite[Num].transform.localPosition.z);
			if(ScaleBtnCnt[Num] == 3){
				ScaleBtnFlg[Num] = true;
			}

		}else if(ScaleBtnFlg[Num] == true){
			ScaleBtnCnt[Num] --;

			//Buttonの音
			Singleton<SoundManager>.Instance.PlaySE("テンキー切り替え");

			ScaleBtnSprite[Num].transform.localPosition = new Vector3(ScaleBtnSprite[Num].transform.localPosition.x,
			                                                          ScaleBtnSprite[Num].transform.localPosition.y - 45,
			                                                          ScaleBtnSprite[Num].transform.localPosition.z);
			if(ScaleBtnCnt[Num] == 0){
				ScaleBtnFlg[Num] = false;
			}
		}
	}

	/////////////////////////////////////
	/// シーソーの数字の答えチェック
	/////////////////////////////////////
	IEnumerator ScaleBtnCheck(){
		// The target is 1, 2, 0, 3, the same values that choose the opened line in GimmicAction.
		if(ScaleBtnCnt[0] == 1 && ScaleBtnCnt[1] == 2 && ScaleBtnCnt[2] == 0 && ScaleBtnCnt[3] == 3){
			//Okの音
			Singleton<SoundManager>.Instance.PlaySE("正解");
			ScaleOkBtnSprite.collider.enabled = false;
			for(int i=0;i<ScaleBtnCnt.Length;i++)
			{
				TenkeyScaleSprite[i].collider.enabled = false;
			}
			ScaleOpenLampSprite.SetSprite("tenkey_check_lamp_open");
			CM.CharaSerifuChage("serifu_st11_tenkey_open");
			// The lamp and the line change first. The sleep text and the panel swap follow one
			// second later.
			yield return new WaitForSeconds(1);
			UsaSleepTextAnime.gameObject.SetActive(true);
			UsaSleepTextAnime.Play();
			// The closed panel is hidden and the opened one shown. From then on, TenkeyUpChange
			// flips the opened panel's sprite.
			TenkeyUpSprite[0].gameObject.SetActive(false);
			TenkeyUpSprite[1].gameObject.SetActive(true);
		}else{
			//Errorの音
			Singleton<SoundManager>.Instance.PlaySE("不正解");
			ScaleOkBtnSprite.collider.enabled = false;
			CM.CharaSerifuChage("serifu_st1_box_error_up");
			ScaleErrorLampSprite.SetSprite("tenkey_check_lamp_error");
			yield return new WaitForSeconds(1);
			ScaleOkBtnSprite.collider.enabled = true;
			ScaleErrorLampSprite.SetSprite("tenkey_check_lamp_off");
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
		
		// Wraps from 10 to 1: at 10, an up press gives 11, which resets to 1.
		if(BtnCnt[Num] == 11)
		{
			BtnCnt[Num] = 1;
		}
		NumSprite[Num].SetSprite("st11_f_"+BtnCnt[Num]);
	}
	void BtnChangeDown(int Num)
	{
		BtnCnt[Num]--;
		
		//Buttonの音
		Singleton<SoundManager>.Instance.PlaySE("テンキー切り替え");
		
		// Wraps from 1 to 10: at 1, a down press gives 0, which becomes 10.
		if(BtnCnt[Num] == 0)
		{
			BtnCnt[Num] = 10;
		}
		NumSprite[Num].SetSprite("st11_f_"+BtnCnt[Num]);
	}

	IEnumerator BtnCheck()
	{
		//ここから解除
		if(BtnCnt[0] == 7 && BtnCnt[1] == 10 && BtnCnt[2] ==4 && BtnCnt[3] == 2)
		{
			//Okの音
			Singleton<SoundManager>.Instance.PlaySE("正解");
			
			
			for(int i=0;i<BtnCnt.Length;i++)
			{
				UpBtnSprite[i].collider.enabled = false;
				DownBtnSprite[i].collider.enabled = false;
			}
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
			// OK is disabled during the one-second error display, so the check cannot start again
			// until the lamp returns to off.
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
