/*
 * Controls a room with three item-gated gimmicks: a screwed box, a shelf that needs a handle, and
 * a key door. UseItem cycles each item's Use/Up flag pair, and the action methods accept either
 * flag as holding the item. Both screws must come out with the driver before BoxUp's collider is
 * enabled and the box can open to reveal Item1Obj. Fitting the handle enables ShelfUp, and opening
 * the shelf reveals Item3Obj. Each used item is removed from the item view and its flags are
 * cleared; ItemUseFlgOff clears them on request.
 */
using UnityEngine;

public class ManagerSt3 : MonoBehaviour {
	public BtnManager BM;
	public UiManager UM;
	public ItemManager IM;
	public CharacterManager CM;

	public GameObject Door;								//動かす時に参照するオブジェクト取得

	private bool KeyUseFlg = false;						//鍵の使用状況判断
	private bool KeyUpFlg = false;						//鍵の取得状況判断

	private bool HandleUseFlg = false;					//取っ手の使用状況判断
	private bool HandleUpFlg = false;					//取っ手の取得状況判断

	private bool DriverUseFlg = false;					//スクリュードライバーの使用状況判断
	private bool DriverUpFlg = false;					//スクリュードライバーの取得状況判断

	/// <summary>
	/// One entry per screw. The box unlocks only when both are true, and the screws can be removed
	/// in any order.
	/// </summary>
	private bool[] BoxOpenFlg = new bool[2];			//宝箱が開く判定

	public tk2dSprite[] BoxUpScrewSprite;				//宝箱の開いてるときのネジ
	public tk2dSprite[] BoxSSScrewSprite;				//宝箱の切り替えのネジ
	public tk2dSprite BoxUpSprite;						//宝箱ドア
	public GameObject Item1Obj;							//服のオブジェクトの格納

	public tk2dSprite ShelfUpSprite;					//すき間ドア
	public tk2dSprite ShelfHandleUpSprite;				//取っ手穴
	public tk2dSprite ShelfHandleSSSprite;				//取っ手穴切り替え
	public GameObject Item3Obj;							//服のオブジェクトの格納

	void Start () {

	}
	
	/// <summary>
	/// Every item follows the same three-step cycle: no flags, then Up set, then both set, then
	/// both cleared.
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

		if(SpriteName == "st3_driver_up"){
			if(DriverUseFlg == false && DriverUpFlg == false){
				DriverUpFlg = true;
			}else if(DriverUseFlg == false && DriverUpFlg == true){
				DriverUseFlg = true;
			}else if(DriverUseFlg == true && DriverUpFlg == true){
				DriverUseFlg = false;
				DriverUpFlg = false;
			}
		}
		
