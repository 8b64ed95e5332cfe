/*
 * Keeps a stage number alive across scenes and records stage progress. Awake parses the number
 * from the loaded scene name and marks the object to persist, so StageNo reflects the scene the
 * object was created in. StageSave writes progress keys to PlayerPrefs and, when a myHash key
 * exists, posts the clear to a server. SceneMove maps a result code to the scene to load.
 */
using UnityEngine;
using System.Collections;


public class StageManager : MonoBehaviour {

	public int StageNo;

	public bool TitleSetFlg;
	public bool SelectStageSetFlg;
		
	AdWebViewMenu HintObj;
	GameObject AdIcon1;
	GameObject AdIcon2;
	GameObject AdEscapeIcon;
	AdManager AM;
	
	// Use this for initialization
	void Awake () {
		DontDestroyOnLoad(this);
		// Drops the first two characters of the scene name, so a scene named st12 gives 12. A name
		// without a number after those two characters throws.
		StageNo = int.Parse(Application.loadedLevelName.Substring(2));
		
		Debug.Log("StageNo==="+StageNo);
		AM = GameObject.Find("Ad").GetComponent<AdManager>();
	}
	
	void Start () {
	
	
	}
	
	void StageSave(){
		PlayerPrefs.SetInt("StageNo",StageNo);
		PlayerPrefs.SetInt("StageNo"+StageNo,StageNo);
		
    	// MyScore holds the highest stage number saved so far: saving stage 3 after stage 5 leaves
    	// it at 5.
    	if (!PlayerPrefs.HasKey("MyScore") || StageNo > PlayerPrefs.GetInt("MyScore")) {
      		PlayerPrefs.SetInt("MyScore", StageNo);
    	}
		Debug.Log("StageNo"+StageNo);
		
		PlayerPrefs.SetString("ClearStage"+StageNo,"Clear");
		Debug.Log("StageNo"+StageNo+"ClearStage"+PlayerPrefs.GetString("ClearStage"+StageNo));

  		if(PlayerPrefs.HasKey("myHash")){
    		StartCoroutine(logToServer());
  		}
	}
	
	void SceneMove(int ClearNum){
		if(ClearNum == 1){
			// Code 1 reloads the current stage, 2 loads the next one (StageNo 5 loads st6) and 3
			// opens Result. Any other code loads nothing.
			Application.LoadLevel("st"+StageNo);
		}
		if(ClearNum == 2){
			Application.LoadLevel("st"+(StageNo+1));
		}
		if(ClearNum == 3){
				//リザルトへの呼び出し
				Application.LoadLevel("Result");

		}
	}
  IEnumerator   logToServer(){
    WWWForm form  = new WWWForm();
    form.AddField("myHash",PlayerPrefs.GetInt("myHash"));
    form.AddField("MyScore",PlayerPrefs.GetInt("MyScore"));
    form.AddField("os",PlayerPrefs.GetInt("os"));    
    form.AddField("clearstage",StageNo);
    WWW   www   = new WWW("http://games.example/kyari/clear_update.php", form);
    yield return  www;
  }  

	
	void TitleSet(){
		TitleSetFlg = true;
	}
	void StageSelectSet(){
		SelectStageSetFlg = true;
	}
	
	void StageMove(string which){
Destroy(this);
	}
}
