/*
 * Drives one stage with three puzzles. A four-digit dial lock sends FlgOk to the door. A clock
 * starts looping its hand animations once the battery item is fitted. A shake puzzle works after
 * the TV tap has been touched: while the stage state is Bg2, Update counts alternating device
 * tilts and activates ShelfOpenOj after ten. UseItem keeps the battery's two-step selection state,
 * which ClockUpBatterySet reads and clears.
 */
using UnityEngine;
using System.Collections;
public class ManagerSt8: MonoBehaviour
{
	
	int[] BtnCnt = new int[4];
	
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
	
	bool BatteryUseFlg;
	bool BatteryUpFlg;
	
	public GameObject[] ClockUpObj;
	public GameObject ClockUpBatteryObj;
	public tk2dSprite[] ClockStickSprite;
	public Animation[] ClockStickAnime;
	/// <summary>
	/// Set once the battery has been fitted; decides what ClockUp2 and Clock do.
	/// </summary>
	bool BatteryOkFlg;
	
	public tk2dSprite TvTapSprite;
	
	public GameObject ShelfOpenOj;
	
	/// <summary>
	/// FuruFuruFlg ends shake detection once the shelf opens; DirFlg records the side of the last
	/// counted swing and DirCnt the number of counted swings.
	/// </summary>
	bool FuruFuruFlg;
	bool DirFlg;
	int DirCnt;
	
	// Use this for initialization
	void Start () {
	
	}
	
	void Update(){
		// The TvTap gimmick enables TvTapSprite's renderer, so shaking counts only after that
		// touch.
		if(!FuruFuruFlg && TvTapSprite.renderer.enabled && BM.StagetState == Constans.Stage.Bg2){
			var Dir = Input.acceleration.x; 
			// A swing counts only when it reaches the side opposite the last one: right past 0.8
			// first, then left past -0.8, and so on, so holding one tilt adds nothing. Ten counts
			// means five right-left pairs.
			if(Dir > 0.8f && !DirFlg){
				DirCnt ++;
				DirFlg = true;
			}
			else if(Dir < -0.8f && DirFlg){
				DirCnt ++;
				DirFlg = false;
			}
			if(DirCnt == 10){
				ShelfOpenOj.SetActive(true);
				FuruFuruFlg = true;
			}
		}
	}
	
	/// <summary>
	/// Each call advances the battery selection: nothing, then Up, then Use and Up, then back to
	/// nothing.
	/// </summary>
	void UseItem(string SpriteName){
		if(SpriteName == "st8_battery_up"){
			if(!BatteryUseFlg && !BatteryUpFlg){
				BatteryUpFlg = true;
			}else if(!BatteryUseFlg && BatteryUpFlg){
				BatteryUseFlg = true;
			}else if(BatteryUseFlg && BatteryUpFlg){
				BatteryUseFlg = false;
				BatteryUpFlg = false;
			}
		}
		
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
			StartCoroutine("BtnCheck");
		}
		if(GimmicName == "TenkeySS"){
			CM.CharaSerifuChage("serifu_tenkey_up");
		}
		
		if(GimmicName == "ClockUp1"){
			ClockUpObj[0].SetActive(false);
			ClockUpObj[1].SetActive(true);
		}
		if(GimmicName == "ClockUp2"){
			// Without the battery this only returns to the first view; with it, the clock is
			// shown, its collider is turned off and the hand animation loop starts.
			if(!BatteryOkFlg){
				ClockUpObj[0].SetActive(true);
				ClockUpObj[1].SetActive(false);	
			}else if(BatteryOkFlg){
				//正解
				ClockUpObj[0].SetActive(true);
				ClockUpObj[0].collider.enabled = false;
				ClockUpObj[1].SetActive(false);
				CM.CharaSerifuChage("serifu_st8_clock_up_2");
				StartCoroutine("ClockAction");
			}
			
		}
		if(GimmicName == "ClockUpBattery"){
			ClockUpBatterySet();
		}
		if(GimmicName == "TvTap"){
			TvTapSprite.renderer.enabled = true;
			TvTapSprite.collider.enabled = false;
		}
		
		if(GimmicName == "Clock"){
			// Only the fitted battery together with an active ClockUpObj[0] gives the second line;
			// both other cases give the first.
			if(!BatteryOkFlg){
				CM.CharaSerifuChage("serifu_st8_clock_up");
			}else if(BatteryOkFlg && ClockUpObj[0].activeSelf){
				CM.CharaSerifuChage("serifu_st8_clock_up_2");
			}else{
				CM.CharaSerifuChage("serifu_st8_clock_up");
			}
		}
			
	}
	
	void ClockUpBatterySet(){
		// Needs the battery selected at either stage; fitting it shows the battery sprite and
		// disables its collider so it cannot be fitted twice.
		if(BatteryUseFlg || BatteryUpFlg){
			Singleton<SoundManager>.Instance.PlaySE( "とってをはめる音" );
			IM.UseItemViewDisable("st8_battery_up");
			BatteryUseFlg = false;
			BatteryUpFlg = false;
			ClockUpBatteryObj.renderer.enabled = true;
			ClockUpBatteryObj.collider.enabled = false;
			BatteryOkFlg = true;
		}
	}
	
	/// <summary>
	/// Plays both hand animations, then after 2.5 seconds starts itself again, so it repeats every
	/// 2.5 seconds with no end condition.
	/// </summary>
	IEnumerator ClockAction(){
		ClockStickAnime[0].Play();
		ClockStickAnime[1].Play();
		yield return new WaitForSeconds(2.5f);
		StartCoroutine("ClockAction");

	}
	
	
	void BtnChangeUp(int Num){
		BtnCnt[Num] ++;
		Singleton<SoundManager>.Instance.PlaySE( "テンキー切り替え" );
		if(BtnCnt[Num] == 10){
			BtnCnt[Num] = 0;
		}
		NumSprite[Num].SetSprite("tenkey_n_" + BtnCnt[Num]);
	}
	
	void BtnChangeDown(int Num){
		BtnCnt[Num] --;
		Singleton<SoundManager>.Instance.PlaySE( "テンキー切り替え" );
		if(BtnCnt[Num] == -1){
			BtnCnt[Num] = 9;
		}
		NumSprite[Num].SetSprite("tenkey_n_" + BtnCnt[Num]);
	}
	
	IEnumerator BtnCheck(){
		// Accepts only the code 1, 1, 2, 5.
		if(BtnCnt[0] == 1 && BtnCnt[1] == 1 && BtnCnt[2] == 2 && BtnCnt[3] == 5){
			Singleton<SoundManager>.Instance.PlaySE( "正解" );
			for(int i = 0; i < BtnCnt.Length; i++){
				UpBtnSprite[i].collider.enabled = false;
				DownBtnSprite[i].collider.enabled = false;
			}
			OkBtnSprite.collider.enabled = false;
			TenkeySSObj.collider.enabled = false;
			Door.SendMessage("FlgOk");
			OpenLampSprite.SetSprite("tenkey_check_lamp_open");
			CM.CharaSerifuChage("serifu_tenkey_open");
		}else{
			Singleton<SoundManager>.Instance.PlaySE( "不正解" );
			OkBtnSprite.collider.enabled = false;
			CM.CharaSerifuChage("serifu_st1_box_error_up");
			ErrorLampSprite.SetSprite("tenkey_check_lamp_error");
			yield return new WaitForSeconds(1.0f);
			OkBtnSprite.collider.enabled = true;
			ErrorLampSprite.SetSprite("tenkey_check_lamp_off");
		}
	}
	
	public void ItemUseFlgOff(string SpriteName){
		
	}
}
