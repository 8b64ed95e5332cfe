/*
 * Handles a room with a balloon and a locked door, each needing one carried item. UseItem moves
 * each item's pair of flags through a three-step cycle, and BalloonAction and DoorOpen treat
 * either flag being set as holding the item. Popping the balloon plays the key animation, and
 * opening the door sends FlgOk then DoorMove to Door. Both actions remove the item from the item
 * view and clear its flags, as ItemUseFlgOff does when called from outside.
 */
using UnityEngine;
using System.Collections;

public class ManagerSt2 : MonoBehaviour {
	public BtnManager BM;
	public UiManager UM;
	public ItemManager IM;
	public CharacterManager CM;

	public GameObject Door;								//動かす時に参照するオブジェクト取得

	private bool KeyUseFlg = false;						//鍵の使用状況判断
	private bool KeyUpFlg = false;						//鍵の取得状況判断
	private bool DartsUseFlg = false;					//ダーツの使用状況判断
	private bool DartsUpFlg = false;					//ダーツの取得状況判断

	public tk2dSprite BalloonSprite;					//固定の風船スプライト
	public tk2dSprite BalloonBreakSprite;				//壊れた時の風船スプライト
	public Animation KeyAnime;							//紙飛行機が出るアニメ

	void Start () {

	}

	/// <summary>
	/// Each call advances one step: with neither flag set, Up is set; with only Up set, both are
	/// set; with both set, both are cleared. This method never produces a state with only Use set.
	/// </summary>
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
		
		if(SpriteName == "st2_darts_up"){
			if(DartsUseFlg == false && DartsUpFlg == false){
				DartsUpFlg = true;
			}else if(DartsUseFlg == false && DartsUpFlg == true){
				DartsUseFlg = true;
			}else if(DartsUseFlg == true && DartsUpFlg == true){
				DartsUseFlg = false;
				DartsUpFlg = false;
			}
		}
	}

	private void GimmicAction (string GimmicName){
		if(GimmicName == "Door"){
			DoorOpen();
		}
		
		if(GimmicName == "Balloon"){
			StartCoroutine("BalloonAction");
		}
	}

	//ダーツがあったら風船が割れる処理
	private IEnumerator BalloonAction(){
		// Without darts nothing happens, and the balloon's collider stays on.
		if(DartsUseFlg == true || DartsUpFlg == true){
			SoundManager.Instance.PlaySE("風船割れる音");
			
			IM.UseItemViewDisable("st2_darts_up");
			
			DartsUseFlg = false;
			DartsUpFlg = false;
			
			BalloonSprite.renderer.enabled = false;
			BalloonSprite.collider.enabled = false;
			BalloonBreakSprite.renderer.enabled = true;
			
			KeyAnime.gameObject.SetActive(true);
			KeyAnime.Play();
			
			// The broken-balloon sprite shows for one second and is then hidden, while the key
			// animation keeps running.
			yield return new WaitForSeconds(1f);
			
			BalloonBreakSprite.renderer.enabled = false;
			
			StopCoroutine("BalloonAction");
		}
	}

	//ドアをあける処理
	private void DoorOpen(){
		// Either flag counts as holding the key, so the door opens on the first or the second tap
		// of the cycle.
		if(KeyUseFlg == true || KeyUpFlg == true){
			Door.SendMessage("FlgOk");
			Door.SendMessage("DoorMove");
			
			IM.UseItemViewDisable("st1_key_up");
			
			KeyUseFlg = false;
			KeyUpFlg = false;
		}
	}

	public void ItemUseFlgOff(string SpriteName){
		if(SpriteName == "st1_key_up"){
			KeyUseFlg = false;
			KeyUpFlg = false;
		}
		
		if(SpriteName == "st2_darts_up"){
			DartsUseFlg = false;
			DartsUpFlg = false;
		}
	}
}
