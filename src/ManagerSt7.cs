/*
 * Runs a three-digit dial lock for one stage. The code 2, 4, 2 sends FlgOk to the door, turns on
 * the door's collider and hides DoorTextObj, while a wrong code flashes the error lamp for one
 * second. Touching the door also hides DoorTextObj.
 */
using UnityEngine;
using System.Collections;
public class ManagerSt7: MonoBehaviour
{
	
	/// <summary>
	/// Current digit of each of the three dials, 0 to 9.
	/// </summary>
	int[] BtnCnt = new int[3];
	
	public BtnManager BM;
	public UiManager UM;
	public ItemManager IM;
	public CharacterManager CM;
	
	public GameObject Door;
	public tk2dSprite[] NumSprite;
	public tk2dSprite[] UpBtnSprite;
	public tk2dSprite[] DownBtnSprite;
	public tk2dSprite OkBtnSprite;
	public tk2dSprite OpenLampSprite;
	public tk2dSprite ErrorLampSprite;
	public GameObject TenkeySSObj;
	public GameObject DoorTextObj;
	
	
	// Use this for initialization
	void Start () {
	
	}
	
	void GimmicAction(string GimmicName){
		if(GimmicName == "UpBtn1"){
			BtnChangeUp(0);
		}
		if(GimmicName == "UpBtn2"){
			BtnChangeUp(1);
		}
		if(GimmicName == "UpBtn3"){
			BtnChangeUp(2);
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
		if(GimmicName == "OkBtn"){
			StartCoroutine("BtnCheck");
		}
		if(GimmicName == "TenkeySS"){
			CM.CharaSerifuChage("serifu_tenkey_up");
		}
		
		if(GimmicName == "Door"){
			DoorTextObj.SetActive(false);
		}
		
		
	}
	
	/// <summary>
	/// Steps a dial up, wrapping 9 to 0 through the check for 10.
	/// </summary>
	void BtnChangeUp(int Num){
		BtnCnt[Num] ++;
		Singleton<SoundManager>.Instance.PlaySE( "テンキー切り替え" );
		if(BtnCnt[Num] == 10){
			BtnCnt[Num] = 0;
		}
		NumSprite[Num].SetSprite("tenkey_n_" + BtnCnt[Num]);
	}
	
	/// <summary>
	/// Steps a dial down, wrapping 0 to 9 through the check for -1.
	/// </summary>
	void BtnChangeDown(int Num){
		BtnCnt[Num] --;
		Singleton<SoundManager>.Instance.PlaySE( "テンキー切り替え" );
		if(BtnCnt[Num] == -1){
			BtnCnt[Num] = 9;
		}
		NumSprite[Num].SetSprite("tenkey_n_" + BtnCnt[Num]);
	}
	
	IEnumerator BtnCheck(){
		if(BtnCnt[0] == 2 && BtnCnt[1] == 4 && BtnCnt[2] == 2){
			// BtnCnt.Length is three, so only three up and three down sprites are disabled.
			for(int i = 0; i < BtnCnt.Length; i++){
				UpBtnSprite[i].collider.enabled = false;
				DownBtnSprite[i].collider.enabled = false;
			}
			Singleton<SoundManager>.Instance.PlaySE( "正解" );
			OkBtnSprite.collider.enabled = false;
			TenkeySSObj.collider.enabled = false;
			Door.SendMessage("FlgOk");
			Door.collider.enabled = true;
			OpenLampSprite.SetSprite("tenkey_check_lamp_open");
			DoorTextObj.SetActive(false);
			CM.CharaSerifuChage("serifu_tenkey_open");
		}else{
			Singleton<SoundManager>.Instance.PlaySE( "不正解" );
			// The OK collider stays off through the wait so taps during the error flash cannot
			// start a second check.
			OkBtnSprite.collider.enabled = false;
			CM.CharaSerifuChage("serifu_st1_box_error_up");
			ErrorLampSprite.SetSprite("tenkey_check_lamp_error");
			yield return new WaitForSeconds(1.0f);
			OkBtnSprite.collider.enabled = true;
			ErrorLampSprite.SetSprite("tenkey_check_lamp_off");
		}
	}
	
}