		if(SpriteName == "st3_handle_up"){
			if(HandleUseFlg == false && HandleUpFlg == false){
				HandleUpFlg = true;
			}else if(HandleUseFlg == false && HandleUpFlg == true){
				HandleUseFlg = true;
			}else if(HandleUseFlg == true && HandleUpFlg == true){
				HandleUseFlg = false;
				HandleUpFlg = false;
			}
		}
	}

	private void GimmicAction (string GimmicName){
		if(GimmicName == "Sofa"){
			CM.CharaSerifuChage("serifu_st3_sofa_up");
		}

		if(GimmicName == "BoxUpScrew1"){
			ScrewOpen(0);
		}

		if(GimmicName == "BoxUpScrew2"){
			ScrewOpen(1);
		}

		if(GimmicName == "BoxUp"){
			BoxOpen();
		}

		if(GimmicName == "Box"){
			// The line spoken depends on whether BoxUpSprite already shows the open-box sprite.
			if(BoxUpSprite.GetCurrentSpriteDef().name == "st3_box_open_up"){
				CM.CharaSerifuChage("serifu_st3_box_open_up");
			}else{
				CM.CharaSerifuChage("serifu_st1_box_close_up");
			}
		}

		if(GimmicName == "Shelf"){
			// Three cases follow from handle visibility and shelf state: handle fitted with the
			// shelf shut, no handle with the shelf shut, and shelf open with the handle hidden.
			// Handle shown with the shelf open gets no line, because ShelfOpen hides the handle in
			// the same step that opens the shelf.
			if(ShelfHandleUpSprite.renderer.enabled == true && ShelfUpSprite.GetCurrentSpriteDef().name != "st3_shelf_open_up"){
				CM.CharaSerifuChage("serifu_st3_shelf_open_up");
			}else if(ShelfHandleUpSprite.renderer.enabled == false && ShelfUpSprite.GetCurrentSpriteDef().name != "st3_shelf_open_up"){
				CM.CharaSerifuChage("serifu_st3_shelf_close_up");
			}else if(ShelfHandleUpSprite.renderer.enabled == false && ShelfUpSprite.GetCurrentSpriteDef().name == "st3_shelf_open_up"){
				CM.CharaSerifuChage("serifu_st3_sofa_up");
			}
		}

		if(GimmicName == "ShelfHandleUp"){
			ShelfHandleSet();
		}
		
		if(GimmicName == "ShelfUp"){
			ShelfOpen();
		}

		if(GimmicName == "Door"){
			DoorOpen();
		}
	}

	//棚を開ける処理
	private void ShelfOpen(){
		// There is no item check here. In this class, ShelfUp's collider is enabled only by
		// ShelfHandleSet, and it is switched off again below once the shelf opens.
		SoundManager.Instance.PlaySE("宝箱が開く音");
		ShelfHandleUpSprite.renderer.enabled = false;
		ShelfUpSprite.SetSprite("st3_shelf_open_up");
		ShelfUpSprite.collider.enabled = false;

		// The handle's flags are cleared again here, although ShelfHandleSet has already cleared
		// them.
		IM.UseItemViewDisable("st3_handle_up");

		HandleUseFlg = false;
		HandleUpFlg = false;
		
		Item3Obj.SetActive(true);

		CM.CharaSerifuChage("serifu_st3_sofa_up");
	}

	//棚に取っ手をはめる処理
	private void ShelfHandleSet(){
		if(HandleUseFlg == true || HandleUpFlg == true){

			SoundManager.Instance.PlaySE("とってをはめる音");

			// The handle's own collider is turned off so it can't be fitted twice, and ShelfUp
			// becomes clickable.
			ShelfHandleUpSprite.renderer.enabled = true;
			ShelfHandleUpSprite.collider.enabled = false;
			ShelfHandleSSSprite.renderer.enabled = true;

			ShelfUpSprite.collider.enabled = true;

			CM.CharaSerifuChage("serifu_st3_shelf_open_up");

			HandleUseFlg = false;
			HandleUpFlg = false;
		}
	}
	
	//宝箱を開ける処理
	private void BoxOpen(){
		SoundManager.Instance.PlaySE("宝箱が開く音");
		
		// The collider goes off first, so the box can open only once.
		BoxUpSprite.collider.enabled = false;
		BoxUpSprite.SetSprite("st3_box_open_up");
		
		Item1Obj.SetActive(true);

		CM.CharaSerifuChage("serifu_st3_box_open_up");
	}

	//宝箱をネジを開ける処理
	private void ScrewOpen(int Num){
		// The driver stays held until both screws are out; after the first screw, its flags remain
		// set.
		if(DriverUseFlg == true || DriverUpFlg == true){

			SoundManager.Instance.PlaySE("ネジが外れる音");

			BoxUpScrewSprite[Num].SetActive(false);
			BoxSSScrewSprite[Num].SetActive(false);
			
			BoxOpenFlg[Num] = true;
			
			// Only the second screw removal reaches this branch, and it then uses up the driver.
			if(BoxOpenFlg[0] == true && BoxOpenFlg[1] == true){
				BoxUpSprite.collider.enabled = true;
				
				IM.UseItemViewDisable("st3_driver_up");
				
				DriverUseFlg = false;
				DriverUpFlg = false;
			}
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

	/// <summary>
	/// Clears both flags of the named item; any other name changes nothing.
	/// </summary>
	public void ItemUseFlgOff(string SpriteName){
		if(SpriteName == "st1_key_up"){
			KeyUseFlg = false;
			KeyUpFlg = false;
		}

		if(SpriteName == "st3_driver_up"){
			DriverUseFlg = false;
			DriverUpFlg = false;
		}

		if(SpriteName == "st3_handle_up"){
			HandleUseFlg = false;
			HandleUpFlg = false;
		}
	}
}
