/*
 * Runs a four-digit lock and a bucket-and-flowers chain. UseItem keeps a two-flag state for each
 * of three items. Clicking the bath with the empty bucket removes its item view and calls
 * IM.ItemGet(3). Clicking a flower with the water bucket changes that flower. Once both flowers
 * are changed, Item2Obj appears and the water bucket is removed. BtnCheck sends FlgOk to the door
 * when the digits read 5,6,3,10. ItemUseFlgOff lets outside code clear an item's flags.
 */
using UnityEngine;
using System.Collections;

public class ManagerSt18 : MonoBehaviour {

	public BtnManager BM;					//BtnManagerの宣言
	public UiManager UM;					//UiManagerの宣言
	public ItemManager IM;					//ItemManagerの宣言
	public CharacterManager CM;				//CharacterManagerの宣言

	public GameObject Door;					//扉を宣言

	/// <summary>
	/// One value per wheel, indices 0 to 3. Each value starts at 1 and stays in 1..10.
	/// </summary>
	private int[] BtnCnt = new int[]{1,1,1,1};

	public tk2dSprite[] NumSprite;

	public tk2dSprite[] UpBtnSprite;
	public tk2dSprite[] DownBtnSprite;

	public tk2dSprite OkBtnSprite;

	public tk2dSprite OpenLampSprite;
	public tk2dSprite ErrorLampSprite;

	public GameObject TenkeySSObj; 
	
	public tk2dSprite[] FlowerSprite;
	
	public GameObject Item2Obj
							;
	/// <summary>
	/// Each pair is (used, enlarged) for the empty bucket, the water bucket and the memo. A pair
	/// holds any true state only while that item is active.
	/// </summary>
	private bool  BaketUseFlg,BaketUpFlg , BaketWaterUseFlg , BaketWaterUpFlg , MemoUseFlg , MemoUpFlg;
				

    // Use this for initialization
    void Start () {
	
	}

