/*
 * Runs a stage with two two-button code locks, a phone item and a keyed door. Each lock records
 * its presses in order, left as 1 and right as 2. When a lock's press count is reached, the
 * presses are compared with a fixed sequence. A match opens a shelf, and a miss clears the input
 * and blocks the buttons for one second. The phone and the key each cycle through none, raised and
 * used. Setting the phone starts a ringing-text loop that repeats with no end condition of its
 * own, and the key lets the door open.
 */
using UnityEngine;
using System.Collections;

public class ManagerSt10 : MonoBehaviour 
{
	public BtnManager BM;			// 定義
	public UiManager  UM;			// 定義
	public ItemManager IM;			// 定義
	public CharacterManager CM;		// 定義
	
	public GameObject Door;			// 定義
	
	bool KeyUseFlg;					// カギがあるか
	bool KeyUpFlg;					// カギがあるか(持ち上げた時)
	bool PhoneUseFlg;					// 電話があるか
	bool PhoneUpFlg;					// 電話があるか(持ち上げた時)
	
	//テンキー１
	public tk2dSprite LeftBtn1Sprite;
	public tk2dSprite RightBtn1Sprite;
	int BtnCnt1;
	/// <summary>
	/// Holds lock 1's expected sequence: left, right, right, left. BtnClearCnt1 receives the
	/// presses as they are entered.
	/// </summary>
	int[] BtnCheckCnt1 = {1,2,2,1};
	int[] BtnClearCnt1 = new int[4];
	public tk2dSprite OpenLamp1Sprite;
	public tk2dSprite ErrorLamp1Sprite;
	public GameObject TenkeySS1Obj;
	public GameObject ShelfOpen1Obj;
	
	//テンキー２
	public tk2dSprite LeftBtn2Sprite;
	public tk2dSprite RightBtn2Sprite;
	int BtnCnt2;
	/// <summary>
	/// Holds lock 2's expected sequence: right, left, left, right, right, left. BtnClearCnt2
	/// receives the entered presses.
	/// </summary>
	int[] BtnCheckCnt2 = {2,1,1,2,2,1};
	int[] BtnClearCnt2 = new int[6];
	public tk2dSprite OpenLamp2Sprite;
	public tk2dSprite ErrorLamp2Sprite;
	public GameObject TenkeySS2Obj;
	public GameObject ShelfOpen2Obj;
	public GameObject Phone2Obj;

	public ParticleSystem BubbleParticle;

	//Soundテキスト
	public Animation[] SoundAnime;
	public tk2dSprite SoundTextSprite;
	
	// Use this for initialization
	void Start ()
	{
	}
	
	/////////////////////////////////////
	// こちらからのみ呼び出し
	// アイテム使用処理
	/////////////////////////////////////
	void UseItem(string SpriteName){	//鍵が触られたら
		if(SpriteName == "st1_key_up"){
			if(!KeyUseFlg && !KeyUpFlg){
				KeyUpFlg = true;
			}else if(!KeyUseFlg && KeyUpFlg){
				KeyUseFlg = true;
			}else if(KeyUseFlg && KeyUpFlg){
				KeyUseFlg = false;
				KeyUpFlg = false;
			}
		}

		// The phone follows the same none, raised, used, none cycle as the key, with its own pair
		// of flags.
		if(SpriteName == "st10_phone_2_up"){
			if(!PhoneUseFlg && !PhoneUpFlg){
				PhoneUpFlg = true;
			}else if(!PhoneUseFlg && PhoneUpFlg){
				PhoneUseFlg = true;
			}else if(PhoneUseFlg && PhoneUpFlg){
				PhoneUseFlg = false;
				PhoneUpFlg = false;
			}
		}
	}
	
	/////////////////////////////////////
	// こちらからのみ呼び出し
	// ギミック発動時
	/////////////////////////////////////
	void GimmicAction(string GimmicName){
		if(GimmicName == "Tenkey1"){
			CM.CharaSerifuChage("serifu_tenkey_up");
		}
		if(GimmicName == "Tenkey2"){
			CM.CharaSerifuChage("serifu_tenkey_up");
		}
		if(GimmicName == "LeftBtn1")
		{
			StartCoroutine(Btn1Action(1));
		}
		if(GimmicName == "RightBtn1")
		{
			StartCoroutine(Btn1Action(2));
		}
		if(GimmicName == "LeftBtn2")
		{
			StartCoroutine(Btn2Action(1));
		}
		if(GimmicName == "RightBtn2")
		{
			StartCoroutine(Btn2Action(2));
		}
		if(GimmicName == "Phone1"){
			PhoneSet();
		}
		if(GimmicName == "DounutsSS"){
			CM.CharaSerifuChage("serifu_st10_donut_up");
		}
		if(GimmicName == "Door")
		{	//扉だったら
			DoorOpen();
		}
	}

