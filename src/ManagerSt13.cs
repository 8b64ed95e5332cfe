/*
 * Runs a nine-button colour lock. GimmicAction maps each clicked name to an action. ColorChange
 * steps one counter in BtnCnt and shows its colour sprite. BtnCheck compares all nine counters on
 * an OK click: on a match every input stops taking clicks and the door gets FlgOk, and on a miss
 * the error lamp lights for one second.
 */
using UnityEngine;
using System.Collections;

public class ManagerSt13 : MonoBehaviour {

	public BtnManager BM;					//BtnManagerの宣言
	public UiManager UM;					//UiManagerの宣言
	public ItemManager IM;					//ItemManagerの宣言
	public CharacterManager CM;				//CharacterManagerの宣言

	public GameObject Door;					//扉を宣言

	/// <summary>
	/// One counter per colour button. Indices 0 to 8 match BtnBase1 to BtnBase9 and ColorSprite.
	/// Each counter starts at 1 and stays in 1..6.
	/// </summary>
	private int[] BtnCnt = new int[]{1,1,1,1,1,1,1,1,1};

	public tk2dSprite[] ColorSprite;

	public tk2dSprite[] BtnSprite;

	public tk2dSprite OkBtnSprite;

	public tk2dSprite OpenLampSprite;
	public tk2dSprite ErrorLampSprite;

	public GameObject TenkeySSObj;


    // Use this for initialization
    void Start () {
	
	}
	
    void GimmicAction(string GimmicName){						//ギミック動作
        
		if(GimmicName == "Shampoo"){							//シャンプーをクリック
			CM.CharaSerifuChage("serifu_st13_shampoo_up");
		}
		
		if(GimmicName == "BtnBase1"){							//ボタン1をクリック
            ColorChange(0);
		}
		if(GimmicName == "BtnBase2"){							//ボタン2をクリック
            ColorChange(1);
        }
        if(GimmicName == "BtnBase3"){							//ボタン3をクリック
            ColorChange(2);
        }
        if(GimmicName == "BtnBase4"){							//ボタン4をクリック
            ColorChange(3);
        }
        if(GimmicName == "BtnBase5"){							//ボタン5をクリック
            ColorChange(4);
        }
        if(GimmicName == "BtnBase6"){							//ボタン6をクリック
            ColorChange(5);
        }
        if(GimmicName == "BtnBase7"){							//ボタン7をクリック
            ColorChange(6);
        }
        if(GimmicName == "BtnBase8"){							//ボタン8をクリック
            ColorChange(7);
        }
        if(GimmicName == "BtnBase9"){							//ボタン9をクリック
            ColorChange(8);
        }
        if(GimmicName == "OkBtn"){								//OKボタンをクリック
			StartCoroutine(BtnCheck());
		}
		if(GimmicName == "TenkeySS"){							//テンキーの背景をクリック
			CM.CharaSerifuChage("serifu_tenkey_up");			//セリフの切り替え
		}
	}
	
    /// <summary>
    /// Adds one and wraps 7 back to 1, so the cycle is 1 to 6. For example, a counter at 6 becomes
    /// 7, is reset to 1, and sprite st13_tenkey_color_btn_1 is shown.
    /// </summary>
    void ColorChange(int Num){				//色変更
        BtnCnt[Num]++;
        Singleton<SoundManager>.Instance.PlaySE("テンキー切り替え");
        if(BtnCnt[Num] == 7){
            BtnCnt[Num] = 1;
        }
        ColorSprite[Num].SetSprite("st13_tenkey_color_btn_" + BtnCnt[Num]);
    }


    IEnumerator BtnCheck(){					//OKボタンをクリックした時の判定
        // The target is 6,5,4,3,3,2,3,3,2 for buttons 1 to 9. The loop runs over BtnCnt's length,
        // so BtnSprite needs at least nine entries.
        if(BtnCnt[0] == 6 && BtnCnt[1] == 5 && BtnCnt[2] == 4 && BtnCnt[3] == 3 && BtnCnt[4] == 3 && BtnCnt[5] == 2 && BtnCnt[6] == 3 && BtnCnt[7] == 3 && BtnCnt[8] == 2){
            for(int i = 0;i < BtnCnt.Length;i++){
                BtnSprite[i].collider.enabled = false;
            }
            Singleton<SoundManager>.Instance.PlaySE("正解");
            OkBtnSprite.collider.enabled = false;
			TenkeySSObj.collider.enabled = false;
			this.Door.SendMessage("FlgOk");
			OpenLampSprite.SetSprite("tenkey_check_lamp_open");
			CM.CharaSerifuChage("serifu_tenkey_open");
        }else{
            Singleton<SoundManager>.Instance.PlaySE("不正解");
            // The OK collider stays off for the one-second wait, so no second check can start
            // before the lamp is set back to off.
            OkBtnSprite.collider.enabled = false;
			CM.CharaSerifuChage("serifu_st1_box_error_up");
			ErrorLampSprite.SetSprite("tenkey_check_lamp_error");
			yield return new WaitForSeconds(1f);
			OkBtnSprite.collider.enabled = true;
			ErrorLampSprite.SetSprite("tenkey_check_lamp_off");
		}
	}
}
