/*
 * Drives a three-moon rotation puzzle and a key-locked door. Each tap on a moon turns its sprite a
 * quarter turn and advances its counter mod 4. Once the counters match the target pattern, the
 * moons are locked and three window sprites fade in. The door opens only while either key flag is
 * set, sending FlgOk and DoorMove to Door. GoAlpha0 and GoAlpha255 are frame-by-frame fades with
 * an optional callback.
 */
using UnityEngine;
using System.Collections;
using System;

public class ManagerSt20 : MonoBehaviour {
	public BtnManager BM;
	public UiManager UM;
	public ItemManager IM;
	public CharacterManager CM;

	public GameObject Door;						//開けるドアの格納

	private bool KeyUseFlg = false;				//鍵の使用状況判断
	private bool KeyUpFlg = false;				//鍵の取得状況判断

	/// <summary>
	/// Quarter turns made by each moon, kept within 0–3, in step with that sprite's z rotation.
	/// </summary>
	private int[] MoonCnt = new int[3];		//月のカウント

	public tk2dSprite[] MoonSprite;
	public tk2dSprite[] WindowSprite;

	void Start () {
	}

	private void UseItem (string SpriteName){
		if(SpriteName == "st1_key_up"){
			if(KeyUseFlg == false && KeyUpFlg == false){
				KeyUpFlg = true;
			}else if(KeyUseFlg == false && KeyUpFlg == true){
				KeyUseFlg = true;
			}else if(KeyUseFlg == true && KeyUpFlg == true){
				KeyUseFlg = false;
				KeyUpFlg = false;
			}
		}
	}
	
	private void GimmicAction (string GimmicName){
		if(GimmicName == "Moon1"){
			MoonAction(0);
		}
		if(GimmicName == "Moon2"){
			MoonAction(1);
		}
		if(GimmicName == "Moon3"){
			MoonAction(2);
		}
		
		if(GimmicName == "Window"){
			CM.CharaSerifuChage("serifu_st20_window_up");
		}
		
		if(GimmicName == "TV"){
			CM.CharaSerifuChage("serifu_st20_tv_up");
		}
		
		if(GimmicName == "Door"){
			DoorOpen();
		}
	}

	//月を動かす処理
	private void MoonAction(int Num){
		MoonCnt[Num] ++;

		SoundManager.Instance.PlaySE("テンキー切り替え");

		// Four quarter turns make a full turn, so the counter wraps to 0 while the sprite keeps
		// adding 90 degrees.
		if(MoonCnt[Num] == 4){
			MoonCnt[Num] = 0;
		}

		MoonSprite[Num].transform.eulerAngles = new Vector3(0,0,MoonSprite[Num].transform.eulerAngles.z + 90.0f);

		// This is checked after every tap. From the start state, tapping Moon2 once and Moon3
		// twice gives 0, 1, 2.
		if(MoonCnt[0] == 0 && MoonCnt[1] == 1 && MoonCnt[2] == 2){
			for(int a = 0; a<MoonCnt.Length; a++){
				MoonSprite[a].collider.enabled = false;
			}

			// Only the first window's collider is enabled, and only after its fade has finished.
			StartCoroutine(GoAlpha255(WindowSprite[0],1,()=>{
				WindowSprite[0].collider.enabled = true;
			}));
			
			StartCoroutine(GoAlpha255(WindowSprite[1],1,()=>{
			}));
			
			StartCoroutine(GoAlpha255(WindowSprite[2],1,()=>{
			}));	
		}
	}

	//ドアをあける処理
	private void DoorOpen(){
		if(KeyUseFlg == true || KeyUpFlg == true){
			Door.SendMessage("FlgOk");
			Door.SendMessage("DoorMove");
			
			IM.UseItemViewDisable("st1_key_up");
			
			KeyUseFlg = false;
			KeyUpFlg = false;
		}
	}

	//引数 : sprite,  sec秒後に消える, cb
	public IEnumerator GoAlpha0(tk2dSprite sprite, float sec, Action cb){
		
		float aTime = 0;
		
		while(aTime < sec){
			// Elapsed time is halved, so the fade lasts about 2 × sec seconds; with sec = 1, that
			// is about two seconds. If sec is 0 or less, the loop is skipped and cb runs at once.
			aTime += Time.deltaTime/2;
			sprite.color = new Color(sprite.color.r,sprite.color.g,sprite.color.b, 1-aTime/sec);
			
			// yield return 0 resumes the fade on the next frame.
			yield return 0;
		}
		
		if(cb != null){
			cb();
		}
		
		yield return 0;
	}
	
	//引数 : sprite,  sec秒後に出る, cb
	public IEnumerator GoAlpha255(tk2dSprite sprite, float sec, Action cb){
		
		float aTime = 0;
		
		while(aTime < sec){
			aTime += Time.deltaTime/2;
			
			// Alpha rises from near 0 toward 1 while the sprite's colour channels stay the same.
			sprite.color = new Color(sprite.color.r,sprite.color.g,sprite.color.b,aTime/sec);

			yield return 0;
		}
		
		if(cb != null){
			cb();
		}
		
		yield return 0;
	}
}
