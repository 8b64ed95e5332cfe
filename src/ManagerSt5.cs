/*
 * Runs two combination locks in one stage. A four-digit dial lock sends FlgOk to the door when its
 * code is right. A box lock of three color dials and three pattern dials activates ShelfOpenObj
 * when set correctly. GimmicAction maps each touched gimmic name to a dial step or to a check
 * coroutine, and the dial methods keep the counters and the shown sprites in step. On a correct
 * entry a check turns off the colliders of its lock's buttons; on a wrong one it flashes that
 * lock's error lamp and blocks its OK button for one second.
 */
using UnityEngine;
using System.Collections;
public class ManagerSt5: MonoBehaviour
{
	
	/// <summary>
	/// Current digit of each of the four dials, kept in 0 to 9; all start at 0.
	/// </summary>
	int[] BtnCnt = new int[4];
	/// <summary>
	/// Color index of each of the three box dials, kept in 1 to 5, the range of sprite suffixes the
	/// color dial uses.
	/// </summary>
	int[] ColorCnt = {1,1,1};
	int[] TextureCnt = {1,1,1};
	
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
		
	
	public tk2dSprite[] BoxColorSprite;
	public tk2dSprite[] BoxTextureSprite;
	public tk2dSprite[] ColorBtnSprite;
	public tk2dSprite[] TextureBtnSprite;
	public tk2dSprite BoxOkBtnSprite;
	public tk2dSprite BoxOpenLampSprite;
	public tk2dSprite BoxErrorLampSprite;
	public GameObject BoxTenkeySSObj;
	
	public GameObject ShelfOpenObj;
	
	
	// Use this for initialization
	void Start () {
	
	}
	
	

	
	void UseItem(string SpriteName){
		
	}
	
	/// <summary>
	/// Each name is tested on its own rather than with else-if, but all the names differ, so one
	/// call runs at most one action; an unknown name does nothing.
	/// </summary>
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
		
		
		
		if(GimmicName == "BoxDownBtn1"){
			ColorBtnChange(0);
		}
		if(GimmicName == "BoxDownBtn2"){
			ColorBtnChange(1);
		}
		if(GimmicName == "BoxDownBtn3"){
			ColorBtnChange(2);
		}
			
		if(GimmicName == "BoxUpBtn1"){
			PatternChange(0);
		}
		if(GimmicName == "BoxUpBtn2"){
			PatternChange(1);
		}
		if(GimmicName == "BoxUpBtn3"){
			PatternChange(2);
		}
		if(GimmicName == "BoxOkBtn"){
			StartCoroutine("BoxBtnCheck");
		}
		if(GimmicName == "BoxTenkeySS"){
			CM.CharaSerifuChage("serifu_tenkey_up");
		}
		
			
	}
	
	/// <summary>
	/// Steps a color dial forward and wraps after 5: at 5 the increment gives 6, which is reset to
	/// 1, so the sprite shown becomes st5_tenkey_color_1.
	/// </summary>
	void ColorBtnChange(int Num){
		ColorCnt[Num] ++;
		Singleton<SoundManager>.Instance.PlaySE( "テンキー切り替え" );
		if(ColorCnt[Num] == 6){
			ColorCnt[Num] = 1;
		}
		BoxColorSprite[Num].SetSprite("st5_tenkey_color_" + ColorCnt[Num]);
	}
	
	/// <summary>
	/// Same 1 to 5 cycle as ColorBtnChange, for a pattern dial.
	/// </summary>
	void PatternChange(int Num){
		TextureCnt[Num] ++;
		Singleton<SoundManager>.Instance.PlaySE( "テンキー切り替え" );
		if(TextureCnt[Num] == 6){
			TextureCnt[Num] = 1;
		}
		BoxTextureSprite[Num].SetSprite("st5_tenkey_pattern_" + TextureCnt[Num]);
	}
	
	/// <summary>
	/// Opens only when the colors are 5, 4, 2 and the patterns are 1, 4, 3 at the same time.
	/// </summary>
	IEnumerator BoxBtnCheck(){
		if(ColorCnt[0] == 5 && ColorCnt[1] == 4 && ColorCnt[2] == 2
		&& TextureCnt[0] == 1 && TextureCnt[1] == 4 && TextureCnt[2] == 3){
			Singleton<SoundManager>.Instance.PlaySE( "正解" );
			// The loop runs ColorCnt.Length, three, times, so both button sprite arrays must hold
			// at least three entries.
			for(int i = 0; i < ColorCnt.Length; i++){
				ColorBtnSprite[i].collider.enabled = false;
				TextureBtnSprite[i].collider.enabled = false;
			}
			BoxOkBtnSprite.collider.enabled = false;
			
			BoxTenkeySSObj.collider.enabled = false;
			ShelfOpenObj.SetActive(true);
			BoxOpenLampSprite.SetSprite("tenkey_check_lamp_open");
			CM.CharaSerifuChage("serifu_tenkey_open");
		}else{
			Singleton<SoundManager>.Instance.PlaySE( "不正解" );
			// The OK collider stays off during the one-second wait so repeated taps cannot start
			// overlapping checks; it and the lamp are restored afterwards.
			BoxOkBtnSprite.collider.enabled = false;
			CM.CharaSerifuChage("serifu_st1_box_error_up");
			BoxErrorLampSprite.SetSprite("tenkey_check_lamp_error");
			yield return new WaitForSeconds(1.0f);
			BoxOkBtnSprite.collider.enabled = true;
			BoxErrorLampSprite.SetSprite("tenkey_check_lamp_off");
		}
	}
	
	/// <summary>
	/// Steps a dial up with wraparound: 9 becomes 10, which is reset to 0.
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
	/// Steps a dial down with wraparound: 0 becomes -1, which is reset to 9.
	/// </summary>
	void BtnChangeDown(int Num){
		BtnCnt[Num] --;
		Singleton<SoundManager>.Instance.PlaySE( "テンキー切り替え" );
		if(BtnCnt[Num] == -1){
			BtnCnt[Num] = 9;
		}
		NumSprite[Num].SetSprite("tenkey_n_" + BtnCnt[Num]);
	}
	
	/// <summary>
	/// Accepts only the code 7, 2, 9, 1; on success the dials, the OK button and TenkeySSObj all
	/// stop taking touches.
	/// </summary>
	IEnumerator BtnCheck(){
		if(BtnCnt[0] == 7 && BtnCnt[1] == 2 && BtnCnt[2] == 9 && BtnCnt[3] == 1){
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