	/////////////////////////////////////
	/// 電話をセットする時の処理
	/////////////////////////////////////
	void PhoneSet(){
		// A raised phone or a used phone both count. The phone is placed, the bubbles are hidden,
		// the item leaves the view and the flags reset before the ringing loop starts.
		if(PhoneUseFlg == true || PhoneUpFlg == true){	//電話を使っていたら
			Phone2Obj.SetActive(true);
			BubbleParticle.gameObject.SetActive(false);
			IM.UseItemViewDisable("st10_phone_2_up");
			PhoneUseFlg = false;
			PhoneUpFlg = false;
			StartCoroutine ("SoundTextChange");
		}
	}
	/// <summary>
	/// One ring cycle works like this. Both animations play while the text sprite shows its frames
	/// for 1 s, 2 s and 2 s. Then both animations are hidden for 4 s, giving a 9-second period. The
	/// last step starts a fresh copy, so the cycle repeats.
	/// </summary>
	IEnumerator SoundTextChange()
	{
		SoundAnime[0].gameObject.SetActive(true);	//Sound_Left
		SoundAnime[1].gameObject.SetActive(true);	//Sound_Right
		
		SoundAnime[0].Play();	//Sound_Left
		SoundAnime[1].Play();	//Sound_Right
		SoundTextSprite.SetSprite("st10_tel_ring_1-3");
		yield return new WaitForSeconds(1);
		SoundTextSprite.SetSprite("st10_tel_ring_2");
		yield return new WaitForSeconds(2);
		SoundTextSprite.SetSprite("st10_tel_ring_1-3");
		yield return new WaitForSeconds(2);
		
		SoundAnime[0].Stop();	//Sound_Left
		SoundAnime[1].Stop();	//Sound_Right
		SoundAnime[0].gameObject.SetActive(false);	//Sound_Left
		SoundAnime[1].gameObject.SetActive(false);	//Sound_Right
		
		yield return new WaitForSeconds(4);
		StartCoroutine ("SoundTextChange");
	}
	
	/////////////////////////////////////
	/// TenkeyBtn１
	/////////////////////////////////////
	IEnumerator Btn1Action(int Num)
	{
		BtnCnt1 ++;
		
		//Buttonの音
		Singleton<SoundManager>.Instance.PlaySE("テンキー切り替え");
		
		//答えの配列にとりあえず回転させた値を入れる。
		BtnClearCnt1[BtnCnt1-1] = Num;
		
		//もし最終値なら
		if(BtnCnt1 == 4)
		{
			//答えを照らし合わせる
			if(BtnCheckCnt1[0] == BtnClearCnt1[0] 
			   && BtnCheckCnt1[1] == BtnClearCnt1[1]
			   && BtnCheckCnt1[2] == BtnClearCnt1[2]
			   && BtnCheckCnt1[3] == BtnClearCnt1[3])
			{
				//Okの音
				Singleton<SoundManager>.Instance.PlaySE("正解");
				
				// Both buttons stay disabled after a match, so no further press changes the count,
				// which stays at 4.
				LeftBtn1Sprite.collider.enabled = false;
				RightBtn1Sprite.collider.enabled = false;
				CM.CharaSerifuChage("serifu_tenkey_open");
				OpenLamp1Sprite.SetSprite("tenkey_check_lamp_open");
				
				TenkeySS1Obj.SetActive(false);
				ShelfOpen1Obj.SetActive(true);
			}
			else
			{
				//Errorの音
				Singleton<SoundManager>.Instance.PlaySE("不正解");
				//答えの配列を初期化させる
				for(int i=0;i<BtnCheckCnt1.Length;i++)
				{
					BtnClearCnt1[i] = 0;
				}
				// The buttons are off during the one-second error display, so no press reaches the
				// cleared input before the lamp returns to off.
				LeftBtn1Sprite.collider.enabled = false;
				RightBtn1Sprite.collider.enabled = false;
				//入力値リセット
				BtnCnt1 = 0;
				CM.CharaSerifuChage("serifu_st1_box_error_up");
				ErrorLamp1Sprite.SetSprite("tenkey_check_lamp_error");
				yield return new WaitForSeconds(1);
				LeftBtn1Sprite.collider.enabled = true;
				RightBtn1Sprite.collider.enabled = true;
				ErrorLamp1Sprite.SetSprite("tenkey_check_lamp_off");
				Debug.Log("Error");
			}
			
			
		}
	}
	
