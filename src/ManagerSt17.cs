/*
 * Runs a two-digit lock and several room interactions. BtnChangeUp and BtnChangeDown keep each
 * digit in 0..9, and BtnCheck sends FlgOk to the door when the digits read 1 and 8. The lamp
 * toggles a dark overlay together with the hint object. The mat slides aside once and then lets
 * Item1Obj be clicked. Clicking the shelf or the rabbit reveals it and stops further clicks.
 * UseItem cycles the memo's two flags.
 */
using UnityEngine;
using System.Collections;

public class ManagerSt17 : MonoBehaviour {

	public BtnManager BM;					//BtnManagerの宣言
	public UiManager UM;					//UiManagerの宣言
	public ItemManager IM;					//ItemManagerの宣言
	public CharacterManager CM;				//CharacterManagerの宣言

	public GameObject Door;					//扉を宣言

	/// <summary>
	/// Unlike the other dials, these two start at 0 and use the range 0 to 9.
	/// </summary>
	private int[] BtnCnt = new int[2];
	public tk2dSprite[] NumSprite;

	public tk2dSprite[] UpBtnSprite;
	public tk2dSprite[] DownBtnSprite;

	public tk2dSprite OkBtnSprite;

	public tk2dSprite OpenLampSprite;
	public tk2dSprite ErrorLampSprite;

	public GameObject TenkeySSObj; 

	public tk2dSprite LampBlkSprite;
	/// <summary>
	/// Tracks whether the dark overlay and HintSSObj are currently shown.
	/// </summary>
	private bool LampFlg;
	
	public GameObject HintSSObj;
	
	public tk2dSprite MatSprite;
	
	private bool MemoUseFlg,MemoUpFlg;					//アイテムの使用状態を宣言
	
	public GameObject	Item1Obj, ChildRoomUsa2Obj, ShelfOpenObj, ChildroomUsa5Obj;

    // Use this for initialization
    void Start () {
	
	}
	
