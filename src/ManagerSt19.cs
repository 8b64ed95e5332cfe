/*
 * Runs a four-digit dial lock. GimmicAction maps each touched gimmick name to a digit step, a
 * check or a character line. BtnChangeUp and BtnChangeDown keep every entry of BtnCnt within 0–9
 * and redraw its number sprite. BtnCheck compares the four digits with a fixed combination: a
 * match locks the lock's colliders and sends FlgOk to Door, while a miss shows the error lamp for
 * one second.
 */
using UnityEngine;
using System.Collections;

public class ManagerSt19 : MonoBehaviour {
	public BtnManager BM;
	public UiManager UM;
	public ItemManager IM;
	public CharacterManager CM;

	public GameObject Door;						//動かす時に参照するオブジェクト取得

	/// <summary>
	/// One digit per dial, indexed 0–3 to match NumSprite, UpBtnSprite and DownBtnSprite; all start
	/// at 0.
	/// </summary>
	private int[] BtnCnt = new int[4];			//各ボタンのカウント

	public tk2dSprite[] NumSprite;				//表示する数字スプライト
	public tk2dSprite[] UpBtnSprite;			//上ボタンのスプライト
	public tk2dSprite[] DownBtnSprite;			//下ボタンのスプライト
	public tk2dSprite OkBtnSprite;				//ﾁｪｯｸﾎﾞﾀﾝのスプライト
	public tk2dSprite OpenLampSprite;			//正解のランプ
	public tk2dSprite ErrorLampSprite;			//不正解のランプ
	public GameObject TenkeySSObj;				//テンキーを触ったときに出るセリフオブジェクト

	void Start () {

	}
	
	private void UseItem (string SpriteName){

	}

	/// <summary>
	/// Names are tested one by one with no else, so a name that matches nothing has no effect.
	/// </summary>
	private void GimmicAction (string GimmicName){
		if(GimmicName == "UpBtn1"){
			BtnChangeUp(0);
		}
		if(GimmicName == "UpBtn2"){
			BtnChangeUp(1);
		}
		if(GimmicName == "UpBtn3"){
			BtnChangeUp(2);
		}
		if(GimmicName == "UpBtn4"){
			BtnChangeUp(3);
		}
		if(GimmicName == "DownBtn1"){
			BtnChangeDown(0);
		}
		if(GimmicName == "DownBtn2"){
			BtnChangeDown(1);
		}
		if(GimmicName == "DownBtn3"){
			BtnChangeDown(2);
		}
		if(GimmicName == "DownBtn4"){
			BtnChangeDown(3);
		}
		if(GimmicName == "OkBtn"){
			// BtnCheck runs as a coroutine because its wrong-answer branch waits one second before
			// resetting.
			StartCoroutine("BtnCheck");
		}
		if(GimmicName == "TenkeySS"){
			CM.CharaSerifuChage("serifu_tenkey_up");
		}
		if(GimmicName == "Mirror"){
			CM.CharaSerifuChage("serifu_st19_mirror_up");
		}
	}

	//上ボタンを押したときの処理
	private void BtnChangeUp (int Num){
		BtnCnt[Num] ++;
		
		SoundManager.Instance.PlaySE("テンキー切り替え");
		
		// The wrap happens after the increment: 9 becomes 10 and then 0, so the sprite name always
		// runs from tenkey_n_0 to tenkey_n_9.
		if(BtnCnt[Num] == 10){
			BtnCnt[Num] = 0;
		}
		
		NumSprite[Num].SetSprite("tenkey_n_"+BtnCnt[Num]);
	}
	
	//下ボタンを押したときの処理
	private void BtnChangeDown (int Num){
		BtnCnt[Num] --;
		
		SoundManager.Instance.PlaySE("テンキー切り替え");
		
		// Mirrors the up wrap: 0 goes to -1 and then to 9.
		if(BtnCnt[Num] == -1){
			BtnCnt[Num] = 9;
		}
		
		NumSprite[Num].SetSprite("tenkey_n_"+BtnCnt[Num]);
	}

	//数字が正解か調べる
	private IEnumerator BtnCheck(){
		if(BtnCnt[0] == 3 && BtnCnt[1] == 0 && BtnCnt[2] == 0 && BtnCnt[3] == 2){

			SoundManager.Instance.PlaySE("正解");

			// The loop is bounded by BtnCnt.Length, so UpBtnSprite and DownBtnSprite need at least
			// four entries.
			for(int a=0; a<BtnCnt.Length; a++){
				UpBtnSprite[a].collider.enabled = false;
				DownBtnSprite[a].collider.enabled = false;
			}
			
			OkBtnSprite.collider.enabled = false;

			TenkeySSObj.collider.enabled = false;

			// Only FlgOk is sent on a match; no DoorMove message follows.
			Door.SendMessage("FlgOk");

			OpenLampSprite.SetSprite("tenkey_check_lamp_open");

			CM.CharaSerifuChage("serifu_tenkey_open");
		}else{
			SoundManager.Instance.PlaySE("不正解");

			// The OK button is off during the one-second wait, so repeated taps can't start
			// overlapping checks; it is switched back on afterwards.
			OkBtnSprite.collider.enabled = false;
			
			CM.CharaSerifuChage("serifu_st1_box_error_up");

			ErrorLampSprite.SetSprite("tenkey_check_lamp_error");

			yield return new WaitForSeconds(1f);

			OkBtnSprite.collider.enabled = true;

			ErrorLampSprite.SetSprite("tenkey_check_lamp_off");
		}
	}

	public void ItemUseFlgOff(string SpriteName){
	}
}
