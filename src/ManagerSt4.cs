/*
 * Runs a bath room where bath powder starts bubbles, popped bubbles respawn, and a three-digit
 * dial lock unlocks the door. UseItem cycles the powder flags, and AwaSet consumes the powder to
 * activate and play every bubble animation. BubbleAction pops one bubble, then restores and hides
 * it after two seconds. BubbleCnt schedules BubbleOn once three pops have been counted. The dial
 * lock wraps each digit within 0–9 and checks all three together when OK is pressed.
 */
using UnityEngine;
using System.Collections;

public class ManagerSt4 : MonoBehaviour {
	public BtnManager BM;
	public UiManager UM;
	public ItemManager IM;
	public CharacterManager CM;

	public GameObject Door;						//動かす時に参照するオブジェクト取得

	private bool PowderUseFlg = false;			//粉の使用状況判断
	private bool PowderUpFlg = false;			//粉の取得状況判断

	public tk2dSprite[] BubbleSprite;			//泡スプライト
	public Animation[] BubbleAnime;				//泡アニメ
	/// <summary>
	/// Pops since the last respawn; it is reset to 0 when BubbleOn is scheduled.
	/// </summary>
	private int BubbleCnt = 0;					//泡の割れたカウント

	/// <summary>
	/// Three digits, each 0–9, in step with NumSprite, UpBtnSprite and DownBtnSprite.
	/// </summary>
	private int[] BtnCnt = new int[3];			//各ボタンのカウント

	public tk2dSprite[] NumSprite;				//表示する数字スプライト
	public tk2dSprite[] UpBtnSprite;			//上ボタンのスプライト
	public tk2dSprite[] DownBtnSprite;			//下ボタンのスプライト
	public tk2dSprite OkBtnSprite;				//ﾁｪｯｸﾎﾞﾀﾝのスプライト
	public tk2dSprite OpenLampSprite;			//正解のランプ
	public tk2dSprite ErrorLampSprite;			//不正解のランプ
	public GameObject TenkeySSObj;				//テンキーを触ったときに出るセリフオブジェクト

	void Start () {

	}
	
	/// <summary>
	/// Same cycle as the other item flags: no flags, then Up set, then both set, then both cleared.
	/// </summary>
	private void UseItem (string SpriteName){
		if(SpriteName == "st4_bath_powder_up"){
			if(PowderUseFlg == false && PowderUpFlg == false){
				PowderUpFlg = true;
			}else if(PowderUseFlg == false && PowderUpFlg == true){
				PowderUseFlg = true;
			}else if(PowderUseFlg == true && PowderUpFlg == true){
				PowderUseFlg = false;
				PowderUpFlg = false;
			}
		}
	}

	private void GimmicAction (string GimmicName){
		if(GimmicName == "Bath"){
			AwaSet();
		}
		
		if(GimmicName == "BubbleGreen"){
			StartCoroutine(BubbleAction(0));
		}

		if(GimmicName == "BubbleRed"){
			StartCoroutine(BubbleAction(1));
		}

		if(GimmicName == "BubbleYellow"){
			StartCoroutine(BubbleAction(2));
		}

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
	}

	//上ボタンを押したときの処理
	private void BtnChangeUp (int Num){
		BtnCnt[Num] ++;
		
		SoundManager.Instance.PlaySE("テンキー切り替え");
		
		// Wraps 9 to 0 after the increment, so the sprite name stays within tenkey_n_0 to
		// tenkey_n_9.
		if(BtnCnt[Num] == 10){
			BtnCnt[Num] = 0;
		}
		
		NumSprite[Num].SetSprite("tenkey_n_"+BtnCnt[Num]);
	}
	
	//下ボタンを押したときの処理
	private void BtnChangeDown (int Num){
		BtnCnt[Num] --;
		
		SoundManager.Instance.PlaySE("テンキー切り替え");
		
		// Wraps 0 to 9 after the decrement.
		if(BtnCnt[Num] == -1){
			BtnCnt[Num] = 9;
		}
		
		NumSprite[Num].SetSprite("tenkey_n_"+BtnCnt[Num]);
	}
	
