/*
 * Runs two locks and an item puzzle for one stage. A four-digit dial lock sends FlgOk to the door.
 * A phone keypad shows pressed digits as spawned sprites and plays two animations when 7125 is
 * entered. A dirt patch fades away when the brush item is selected. UseItem and ItemUseFlgOff keep
 * a two-step selection state per item, which DirtClear reads and then resets, and GimmicAction
 * routes each touched gimmic name to one of these handlers.
 */
using UnityEngine;
using System.Collections;
public class ManagerSt6: MonoBehaviour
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
	
	/// <summary>
	/// Count of digits typed on the phone, and also the next free slot in ClearCnt and Number.
	/// </summary>
	int NumberCnt = 0;
	public GameObject TelDisplayObj;
	public GameObject PhoneSSObj;
	public GameObject PhoneBackBtnObj;
	public GameObject PhoneOkBtnObj;
	public tk2dSprite[] PhoneBtnSprite = new tk2dSprite[10];
	
	/// <summary>
	/// NumberClone holds one prefab per key, indexed by digit; Number holds the spawned copies
	/// currently on the display.
	/// </summary>
	public GameObject[] NumberClone = new GameObject[10];
	public GameObject[] Number = new GameObject[10];
	
	public Animation[] SoundAnime;
	
	/// <summary>
	/// Digits typed on the phone, in order; only the first NumberCnt entries are meaningful.
	/// </summary>
	int[] ClearCnt = new int[10];
	
	
	bool BrushUseFlg;
	bool BrushUpFlg;
	
	bool MemoUseFLg;
	bool MemoUpFlg;
	
	public tk2dSprite DirtSprite;
	public GameObject Item2obj;
	
	// Use this for initialization
	void Start () {
	
	}
	
	
	/// <summary>
	/// Each matching call advances a flag pair: both false gives Up, Up alone gives Use and Up, and
	/// both set clears both, so the third call deselects the item.
	/// </summary>
	void UseItem(string SpriteName){
		if(SpriteName == "st6_brush_up"){
			if(!BrushUseFlg && !BrushUpFlg){
				BrushUpFlg = true;
			}else if(!BrushUseFlg && BrushUpFlg){
				BrushUseFlg = true;
			}else if(BrushUseFlg && BrushUpFlg){
				BrushUseFlg = false;
				BrushUpFlg = false;
			}
		}
		
		if(SpriteName == "st6_memo_up"){
			if(!MemoUseFLg && !MemoUpFlg){
				MemoUpFlg = true;
			}else if(!MemoUseFLg && MemoUpFlg){
				MemoUseFLg = true;
			}else if(MemoUseFLg && MemoUpFlg){
				MemoUseFLg = false;
				MemoUpFlg = false;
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
		if(GimmicName == "Phone1"){
			CM.CharaSerifuChage("serifu_tenkey_up");
		}
		
		if(GimmicName == "TelBtn0"){
			BtnOnMouseDown(0);
		}
		if(GimmicName == "TelBtn1"){
			BtnOnMouseDown(1);
		}
		if(GimmicName == "TelBtn2"){
			BtnOnMouseDown(2);
		}
		if(GimmicName == "TelBtn3"){
			BtnOnMouseDown(3);
		}
		if(GimmicName == "TelBtn4"){
			BtnOnMouseDown(4);
		}
		if(GimmicName == "TelBtn5"){
			BtnOnMouseDown(5);
		}
		if(GimmicName == "TelBtn6"){
			BtnOnMouseDown(6);
		}
		if(GimmicName == "TelBtn7"){
			BtnOnMouseDown(7);
		}
		if(GimmicName == "TelBtn8"){
			BtnOnMouseDown(8);
		}
		if(GimmicName == "TelBtn9"){
			BtnOnMouseDown(9);
		}
		if(GimmicName == "TelOkBtn"){
			PhoneNumCheck();
		}
		if(GimmicName == "TelClearBtn"){
			ClearBack();
		}
		if(GimmicName == "Dirt"){
			DirtClear();
		}
		
	}
	
	/// <summary>
	/// Works when the brush is at either stage. The item view and flags are reset at once, while
	/// the collider is disabled and Item2obj is shown only after the fade, about two seconds later.
	/// </summary>
	void DirtClear(){
		if(BrushUseFlg || BrushUpFlg){
			StartCoroutine(GoAlpha0(DirtSprite,1,()=>{
				DirtSprite.collider.enabled = false;
				Item2obj.SetActive(true);
			}));
			IM.UseItemViewDisable("st6_brush_up");
			BrushUseFlg = false;
			BrushUpFlg = false;
		}
	}
	
	/// <summary>
	/// Accepts at most five digits, since NumberCnt must be 0 to 4 here. Each new digit is placed
	/// at x 80 and the earlier ones move 35 left, so after three presses they sit at 10, 45 and 80.
	/// </summary>
	void BtnOnMouseDown(int KeyNumber){
		if(NumberCnt <= 4){
			Singleton<SoundManager>.Instance.PlaySE( "テンキー切り替え" );
			ClearCnt[NumberCnt] = KeyNumber;
			Number[NumberCnt] = (GameObject)Instantiate(NumberClone[KeyNumber]);

			Number[NumberCnt].transform.parent = TelDisplayObj.transform;
			Number[NumberCnt].transform.localPosition = new Vector3(80, 0, -1);
			for (int a = 0; a < NumberCnt; a++)
			{
				Number[a].transform.localPosition = new Vector3(Number[a].transform.localPosition.x - 35
					,Number[a].transform.localPosition.y
					,Number[a].transform.localPosition.z);
			}
			NumberCnt ++;
		}
	}
	
	void PhoneNumCheck(){
		// Needs exactly four digits, 7, 1, 2, 5; a fifth digit fails even when the first four
		// match.
		if(NumberCnt == 4 && ClearCnt[0] == 7 && ClearCnt[1] == 1 && ClearCnt[2] == 2 && ClearCnt[3] == 5){
			Clear();
		}
		else{
			Error();
		}
	}
	
	void Clear(){
		Singleton<SoundManager>.Instance.PlaySE( "正解" );
		// Loops over ten entries, so PhoneBtnSprite must hold ten sprites.
		for(int a = 0; a < 10;a++){
			PhoneBtnSprite[a].collider.enabled = false;
		}
		CM.CharaSerifuChage("serifu_tenkey_open");
		PhoneBackBtnObj.collider.enabled = false;
		PhoneOkBtnObj.collider.enabled = false;
		SoundAnime[0].gameObject.SetActive(true);
		SoundAnime[0].Play();
		SoundAnime[1].gameObject.SetActive(true);
		SoundAnime[1].Play();
		PhoneSSObj.collider.enabled = false;
	}
		
	
	/// <summary>
	/// Destroys every shown digit and empties the entry so the next press starts again at slot 0.
	/// </summary>
	void Error(){
		Singleton<SoundManager>.Instance.PlaySE( "不正解" );
		CM.CharaSerifuChage("serifu_st1_box_error_up");
		for(int a = 0 ; a < NumberCnt; a++){
			ClearCnt[a] = 0;
			Destroy(Number[a]);
		}
		NumberCnt = 0;
	}
	
	/// <summary>
	/// Removes the last digit and moves the rest 35 right, the reverse of the shift in
	/// BtnOnMouseDown; the key sound plays even with nothing to remove.
	/// </summary>
	void ClearBack(){
		Singleton<SoundManager>.Instance.PlaySE( "テンキー切り替え" );
		if(NumberCnt > 0){
			Destroy(Number[NumberCnt-1]);
			for (int a = 0; a < NumberCnt-1; a++)
			{
				Number[a].transform.localPosition = new Vector3(Number[a].transform.localPosition.x + 35
					,Number[a].transform.localPosition.y
					,Number[a].transform.localPosition.z);
			}
			NumberCnt --;
			ClearCnt[NumberCnt] = 0;
		}
		if(NumberCnt == 0){
			Destroy(Number[NumberCnt]);
		}
	}
	
		
	/// <summary>
	/// Steps a dial up, wrapping 9 to 0.
	/// </summary>
	void BtnChangeUp(int Num){
		Singleton<SoundManager>.Instance.PlaySE( "テンキー切り替え" );
		BtnCnt[Num] ++;
		if(BtnCnt[Num] == 10){
			BtnCnt[Num] = 0;
		}
		NumSprite[Num].SetSprite("tenkey_n_" + BtnCnt[Num]);
	}
	
	void BtnChangeDown(int Num){
		Singleton<SoundManager>.Instance.PlaySE( "テンキー切り替え" );
		BtnCnt[Num] --;
		if(BtnCnt[Num] == -1){
			BtnCnt[Num] = 9;
		}
		NumSprite[Num].SetSprite("tenkey_n_" + BtnCnt[Num]);
	}
	
	/// <summary>
	/// Accepts only the code 6, 1, 0, 8; a wrong code blocks the OK button for one second while the
	/// error lamp shows.
	/// </summary>
	IEnumerator BtnCheck(){
		if(BtnCnt[0] == 6 && BtnCnt[1] == 1 && BtnCnt[2] == 0 && BtnCnt[3] == 8){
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
	
	/// <summary>
	/// Resets the flag pair for the named item so the next UseItem call starts again from the first
	/// stage.
	/// </summary>
	public void ItemUseFlgOff(string SpriteName){
		if(SpriteName == "st6_brush_up"){
			BrushUseFlg = false;
			BrushUpFlg = false;
		}
		
		if(SpriteName == "st6_memo_up"){
			MemoUseFLg = false;
			MemoUpFlg = false;
		}
	}
	
	/// <summary>
	/// Fades the sprite alpha from 1 toward 0, then calls cb if it is not null. Each frame adds
	/// only half of deltaTime, so sec 1 takes about two seconds; at 60 frames per second a frame
	/// adds about 0.0083.
	/// </summary>
	public IEnumerator GoAlpha0(tk2dSprite sprite, float sec, System.Action cb)
	{
		var aTime = 0.0f;
		while (aTime < sec) {
			aTime += Time.deltaTime / 2;
			sprite.color = new Color(sprite.color.r,sprite.color.g,sprite.color.b,1-aTime/sec);
			yield return 0;
		}
		if (cb!=null) cb();
		yield return 0;
	}
	
	/// <summary>
	/// Mirror of GoAlpha0, raising alpha from 0 toward 1 over about twice sec seconds.
	/// </summary>
	public IEnumerator GoAlpha255(tk2dSprite sprite, float sec, System.Action cb)
	{
		float aTime = 0.0f;
		while (aTime < sec) {
			aTime += Time.deltaTime / 2;
			sprite.color = new Color(sprite.color.r,sprite.color.g,sprite.color.b,aTime/sec);
			yield return 0;
		}
		if (cb!=null) cb();
		yield return 0;
	}
	
}
