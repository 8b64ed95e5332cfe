/*
 * Drives the stage select screen. On start it checks each of 20 stages for a PlayerPrefs key made
 * of StageNo and its one-based number; for each one found, it shows the cleared marker and makes
 * that stage and the next one touchable. When a single touch ends, it raycasts from the main
 * camera and loads st plus the number read from the hit stage object's name, or the Title scene
 * for btn_home.
 */
using UnityEngine;

public class StageSelect : MonoBehaviour {

    public GameObject [] StageObj;  //１つ１つのステージのオブジェクト
    public GameObject [] StageClear;  //クリアしたか表示するオブジェクト


    int TagetStageNum;

    // Use this for initialization
    void Start () {


        // stage_num is zero-based while keys are one-based: index 0 checks StageNo1; stages
        // without a key keep their scene state.
        for(int stage_num = 0;stage_num < 20;stage_num++){//ステージの数分確認する(20)

            if(PlayerPrefs.HasKey("StageNo"+(stage_num+1))){//クリアしていて、データが保存されている時

                //クリアしたステージオブジェクトを表示
                StageClear[stage_num].renderer.enabled = true;//クリアできていること
                StageObj[stage_num].collider.enabled = true;//タッチ出来るようにする

                //クリアした時に次のステージオブジェクトを表示
                if(stage_num != 19){//20面クリアしてないか
                     StageObj[stage_num+1].collider.enabled = true;//タッチ出来るようにする
                }

            } 

        }

    }

    // Update is called once per frame
    void Update () {



        // Two or more touches are ignored here, so a pinch never selects a stage.
        if(Input.touchCount == 0){
            return;
        }else if(Input.touchCount > 1){
            return;
        }else{

            if(Input.GetTouch(0).phase == TouchPhase.Ended){
                Ray ray = Camera.main.ScreenPointToRay (Input.GetTouch(0).position);
                RaycastHit hit;

                // The ray hits only enabled colliders, so a stage that Start did not unlock cannot
                // be chosen.
                if (Physics.Raycast (ray, out hit, Mathf.Infinity)) {
                    
                    //ステージのオブジェクトに入っていたら、かつ選択できるステージの時、ステージセレクトでその数字の画面に推移する
                    //まずどのステージのボタンを押したか
                    
                    foreach(GameObject stage in StageObj) {
                        if(hit.transform == stage.transform){

                            //音を鳴らす
                        	Singleton<SoundManager>.Instance.PlaySE ("タイトル・リザルトでのボタン");

                            // Substring(5) drops the first five characters of the name, and the
                            // rest must be an integer, e.g. a remainder of 12 loads st12; a
                            // non-numeric remainder makes int.Parse throw FormatException.
                            TagetStageNum = int.Parse((hit.transform.name).Substring(5));
                            Application.LoadLevel("st"+TagetStageNum);

                        }
                    }  

                    //ホームボタンを押したらタイトルに戻る
                    if( hit.transform.name == "btn_home"){
                        Application.LoadLevel("Title"); 
                    }
                }
            }

        }
	

    }
}
