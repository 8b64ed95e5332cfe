/*
 * Runs one stage's box-and-key puzzle. Gimmick names and item sprite names arrive as strings, and
 * each string is matched to a reaction. Three digit buttons each cycle through 0–9. When they read
 * 5, 4, 3, the buttons lock, the wall hides and the box can be tapped. Opening the box reveals the
 * key, and the key's held state then lets the door open.
 */
using UnityEngine;
using System.Collections;

public class ManagerSt1 : MonoBehaviour
{
	public BtnManager BM;			// 定義
	public UiManager  UM;			// 定義
	public ItemManager IM;			// 定義
	public CharacterManager CM;		// 定義

	public GameObject Door;			// 定義

	bool KeyUseFlg;					// カギがあるか
	bool KeyUpFlg;					// カギがあるか(持ち上げた時)

	public tk2dSprite BoxUpSprite;			//宝箱アップ
	public tk2dSprite BoxSSSprite;			//宝箱SS
	public tk2dSprite KeyUpSprite;			//鍵アップ
	public tk2dSprite KeySSSprite;			//鍵SS
	public tk2dSprite[] BtnSprite;
	public tk2dSprite[] LampSprite;
	public tk2dSprite[] BtnNumSprite;
	public GameObject[] BtnNumBaseObj;
	int BtnCnt;
	bool BoxOkFlg;		//解除に成功したかどうか
	public tk2dSprite WallSprite;

	int[] BtnCheckCnt = new int[3];
	int[] BtnClearCnt = {5,4,3};

	// Use this for initialization
	void Start ()
	{
	}

	/////////////////////////////////////
	// こちらからのみ呼び出し
	// アイテム使用処理
	/////////////////////////////////////
	void UseItem(string SpriteName){	//鍵が触られたら
		// Each touch of the key moves it through a cycle: none, then raised (KeyUpFlg only), then
		// used (both flags), then none again. If only KeyUseFlg is set, no branch matches and the
		// state stays as it is.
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
	}

	/////////////////////////////////////
	// こちらからのみ呼び出し
	// ギミック発動時
	/////////////////////////////////////
	void GimmicAction(string GimmicName){
		//二回目以降の箱操作するとき
		if(GimmicName == "BoxSS")
		{
			// Only a solved code in BtnAction sets BoxOkFlg, so this chooses the locked line or
			// the opened line.
			if(!BoxOkFlg)
			{
				CM.CharaSerifuChage("serifu_st1_box_close_up");
			}
			else if(BoxOkFlg)
			{
				CM.CharaSerifuChage("serifu_st1_box_open_up");
			}
		}

		if(GimmicName == "Btn1")
		{
			StartCoroutine(BtnAction(0));
		}

		if(GimmicName == "Btn2")
		{
			StartCoroutine(BtnAction(1));
		}

		if(GimmicName == "Btn3")
		{
			StartCoroutine(BtnAction(2));
		}

		if(GimmicName == "BoxUp")
		{
			BoxOpen();
		}

		if(GimmicName == "Door"){	//扉だったら
			DoorOpen();
		}

		if(GimmicName == "Item1"){
			KeySSSprite.gameObject.SetActive(false);
		}

	}

	/////////////////////////////////////
	/// ボタン処理
	/////////////////////////////////////
	IEnumerator BtnAction(int Num)
	{
		BtnCnt ++;

		//Buttonの音
		Singleton<SoundManager>.Instance.PlaySE("テンキー切り替え");

		//ボタンの制御
		BtnCheckCnt[Num]++;
		// Digits only count up and wrap from 9 to 0. A button that has gone past its target needs
		// the rest of the ten presses. For example, button 1 at 6 needs nine more presses to reach
		// 5.
		if(BtnCheckCnt[Num] == 10)
		{
			BtnCheckCnt[Num] = 0;
		}
		BtnNumSprite[Num].SetSprite("tenkey_n_"+BtnCheckCnt[Num]);

		//答えの照らし合わせ
		if(BtnCheckCnt[0] == BtnClearCnt[0] && BtnCheckCnt[1] == BtnClearCnt[1] && BtnCheckCnt[2] == BtnClearCnt[2])
		{
			//正解の音
			Singleton<SoundManager>.Instance.PlaySE("正解");

			// The loop bound is BtnSprite.Length, and the same index is used for LampSprite, so
			// LampSprite needs at least as many entries.
			for(int i=0;i<BtnSprite.Length;i++)
			{
				BtnSprite[i].collider.enabled = false;
				LampSprite[i].SetSprite("st1_check_lamp_on");
			}

			//ギミック解除
			BoxUpSprite.collider.enabled = true;
			WallSprite.renderer.enabled = false;
			CM.CharaSerifuChage("serifu_st1_box_open_up");
			BoxOkFlg = true;
		}

		// There is no wait anywhere in the body, so all of it runs inside the StartCoroutine call.
		yield break;
	}
	/////////////////////////////////////
	// 宝箱が開く処理
	/////////////////////////////////////
	void BoxOpen(){
		//宝箱開く音
		Singleton<SoundManager>.Instance.PlaySE("宝箱が開く音");

		//宝箱
		BoxUpSprite.SetSprite("st1_box_open_up");
		BoxUpSprite.collider.enabled = false;
		BoxSSSprite.SetSprite("st1_box_open_ss");

		// The loop bound is the three entries of BtnCheckCnt, so BtnSprite, LampSprite and
		// BtnNumBaseObj each need at least three entries.
		for(int i=0;i<BtnCheckCnt.Length;i++)
		{
			BtnSprite[i].renderer.enabled = false;
			LampSprite[i].renderer.enabled = false;
			BtnNumBaseObj[i].SetActive(false);
		}

		KeyUpSprite.gameObject.SetActive(true);
		KeySSSprite.gameObject.SetActive(true);
	}

	/////////////////////////////////////
	// ドアが開く
	// 今回はクリア
	/////////////////////////////////////
	void DoorOpen(){
		// A raised key or a used key both count. The door gets FlgOk before DoorMove. The key then
		// leaves the item view and both flags return to the none state.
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
	public  void ItemUseFlgOff(string SpriteName){
		if(SpriteName == "st1_key_up")
		{
			KeyUseFlg = false;
			KeyUpFlg = false;
		}
	}
}