	/////////////////////////////////////
	/// ボタン処理
	/////////////////////////////////////
	IEnumerator Btn2Action(int Num)
	{
		// Uses the same scheme as Btn1Action, but with six presses. For example, R, L, L, R, R, L
		// stores 2, 1, 1, 2, 2, 1 and matches.
		BtnCnt2 ++;
		
		//Buttonの音
		Singleton<SoundManager>.Instance.PlaySE("テンキー切り替え");
		
		//答えの配列にとりあえず回転させた値を入れる。
		BtnClearCnt2[BtnCnt2-1] = Num;
		
		//もし最終値なら
		if(BtnCnt2 == 6)
		{
			//答えを照らし合わせる
			if(BtnCheckCnt2[0] == BtnClearCnt2[0] 
			   && BtnCheckCnt2[1] == BtnClearCnt2[1]
			   && BtnCheckCnt2[2] == BtnClearCnt2[2]
			   && BtnCheckCnt2[3] == BtnClearCnt2[3]
			   && BtnCheckCnt2[4] == BtnClearCnt2[4]
			   && BtnCheckCnt2[5] == BtnClearCnt2[5])
			{
				//Okの音
				Singleton<SoundManager>.Instance.PlaySE("正解");
				
				LeftBtn2Sprite.collider.enabled = false;
				RightBtn2Sprite.collider.enabled = false;
				CM.CharaSerifuChage("serifu_tenkey_open");
				OpenLamp2Sprite.SetSprite("tenkey_check_lamp_open");
				TenkeySS2Obj.SetActive(false);
				ShelfOpen2Obj.SetActive(true);
				Debug.Log ("OK");
			}
			else
			{
				//Errorの音
				Singleton<SoundManager>.Instance.PlaySE("不正解");
				//答えの配列を初期化させる
				for(int i=0;i<BtnCheckCnt2.Length;i++)
				{
					BtnClearCnt2[i] = 0;
				}
				LeftBtn2Sprite.collider.enabled = false;
				RightBtn2Sprite.collider.enabled = false;
				//入力値リセット
				BtnCnt2 = 0;
				CM.CharaSerifuChage("serifu_st1_box_error_up");
				ErrorLamp2Sprite.SetSprite("tenkey_check_lamp_error");
				yield return new WaitForSeconds(1);
				LeftBtn2Sprite.collider.enabled = true;
				RightBtn2Sprite.collider.enabled = true;
				ErrorLamp2Sprite.SetSprite("tenkey_check_lamp_off");
				Debug.Log("Error");
			}
			
			
		}
	}
	///////////////////////////////////
	// ドアが開く
	// 今回はクリア
	///////////////////////////////////
	void DoorOpen()
	{
		// A raised key or a used key opens the door. FlgOk is sent before DoorMove, then the key
		// leaves the item view and its flags reset.
		if(KeyUseFlg == true || KeyUpFlg == true){	//鍵を使っていたら
			Door.SendMessage("FlgOk");				//動かしてOKフラグをたてる
			Door.SendMessage("DoorMove");				//ドアを動かすメッセージ送る
			IM.UseItemViewDisable("st1_key_up");
			KeyUseFlg = false;
			KeyUpFlg = false;
		}
	}
	
	////////////////////////////////////////////////////////
	/// こちらからのみ呼び出し
	/// アイテム使用処理の鍵フラグ管理
	////////////////////////////////////////////////////////
	public  void ItemUseFlgOff(string SpriteName)
	{
		// Returns the key or the phone to the none state, depending on which sprite name is
		// passed.
		if(SpriteName == "st1_key_up")
		{
			KeyUseFlg = false;
			KeyUpFlg = false;
		}
		if(SpriteName == "st10_phone_2_up")
		{
			PhoneUseFlg = false;
			PhoneUpFlg = false;
		}
	}
	
	
}
