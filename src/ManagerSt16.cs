/*
 * Runs a five-digit up/down lock. Each digit in BtnCnt stays in 1..10 and shows sprite "st14_f_"
 * plus its value. On OK, BtnCheck compares the digits. A match disables every keypad collider,
 * lights the open lamp and sends FlgOk to the door. A miss lights the error lamp and blocks OK for
 * one second.
 */
using UnityEngine;
using System.Collections;

public class ManagerSt16 : MonoBehaviour {

	public BtnManager BM;					//BtnManagerの宣言
	public UiManager UM;					//UiManagerの宣言
	public ItemManager IM;					//ItemManagerの宣言
	public CharacterManager CM;				//CharacterManagerの宣言

	public GameObject Door;					//扉を宣言

	/// <summary>
	/// One value per wheel, indices 0 to 4 matching UpBtn1 to UpBtn5 and DownBtn1 to DownBtn5. Each
	/// value starts at 1.
	/// </summary>
	private int[] BtnCnt = new int[]{1,1,1,1,1};

	public tk2dSprite[] NumSprite;

	public tk2dSprite[] UpBtnSprite;
	public tk2dSprite[] DownBtnSprite;

	public tk2dSprite OkBtnSprite;

	public tk2dSprite OpenLampSprite;
	public tk2dSprite ErrorLampSprite;

	public GameObject TenkeySSObj; 


    // Use this for initialization
    void Start () {
	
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
		if(GimmicName == "Clock"){							//時計をクリック
			CM.CharaSerifuChage("serifu_st16_ring_up");		//セリフの切り替え
		}
		
	}
	
    /// <summary>
    /// Wraps 11 back to 1. For example, 10 goes to 11, becomes 1, and st14_f_1 is shown.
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
    /// Wraps 0 to 10. For example, 1 goes to 0, becomes 10, and st14_f_10 is shown.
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
        // The correct digits are 1,8,5,2,3. The loop covers BtnCnt's five entries, so both button
        // arrays need at least five entries.
        if(BtnCnt[0] == 1 && BtnCnt[1] == 8 && BtnCnt[2] == 5 && BtnCnt[3] == 2 && BtnCnt[4] == 3){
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
			TenkeySSObj.collider.enabled = false;
        }else{
            Singleton<SoundManager>.Instance.PlaySE("不正解");
            // OK stays unclickable during the one-second error display, so only one check runs at
            // a time.
            OkBtnSprite.collider.enabled = false;
			CM.CharaSerifuChage("serifu_st1_box_error_up");
			ErrorLampSprite.SetSprite("tenkey_check_lamp_error");
			yield return new WaitForSeconds(1f);
			OkBtnSprite.collider.enabled = true;
			ErrorLampSprite.SetSprite("tenkey_check_lamp_off");
		}
	}
}