    /// <summary>
    /// The memo cycles through three states on repeated calls: (use false, up false) to (false,
    /// true) to (true, true) and back to (false, false).
    /// </summary>
    void UseItem(string SpriteName){						//アイテムを使用した時
        if(SpriteName == "st17_memo_up"){						//もしメモだったら
            if(!MemoUseFlg && !MemoUpFlg){					//どっちのフラグも立ってない場合
                MemoUpFlg = true;							//アイテム拡大
            }else if(!MemoUseFlg && MemoUpFlg){				//アイテム拡大して、今持ってる状態
                MemoUseFlg = true;							//アイテムを使える状態にする
            }else if(MemoUseFlg && MemoUpFlg){				//使った状態で拡大してきた場合
                MemoUseFlg = false;							//使った状態を無しにする
                MemoUpFlg = false;							//拡大を無しにする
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
        if(GimmicName == "DownBtn1"){						//DOWNボタン1をクリック
            BtnChangeDown(0);
        }
        if(GimmicName == "DownBtn2"){						//DOWNボタン2をクリック
            BtnChangeDown(1);
        }
        if(GimmicName == "OkBtn"){							//OKボタンをクリック
			StartCoroutine("BtnCheck");
		}
		if(GimmicName == "TenkeySS"){						//テンキーの背景をクリック
			CM.CharaSerifuChage("serifu_tenkey_up");		//セリフの切り替え
		}
		if(GimmicName == "Lamp"){
			LampChange();									//ランプの画像切り替え
		}
		if(GimmicName == "Mat"){							//マットをクリック
			MatMove();
		}
		if(GimmicName == "HintSS"){		
			CM.CharaSerifuChage("serifu_st17_hint_up");
		}
		// The shelf's collider is turned off after the first click, so ChildroomUsa5Obj is
		// activated only once.
		if(GimmicName == "ShelfOpen"){							//棚をクリック
			ShelfOpenObj.renderer.enabled = true;
			ShelfOpenObj.collider.enabled = false;
			ChildroomUsa5Obj.SetActive(true);
		}
		if(GimmicName == "ChildroomUsa2"){							//うさぎをクリック
			ChildRoomUsa2Obj.renderer.enabled = true;
			ChildRoomUsa2Obj.collider.enabled = false;
		}
		
	}
	
	/// <summary>
	/// The mat's collider goes off first, so it cannot be tweened twice. Go.to moves it over one
	/// second to local x 250, keeping y and z. Only when the tween completes does Item1Obj take
	/// clicks.
	/// </summary>
	void MatMove(){
		MatSprite.collider.enabled = false;
		Go.to(MatSprite.transform , 1 , new GoTweenConfig()
				.localPosition(new Vector3(250 , MatSprite.transform.localPosition.y , MatSprite.transform.localPosition.z) , false)//ボタンの位置計算
				.onComplete(c =>{
					Item1Obj.collider.enabled = true;
				}));
	}
	
	/// <summary>
	/// Each call flips LampFlg. The overlay's renderer and HintSSObj's active state always match
	/// the flag.
	/// </summary>
	void LampChange(){												//ランプの切り替え
		if(!LampFlg){
			LampBlkSprite.renderer.enabled = true;
			HintSSObj.SetActive(true);
			LampFlg = true;
		}else if(LampFlg){
			LampBlkSprite.renderer.enabled = false;
			HintSSObj.SetActive(false);
			LampFlg = false;
		}
	}

    /// <summary>
    /// Wraps 10 back to 0. For example, 9 goes to 10, becomes 0, and tenkey_n_0 is shown.
    /// </summary>
    void BtnChangeUp(int Num){				//ボタンの切り替え(数字を上げる)
        BtnCnt[Num]++;
        Singleton<SoundManager>.Instance.PlaySE("テンキー切り替え");
        if(BtnCnt[Num] == 10){
            BtnCnt[Num] = 0;
        }
        NumSprite[Num].SetSprite("tenkey_n_" + BtnCnt[Num]);
    }
    /// <summary>
    /// Wraps -1 to 9. For example, 0 goes to -1, becomes 9, and tenkey_n_9 is shown.
    /// </summary>
    void BtnChangeDown(int Num){				//ボタンの切り替え(数字を下げる)
        BtnCnt[Num]--;
        Singleton<SoundManager>.Instance.PlaySE("テンキー切り替え");
        if(BtnCnt[Num] == -1){
            BtnCnt[Num] = 9;
        }
        NumSprite[Num].SetSprite("tenkey_n_" + BtnCnt[Num]);
    }


    IEnumerator BtnCheck(){					//OKボタンをクリックした時の判定
        // The correct digits are 1 and 8.
        if(BtnCnt[0] == 1 && BtnCnt[1] == 8){
            Singleton<SoundManager>.Instance.PlaySE("正解");
            for(int i = 0;i < BtnCnt.Length;i++){
                UpBtnSprite[i].collider.enabled = false;
                DownBtnSprite[i].collider.enabled = false;
            }
            OkBtnSprite.collider.enabled = false;
			TenkeySSObj.collider.enabled = false;
			this.Door.SendMessage("FlgOk");
			OpenLampSprite.SetSprite("tenkey_check_lamp_open");
			CM.CharaSerifuChage("serifu_tenkey_open");
        }else{
            // OK stays unclickable for the one-second error display.
            Singleton<SoundManager>.Instance.PlaySE("不正解");
            OkBtnSprite.collider.enabled = false;
			CM.CharaSerifuChage("serifu_st1_box_error_up");
			ErrorLampSprite.SetSprite("tenkey_check_lamp_error");
			yield return new WaitForSeconds(1f);
			OkBtnSprite.collider.enabled = true;
			ErrorLampSprite.SetSprite("tenkey_check_lamp_off");
		}
	}
}
