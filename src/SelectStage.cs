using UnityEngine;

public class SelectStage : MonoBehaviour {
	public GameObject SelectViewBtnMaster;
	public int SelectStageNum;

	// Use this for initialization
	void Start () {
	
	
	}
	
	// Update is called once per frame
	void Update () {



	}

	private void BtnClick()
	{

		SelectViewBtnMaster.SendMessage ("SelectStageBtn", SelectStageNum);

	}


}
