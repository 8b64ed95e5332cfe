/*
 * Controls the character face and dialogue strip shown during zoomed views. Start finds the
 * Character, CalvadexSerifuEyes and CalvadexSerifu sprites by name and hides the face object.
 * After that, CharaFaceOn and CharaFaceOff toggle the face when BtnManager opens or closes a zoom.
 * CharaFaceChange and CharaSerifuChage apply a sprite name only if it is in their fixed lists and
 * log any other.
 */
#pragma warning disable 414
using UnityEngine;
using System.Collections.Generic;

// キャラクター表情管理用
public class CharacterManager : MonoBehaviour {
	
	/// <summary>
	/// These fields are public, but Start reassigns each by name lookup, so values set in the
	/// Inspector are replaced.
	/// </summary>
	public GameObject CharaFaceObj;					//キャラの顔オブジェクトを格納
	public tk2dSprite CharacterSprite;				//キャラのスプライト情報
	public tk2dSprite CharacterFaceSprite;			//キャラの表情のみの情報
	
	public tk2dSprite CharaSerifuSprite;			//キャラのセリフ帯に表示するもの

    private static Dictionary<string, int> FaceIndexMap;

    private static Dictionary<string, int> DiaryIndexMap;	//ここからはDiaryCange用のもの

    // Use this for initialization
    void Start () {
		//初期表示はすべて非表示
		CharaFaceObj = GameObject.Find("Character");			//キャラの顔を取得する
		// Looks up the same "Character" object as CharaFaceObj, so both refer to one GameObject.
		CharacterSprite = GameObject.Find("Character").GetComponent<tk2dSprite>();			//Charaの情報を格納することで、表情の変換を行いたい
		CharacterFaceSprite = GameObject.Find("CalvadexSerifuEyes").GetComponent<tk2dSprite>();
		
		CharaSerifuSprite = GameObject.Find("CalvadexSerifu").GetComponent<tk2dSprite>();			//セリフ用マスクのためにあるやつ
		
		// The face starts hidden. A CharaFaceOn call before this Start runs would be undone here.
		CharaFaceObj.SetActive(false);
	}
	
	/// <summary>
	/// Only changes the face's active state. The sprites shown stay as the change methods last set
	/// them.
	/// </summary>
	public void CharaFaceOn(){		//アップスクリーン状態時にキャラの顔を表示させる
		CharaFaceObj.SetActive(true);					//タップを信じて、アップスクリーン状態にする
	}
	public void CharaFaceOff(){		//アップスクリーン状態解除時にキャラの顔を非表示にする
		CharaFaceObj.SetActive(false);					//タップを信じて、アップスクリーン状態解除にする
	}

	//引き出しステージだけに簡単月英寺,Switch分を除く
	public void CharaFaceChange(string SpriteName)
	{
		//次のTOP画像を決める...カタカナだと動作しない
		switch(SpriteName)
		{
		//カタカナに変更したらなぜか動作しなかったので、自己チュンだけど表情差分はローマ字にする
		case "1_face_1":	CharacterFaceSprite.SetSprite(SpriteName);break;


		// Only "1_face_1" is applied to the eyes sprite. Any other name leaves the face unchanged
		// and is logged.
		default:Debug.Log("NoSprite");break;	//SpriteFIleの中にあるチェックを行う
		}
	}

