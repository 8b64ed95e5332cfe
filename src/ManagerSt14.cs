/*
 * Runs a five-digit up/down lock and a key-opened door. BtnChangeUp and BtnChangeDown keep each
 * digit of BtnCnt in 1..10 and show its sprite. BtnCheck compares the digits on OK. On a match it
 * locks the keypad and, after half a second, hands BM the keypad and box names. UseItem steps two
 * key flags, and DoorOpen needs either flag set before it opens the door and clears them.
 */
using UnityEngine;
using System.Collections;

public class ManagerSt14 : MonoBehaviour {

	public BtnManager BM;					//BtnManagerの宣言
	public UiManager UM;					//UiManagerの宣言
	public ItemManager IM;					//ItemManagerの宣言
	public CharacterManager CM;				//CharacterManagerの宣言

	public GameObject Door;					//扉を宣言

	/// <summary>
	/// One value per digit wheel, indices 0 to 4 matching UpBtn1 to UpBtn5, DownBtn1 to DownBtn5
	/// and NumSprite. Each value starts at 1.
	/// </summary>
	private int[] BtnCnt = new int[]{1,1,1,1,1};

	public tk2dSprite[] NumSprite;

	public tk2dSprite[] UpBtnSprite;
	public tk2dSprite[] DownBtnSprite;

	public tk2dSprite OkBtnSprite;

	public tk2dSprite OpenLampSprite;
	public tk2dSprite ErrorLampSprite;

	public GameObject TenkeySSObj,BoxSSObj;


	/// <summary>
	/// KeyUpFlg is set by the first key use and KeyUseFlg by the second. DoorOpen accepts either
	/// one.
	/// </summary>
	private bool KeyUseFlg,KeyUpFlg;




    // Use this for initialization
    void Start () {
	
	}
	
    /// <summary>
    /// The key cycles through three states on repeated calls: (use false, up false) to (false,
    /// true) to (true, true) and back to (false, false). A call in any other state, and any other
    /// sprite name, changes nothing.
    /// </summary>
    void UseItem(string SpriteName){						//アイテムを使用した時
        if(SpriteName == "st1_key_up"){						//もし鍵だったら
            if(!KeyUseFlg && !KeyUpFlg){					//どっちのフラグも立ってない場合
                KeyUpFlg = true;							//アイテム拡大
            }else if(!KeyUseFlg && KeyUpFlg){				//アイテム拡大して、今持ってる状態
                KeyUseFlg = true;							//アイテムを使える状態にする
            }else if(KeyUseFlg && KeyUpFlg){				//使った状態で拡大してきた場合
                KeyUseFlg = false;							//使った状態を無しにする
                KeyUpFlg = false;							//拡大を無しにする
            }
        }
    }

    void GimmicAction(string GimmicName){						//ギミック動作
        
        
		if(GimmicName == "UpBtn1"){							//UPボタン1をクリック
            BtnChangeUp(0);
		}
		if(GimmicName == "UpBtn2"){							//UPボタン2をクリック
            BtnChangeUp(1);
        }
        if(GimmicName == "UpBtn3"){							//UPボタン3をクリック
            BtnChangeUp(2);
        }
        if(GimmicName == "UpBtn4"){							//UPボタン4をクリック
            BtnChangeUp(3);
        }
        if(GimmicName == "UpBtn5"){							//UPボタン5をクリック
            BtnChangeUp(4);
        }
        if(GimmicName == "DownBtn1"){						//DOWNボタン1をクリック
            BtnChangeDown(0);
        }
        if(GimmicName == "DownBtn2"){						//DOWNボタン2をクリック
            BtnChangeDown(1);
        }
        if(GimmicName == "DownBtn3"){						//DOWNボタン3をクリック
            BtnChangeDown(2);
        }
        if(GimmicName == "DownBtn4"){						//DOWNボタン4をクリック
            BtnChangeDown(3);
        }
        if(GimmicName == "DownBtn5"){						//DOWNボタン5をクリック
            BtnChangeDown(4);
        }
        if(GimmicName == "OkBtn"){							//OKボタンをクリック
			StartCoroutine("BtnCheck");
		}
		if(GimmicName == "TenkeySS"){						//テンキーの背景をクリック
			CM.CharaSerifuChage("serifu_tenkey_up");		//セリフの切り替え
		}
		if(GimmicName == "Box"){							//箱をクリック
			CM.CharaSerifuChage("serifu_st3_box_open_up");	//台詞を変更
		}
		if(GimmicName == "PictureSS"){						//写真の背景をクリック
			CM.CharaSerifuChage("serifu_st14_picture_up");	//セリフの切り替え
		}
		if(GimmicName == "Door"){							//ドアをクリック
			DoorOpen();
		}
		
	}
	
