/*
 * Pages the stage select sideways: NextView and PrevView slide the Stage container 640 units left
 * or right with a 0.2 second tween. StageChangeCnt stays the page index between 0 and 4, and the
 * arrow in Direction for the end reached is hidden. SelectStageBtn loads the scene named by st
 * followed by the number.
 */
using UnityEngine;

public class SelectViewBtnMaster : MonoBehaviour
{
    public GameObject SelectView;
    public GameObject [] Direction = new GameObject[2];
    public GameObject Stage;

    public int StageChangeCnt;
    public int SelectStageNum;
    float StartX;

    void Start ()
    {
        StartX = Stage.transform.localPosition.x;
    }
	
    void Update ()
    {
    }

    void SelectStageBtn(int stagenum){
        Application.LoadLevel("st"+stagenum);
    }

    //次のセレクトページに行くボタンを押したら左にスライドする
    void NextView(){
        // Each page is 640 units wide, so page n sits at the starting x minus 640·n, even while an
        // earlier slide is still running; at page 4 the container has moved 2560 units left.
        if(StageChangeCnt < 4){

            Direction[0].SetActive(true);
            Direction[1].SetActive(true);
            
            StageChangeCnt ++;

            Go.to( Stage.transform, 0.2f, new GoTweenConfig()
                .localPosition( new Vector3(StartX-640*StageChangeCnt,Stage.transform.localPosition.y,Stage.transform.localPosition.z), false )
                .onComplete( c => {
                    return;
                } )
            );
        }

        // Both arrows are shown first, then Direction[1], the next arrow, is hidden on the last
        // page; PrevView hides Direction[0] at page 0 in the same way.
        if(StageChangeCnt == 4){
            Direction[1].SetActive(false);
        }
    }

    //前のセレクトページに行くボタンを押したら右にスライドする
    void PrevView(){
        if(StageChangeCnt > 0){

            Direction[0].SetActive(true);
            Direction[1].SetActive(true);
            
            StageChangeCnt --;

            Go.to( Stage.transform, 0.2f, new GoTweenConfig()
                .localPosition( new Vector3(StartX-640*StageChangeCnt,Stage.transform.localPosition.y,Stage.transform.localPosition.z), false )
                .onComplete( c => {
                    return;
                } )
            );
        }

        if(StageChangeCnt == 0){
            Direction[0].SetActive(false);
        }
    }
}
