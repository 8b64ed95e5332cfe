/*
 * Runs this stage's gimmicks from name strings: key uses set flags that DoorOpen needs before
 * moving the door, the picture changes the character's line, and balloons step up and down 30
 * units per tap until a height pattern starts KeyDrop, which pops them and shows the key.
 */
using UnityEngine;
using System.Collections;

public class ManagerSt9 : MonoBehaviour {

	public BtnManager BM;
	public UiManager UM;
	public ItemManager IM;

	public GameObject Door;
	bool KeyUseFlg = false;
	bool KeyUpFlg = false;

	public tk2dSprite[] BalloonSprite;
	bool[] BalloonPosFlg = new bool[4];
	/// <summary>
	/// Steps each balloon has risen, 0 to 3; the matching BalloonPosFlg is true while that balloon
	/// heads back down.
	/// </summary>
	int[] BalloonPosCnt = new int[4];

	public Animation KeyDropAnime;

	public CharacterManager CM;

	void Start () {
	
	}
	//アイテム使用
	void UseItem(string SpriteName){
		if(SpriteName == "st1_key_up"){
			// Uses cycle through none, raised, both set, then none again; DoorOpen accepts either
			// flag, so one use is enough.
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
	//ギミック動作
	void GimmicAction(string GimmicName){
		if(GimmicName == "Door"){
			DoorOpen();
		}
		if(GimmicName == "Picture1"){
			CM.CharaSerifuChage("serifu_st9_picture_graph_up");
		}
		if(GimmicName == "Balloon1"){
			BalloonAction(0);
		}
		if(GimmicName == "Balloon2"){
			BalloonAction(1);
		}
		if(GimmicName == "Balloon3"){
			BalloonAction(2);
		}
		if(GimmicName == "Balloon4"){
			BalloonAction(3);
		}

	}
	//風船
	void BalloonAction(int Num){
		if(BalloonPosFlg[Num] == false){
			BalloonPosCnt[Num] ++;
			// Taps are ignored during the 0.5 s tween, which keeps the step count and the position
			// in step.
			BalloonSprite[Num].collider.enabled = false;
			Go.to( BalloonSprite[Num].transform, 0.5f, new GoTweenConfig()
			      .position( new Vector3( BalloonSprite[Num].transform.localPosition.x,BalloonSprite[Num].transform.localPosition.y + 30,BalloonSprite[Num].transform.localPosition.z ), false )
			      .onComplete( c => { BalloonSprite[Num].collider.enabled = true;} ));
			// Example: three taps take the count 0, 1, 2, 3 and flip the direction, so a fourth
			// tap brings it back to 2.
			if(BalloonPosCnt[Num] == 3){
				BalloonPosFlg[Num] = true;
			}
		}else if(BalloonPosFlg[Num] == true){
			BalloonPosCnt[Num] --;
			BalloonSprite[Num].collider.enabled = false;
			Go.to( BalloonSprite[Num].transform, 0.5f, new GoTweenConfig()
			      .position( new Vector3( BalloonSprite[Num].transform.localPosition.x,BalloonSprite[Num].transform.localPosition.y - 30,BalloonSprite[Num].transform.localPosition.z ), false )
			      .onComplete( c => { BalloonSprite[Num].collider.enabled = true;} ));
			if(BalloonPosCnt[Num] == 0){
				BalloonPosFlg[Num] = false;
			}
		}

		// Target steps for each balloon, checked after every tap against the counts just updated
		// above.
		if(BalloonPosCnt[0] == 1 && BalloonPosCnt[1] == 3 && BalloonPosCnt[2] == 0 && BalloonPosCnt[3] == 2){
			StartCoroutine("KeyDrop");
		}
	}

	IEnumerator KeyDrop(){

		yield return new WaitForSeconds (1.0f);

		SoundManager.Instance.PlaySE ("風船割れる音");

		// Both loops index BalloonSprite by the count array's length, so the sprite array needs at
		// least four entries.
		for (int i = 0; i < BalloonPosCnt.Length; i++) {
			BalloonSprite[i].collider.enabled = false;
			BalloonSprite[i].SetSprite("st2_balloon_break");
		}

		yield return new WaitForSeconds (1.0f);

		for (int i = 0; i < BalloonPosCnt.Length; i++) {
			BalloonSprite[i].renderer.enabled = false;
		}

		KeyDropAnime.gameObject.SetActive (true);

		KeyDropAnime.Play ();
	}
	//ドア動作
	void DoorOpen(){
		if(KeyUseFlg == true || KeyUpFlg == true){
			this.Door.SendMessage("FlgOk");
			this.Door.SendMessage("DoorMove");
			IM.UseItemViewDisable("st1_key_up");
			KeyUseFlg = false;
			KeyUpFlg = false;
		}
	}


}