    /// <summary>
    /// Wraps 11 back to 1, so the range is 1 to 10. For example, 10 goes to 11, is reset to 1, and
    /// st14_f_1 is shown.
    /// </summary>
    void BtnChangeUp(int Num){				//ボタンの切り替え(数字を上げる)
        BtnCnt[Num]++;
        Singleton<SoundManager>.Instance.PlaySE("テンキー切り替え");
        if(BtnCnt[Num] == 11){
            BtnCnt[Num] = 1;
        }
        NumSprite[Num].SetSprite("st14_f_" + BtnCnt[Num]);
    }
    /// <summary>
    /// Wraps 0 to 10, the mirror of BtnChangeUp. For example, 1 goes to 0 and becomes 10, and
    /// st14_f_10 is shown.
    /// </summary>
    void BtnChangeDown(int Num){				//ボタンの切り替え(数字を下げる)
        BtnCnt[Num]--;
        Singleton<SoundManager>.Instance.PlaySE("テンキー切り替え");
        if(BtnCnt[Num] == 0){
            BtnCnt[Num] = 10;
        }
        NumSprite[Num].SetSprite("st14_f_" + BtnCnt[Num]);
    }


    IEnumerator BtnCheck(){					//OKボタンをクリックした時の判定
        // The correct digits are 9,6,4,10,7.
        if(BtnCnt[0] == 9 && BtnCnt[1] == 6 && BtnCnt[2] == 4 && BtnCnt[3] == 10 && BtnCnt[4] == 7){
            Singleton<SoundManager>.Instance.PlaySE("正解");
            for(int i = 0;i < BtnCnt.Length;i++){
                UpBtnSprite[i].collider.enabled = false;
                DownBtnSprite[i].collider.enabled = false;
            }
            OkBtnSprite.collider.enabled = false;
			TenkeySSObj.collider.enabled = false;
			OpenLampSprite.SetSprite("tenkey_check_lamp_open");
			CM.CharaSerifuChage("serifu_tenkey_open");
			// Clicks stay disabled during the half-second pause before the view is handed to the
			// box.
			yield return new WaitForSeconds(0.5f);
			TenkeySSObj.collider.enabled = false;
			BoxSSObj.collider.enabled = true;
			BM.BackBtnOnMouseDown("TenkeySS");
			BM.UpScreen("Box");
			CM.CharaSerifuChage("serifu_st3_box_open_up");
        }else{
            Singleton<SoundManager>.Instance.PlaySE("不正解");
            OkBtnSprite.collider.enabled = false;
			CM.CharaSerifuChage("serifu_st1_box_error_up");
			ErrorLampSprite.SetSprite("tenkey_check_lamp_error");
			yield return new WaitForSeconds(1f);
			OkBtnSprite.collider.enabled = true;
			ErrorLampSprite.SetSprite("tenkey_check_lamp_off");
		}
	}
	
	/// <summary>
	/// Opens only when the key has been used at least once, then removes the key's item view and
	/// resets both flags, so the next door click needs the key again.
	/// </summary>
	void DoorOpen(){						//ドアをクリックした時
		if(KeyUseFlg || KeyUpFlg){			//鍵を拡大してるか使ってるか確認
			this.Door.SendMessage("FlgOk");
			this.Door.SendMessage("DoorMove");					//ドア開閉
			IM.UseItemViewDisable("st1_key_up");				//アイテム拡大の消去
			KeyUseFlg = false;									//ここから下は値のリセット
			KeyUpFlg = false;	
		}
	}
	
	public void ItemUseFlgOff(string SpriteName){				//アイテムの値を初期化
	
	}
}