	//セリフ変更を行う
	public void CharaSerifuChage(string SpriteName)
	{
        // Every requested name is logged, so an unlisted name is logged twice: here and in the
        // default case.
        Debug.Log(SpriteName);
		// Every case passes the name through unchanged, so the list only decides which names are
		// accepted. A new dialogue sprite needs its own case line.
		switch(SpriteName)
		{
		case "serifu_st1_box_close_up": CharaSerifuSprite.SetSprite(SpriteName);break;
		case "serifu_st1_box_open_up": CharaSerifuSprite.SetSprite(SpriteName);break;
		case "serifu_st1_key_up": CharaSerifuSprite.SetSprite(SpriteName);break;
		case "serifu_st1_box_error_up": CharaSerifuSprite.SetSprite(SpriteName);break;
		case "serifu_st2_darts_up": CharaSerifuSprite.SetSprite(SpriteName);break;
		case "serifu_st3_driver_up": CharaSerifuSprite.SetSprite(SpriteName);break;
		case "serifu_st3_handle_up": CharaSerifuSprite.SetSprite(SpriteName);break;
		case "serifu_st3_shelf_close_up": CharaSerifuSprite.SetSprite(SpriteName);break;
		case "serifu_st3_shelf_open_up": CharaSerifuSprite.SetSprite(SpriteName);break;
		case "serifu_st3_sofa_up": CharaSerifuSprite.SetSprite(SpriteName);break;
		case "serifu_st3_box_open_up": CharaSerifuSprite.SetSprite(SpriteName);break;
		case "serifu_tenkey_up": CharaSerifuSprite.SetSprite(SpriteName);break;
		case "serifu_tenkey_open": CharaSerifuSprite.SetSprite(SpriteName);break;
		case "serifu_st4_bath_powder_up": CharaSerifuSprite.SetSprite(SpriteName);break;
		case "serifu_st5_key_up": CharaSerifuSprite.SetSprite(SpriteName);break;
		case "serifu_st6_brush_up": CharaSerifuSprite.SetSprite(SpriteName);break;
		case "serifu_st6_memo_up": CharaSerifuSprite.SetSprite(SpriteName);break;
		case "serifu_st6_no_dirt": CharaSerifuSprite.SetSprite(SpriteName);break;
		case "serifu_st8_battery_up": CharaSerifuSprite.SetSprite(SpriteName);break;
		case "serifu_st8_clock_up": CharaSerifuSprite.SetSprite(SpriteName);break;
		case "serifu_st8_clock_up_2": CharaSerifuSprite.SetSprite(SpriteName);break;
		case "serifu_st9_picture_graph_up": CharaSerifuSprite.SetSprite(SpriteName);break;
		case "serifu_st10_donut_up": CharaSerifuSprite.SetSprite(SpriteName);break;
		case "serifu_st10_phone_2_up": CharaSerifuSprite.SetSprite(SpriteName);break;
		case "serifu_st11_tenkey_open": CharaSerifuSprite.SetSprite(SpriteName);break;
		case "serifu_st11_usa_up": CharaSerifuSprite.SetSprite(SpriteName);break;
		case "serifu_st12_cake_up": CharaSerifuSprite.SetSprite(SpriteName);break;
		case "serifu_st12_panel_on_stick": CharaSerifuSprite.SetSprite(SpriteName);break;
		case "serifu_st12_panel_open": CharaSerifuSprite.SetSprite(SpriteName);break;
		case "serifu_st12_panel_up": CharaSerifuSprite.SetSprite(SpriteName);break;
		case "serifu_st12_stick_up": CharaSerifuSprite.SetSprite(SpriteName);break;
		case "serifu_st13_shampoo_up": CharaSerifuSprite.SetSprite(SpriteName);break;
		case "serifu_st14_picture_up": CharaSerifuSprite.SetSprite(SpriteName);break;
		case "serifu_st15_book_up_open": CharaSerifuSprite.SetSprite(SpriteName);break;
		case "serifu_st15_book_up": CharaSerifuSprite.SetSprite(SpriteName);break;
		case "serifu_st16_ring_up": CharaSerifuSprite.SetSprite(SpriteName);break;
		case "serifu_st17_hint_up": CharaSerifuSprite.SetSprite(SpriteName);break;
		case "serifu_st17_memo_up": CharaSerifuSprite.SetSprite(SpriteName);break;
		case "serifu_st18_bucket_up_water": CharaSerifuSprite.SetSprite(SpriteName);break;
		case "serifu_st18_bucket_up": CharaSerifuSprite.SetSprite(SpriteName);break;
		case "serifu_st18_hint_memo_up": CharaSerifuSprite.SetSprite(SpriteName);break;
		case "serifu_st19_mirror_up": CharaSerifuSprite.SetSprite(SpriteName);break;
		case "serifu_st20_tv_up": CharaSerifuSprite.SetSprite(SpriteName);break;
		case "serifu_st20_window_up": CharaSerifuSprite.SetSprite(SpriteName);break;

		// Unlisted names leave the dialogue sprite as it was.
		default:Debug.Log("NoSprite:" + SpriteName);break;	//SpriteFIleの中にあるチェックを行う
		}
	}
}