	//数字が正解か調べる
	private IEnumerator BtnCheck(){
		// On a match, the lock's colliders go off and Door receives FlgOk only.
		if(BtnCnt[0] == 8 && BtnCnt[1] == 6 && BtnCnt[2] == 2){
			
			SoundManager.Instance.PlaySE("正解");
			
			for(int a=0; a<BtnCnt.Length; a++){
				UpBtnSprite[a].collider.enabled = false;
				DownBtnSprite[a].collider.enabled = false;
			}
			
			OkBtnSprite.collider.enabled = false;
			
			TenkeySSObj.collider.enabled = false;
			
			Door.SendMessage("FlgOk");

			OpenLampSprite.SetSprite("tenkey_check_lamp_open");

			CM.CharaSerifuChage("serifu_tenkey_open");
		}else{
			SoundManager.Instance.PlaySE("不正解");

			// The OK button is off for the one-second error display, so checks can't overlap.
			OkBtnSprite.collider.enabled = false;
			
			CM.CharaSerifuChage("serifu_st1_box_error_up");
			
			ErrorLampSprite.SetSprite("tenkey_check_lamp_error");
			
			yield return new WaitForSeconds(1f);
			
			OkBtnSprite.collider.enabled = true;

			ErrorLampSprite.SetSprite("tenkey_check_lamp_off");
		}
	}

	//泡が出る処理
	private void AwaSet(){
		// Either flag counts as holding the powder; without it, the bath does nothing.
		if(PowderUseFlg == true || PowderUpFlg == true){

			for(int a = 0; a<BubbleAnime.Length; a++){
				BubbleAnime[a].gameObject.SetActive(true);
				BubbleAnime[a].Play();
			}
			
			IM.UseItemViewDisable("st4_bath_powder_up");
			
			PowderUseFlg = false;
			PowderUpFlg = false;
		}
	}

	//泡が割れたときにアニメーションを切り替える処理
	private IEnumerator BubbleAction(int Num){
		// The count rises at once but is tested only after the two-second wait. If all three
		// bubbles pop within two seconds, the first coroutine to finish sees 3, schedules BubbleOn
		// and resets to 0. The later coroutines then see 0 and schedule nothing.
		BubbleCnt++;

		if(Num == 0){
			SoundManager.Instance.PlaySE("風船割れる音");

			BubbleSprite[0].SetSprite("st4_bubble_green_break");
			// The collider is off while the break sprite shows, so the same bubble can't be popped
			// twice during the wait.
			BubbleSprite[0].collider.enabled = false;
			
			yield return new WaitForSeconds(2f);
			
			BubbleSprite[0].SetSprite("st4_bubble_green");
			BubbleSprite[0].collider.enabled = true;
			
			BubbleAnime[0].Stop();
			// The sprite is restored before hiding, so a respawned bubble shows its whole sprite
			// again.
			BubbleSprite[0].gameObject.SetActive(false);
			
			if(BubbleCnt == 3){
				// The respawn comes 2.5 seconds after this bubble is hidden, which is about 4.5
				// seconds after its pop.
				Invoke("BubbleOn",2.5f);
				BubbleCnt = 0;
			}
		}

		if(Num == 1){
			SoundManager.Instance.PlaySE("風船割れる音");

			BubbleSprite[1].SetSprite("st4_bubble_red_break");
			BubbleSprite[1].collider.enabled = false;
			
			yield return new WaitForSeconds(2f);
			
			BubbleSprite[1].SetSprite("st4_bubble_red");
			BubbleSprite[1].collider.enabled = true;
			
			BubbleAnime[1].Stop();
			BubbleSprite[1].gameObject.SetActive(false);
			
			if(BubbleCnt == 3){
				Invoke("BubbleOn",2.5f);
				BubbleCnt = 0;
			}
		}

		if(Num == 2){
			SoundManager.Instance.PlaySE("風船割れる音");
			
			BubbleSprite[2].SetSprite("st4_bubble_yellow_break");
			BubbleSprite[2].collider.enabled = false;
			
			yield return new WaitForSeconds(2f);
			
			BubbleSprite[2].SetSprite("st4_bubble_yellow");
			BubbleSprite[2].collider.enabled = true;
			
			BubbleAnime[2].Stop();
			BubbleSprite[2].gameObject.SetActive(false);
			
			if(BubbleCnt == 3){
				Invoke("BubbleOn",2.5f);
				BubbleCnt = 0;
			}
		}
	}

	/// <summary>
	/// Reactivates and replays every bubble animation as AwaSet does, but without needing powder.
	/// </summary>
	private void BubbleOn(){
		for(int a = 0; a<BubbleAnime.Length; a++){
			BubbleAnime[a].gameObject.SetActive(true);
			BubbleAnime[a].Play();
		}
	}

	public void ItemUseFlgOff(string SpriteName){
	}
}