    /// <summary>
    /// Each item cycles independently: (false, false) to (false, true) to (true, true) and back to
    /// (false, false). Only the block whose sprite name matches changes.
    /// </summary>
    void UseItem(string SpriteName){						//アイテムを使用した時
        if(SpriteName == "st18_bucket_up"){						//もしバケツだったら
            if(!BaketUseFlg && !BaketUpFlg){					//どっちのフラグも立ってない場合
                BaketUpFlg = true;							//アイテム拡大
            }else if(!BaketUseFlg && BaketUpFlg){				//アイテム拡大して、今持ってる状態
                BaketUseFlg = true;							//アイテムを使える状態にする
            }else if(BaketUseFlg && BaketUpFlg){				//使った状態で拡大してきた場合
                BaketUseFlg = false;							//使った状態を無しにする
                BaketUpFlg = false;							//拡大を無しにする
            }
        }
        if(SpriteName == "st18_bucket_up_water"){				//もし水入りバケツだったら
            if(!BaketWaterUseFlg && !BaketWaterUpFlg){					//どっちのフラグも立ってない場合
                BaketWaterUpFlg = true;							//アイテム拡大
            }else if(!BaketWaterUseFlg && BaketWaterUpFlg){				//アイテム拡大して、今持ってる状態
                BaketWaterUseFlg = true;							//アイテムを使える状態にする
            }else if(BaketWaterUseFlg && BaketWaterUpFlg){				//使った状態で拡大してきた場合
                BaketWaterUseFlg = false;							//使った状態を無しにする
                BaketWaterUpFlg = false;							//拡大を無しにする
            }
        }
        if(SpriteName == "st18_hint_memo_up"){				//もしメモだったら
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
        if(GimmicName == "UpBtn3"){							//UPボタン3をクリック
            BtnChangeUp(2);
        }
        if(GimmicName == "UpBtn4"){							//UPボタン4をクリック
            BtnChangeUp(3);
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
        if(GimmicName == "OkBtn"){							//OKボタンをクリック
			StartCoroutine("BtnCheck");
		}
		if(GimmicName == "TenkeySS"){						//テンキーの背景をクリック
			CM.CharaSerifuChage("serifu_tenkey_up");		//セリフの切り替え
		}
		if(GimmicName == "FlowerLeft"){						//花（左）をクリック
			FlowerAction(0);
		}
		if(GimmicName == "FlowerRight"){					//花（右）をクリック
			FlowerAction(1);
		}
		if(GimmicName == "Bath"){							//風呂をクリック
			WaterGet();
		}
	}
	
	
	/// <summary>
	/// Works when either flag of the empty bucket is set. It removes the bucket's view, resets its
	/// flags and passes 3 to IM.ItemGet, so the bucket is used up after one fill.
	/// </summary>
	void WaterGet(){											//水を溜めるときの処理
		if(BaketUseFlg || BaketUpFlg){
			IM.UseItemViewDisable("st18_bucket_up");
			BaketUseFlg = false;
			BaketUpFlg = false;
			IM.ItemGet(3);
		}
	}
	
	/// <summary>
	/// Needs the water bucket in either state. Each flower changes once and then stops taking
	/// clicks. The bucket stays active after the first flower and is cleared only when both sprite
	/// names match.
	/// </summary>
	void FlowerAction(int Num){										//左右の花を選択したときの処理
		if(BaketWaterUseFlg || BaketWaterUpFlg){
			if(Num == 0){
				FlowerSprite[0].SetSprite("st18_flower_y_2");
				FlowerSprite[0].collider.enabled = false;
			}else if(Num == 1){
				FlowerSprite[1].SetSprite("st18_flower_r_2");
				FlowerSprite[1].collider.enabled = false;
			}
			
			// This compares sprite names, so the order of the two flowers does not matter. For
			// example, after left and then right, the second call passes.
			if(FlowerSprite[0].GetCurrentSpriteDef().name == "st18_flower_y_2" && FlowerSprite[1].GetCurrentSpriteDef().name == "st18_flower_r_2"){
				Item2Obj.SetActive(true);
				IM.UseItemViewDisable("st18_bucket_up_water");
				BaketWaterUseFlg = false;
				BaketWaterUpFlg = false;
			}
		}
	}

    /// <summary>
    /// Wraps 11 back to 1. For example, 10 goes to 11, becomes 1, and st18_tenkey_f_1 is shown.
    /// </summary>
    void BtnChangeUp(int Num){				//ボタンの切り替え(数字を上げる)
        BtnCnt[Num]++;
        Singleton<SoundManager>.Instance.PlaySE("テンキー切り替え");
        if(BtnCnt[Num] == 11){
            BtnCnt[Num] = 1;
        }
        NumSprite[Num].SetSprite("st18_tenkey_f_" + BtnCnt[Num]);
    }
    /// <summary>
    /// Wraps 0 to 10. For example, 1 goes to 0, becomes 10, and st18_tenkey_f_10 is shown.
    /// </summary>
    void BtnChangeDown(int Num){				//ボタンの切り替え(数字を下げる)
        BtnCnt[Num]--;
        Singleton<SoundManager>.Instance.PlaySE("テンキー切り替え");
        if(BtnCnt[Num] == 0){
            BtnCnt[Num] = 10;
        }
        NumSprite[Num].SetSprite("st18_tenkey_f_" + BtnCnt[Num]);
    }


    IEnumerator BtnCheck(){					//OKボタンをクリックした時の判定
        // The correct digits are 5,6,3,10. Both button arrays need at least four entries.
        if(BtnCnt[0] == 5 && BtnCnt[1] == 6 && BtnCnt[2] == 3 && BtnCnt[3] == 10){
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
            Singleton<SoundManager>.Instance.PlaySE("不正解");
            // OK stays unclickable for the one-second error display.
            OkBtnSprite.collider.enabled = false;
			CM.CharaSerifuChage("serifu_st1_box_error_up");
			ErrorLampSprite.SetSprite("tenkey_check_lamp_error");
			yield return new WaitForSeconds(1f);
			OkBtnSprite.collider.enabled = true;
			ErrorLampSprite.SetSprite("tenkey_check_lamp_off");
		}
	}
	
	
	
	/// <summary>
	/// Resets both flags of the named item to the starting state, so the next UseItem call enlarges
	/// it again. Unknown names change nothing.
	/// </summary>
	public void ItemUseFlgOff(string SpriteName){						//アイテムの値を初期化
		if(SpriteName == "st18_bucket_up"){						
			BaketUseFlg = false;
			BaketUpFlg = false;
		}
		if(SpriteName == "st18_bucket_up_water"){
			BaketWaterUseFlg = false;
			BaketWaterUpFlg = false;
		}
		if(SpriteName == "st18_hint_memo_up"){
			MemoUseFlg = false;
			MemoUpFlg = false;
		}
	}
}
