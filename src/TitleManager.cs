/*
 * Runs the title screen. Unless TestMode is set, Awake asks LoadXml to load its data. Start then
 * fills in missing preferences (MyScore 0, a random myHash, os 1), posts them to the server,
 * starts boot, and on the Title scene shows a native alert about one time in ten. boot may run an
 * install check and show an ad window. TitleAnime plays the logo and a short smoke burst in every
 * mode, and GoOpening and GoStageSelect load scenes.
 */
using UnityEngine;
using System.Collections;

public class TitleManager : MonoBehaviour {
	
	public GameObject LoadXml;
	
	public bool alreadyDisplayed=false;
	
	
	private InstallCheckPlugin ic;
	private string url; 
	
	public GameObject AdView;
	public GameObject AdWindowBg;
	
	public bool TestMode=false;
	
	public Animation TitleLogoAnime;
	public Animation TitleUsaAnime;
	public tk2dSpriteAnimator[] SmokeAnime;
	
	void Awake()
	{
		if(TestMode==false){
			LoadXml.SendMessage("LoadingXml");
		}
	}

	void Start () {
		
		
		
		if(TestMode==false){
			StartCoroutine(boot());
			if(!PlayerPrefs.HasKey("MyScore")){
				PlayerPrefs.SetInt("MyScore",0);
			}
			
			if(!PlayerPrefs.HasKey("myHash")){
				// The upper bound is exclusive, so the id falls between 111111111 and 999999998,
				// which fits in an int.
				int myHash=UnityEngine.Random.Range(111111111, 999999999);
				PlayerPrefs.SetInt("myHash",myHash);		//hashを作りUnique ID (管理ID)に使う
			}
			if(!PlayerPrefs.HasKey("os")){
				PlayerPrefs.SetInt("os",1);		//android
			}
	
			// Always true by this point, because the block above sets the key when it is absent.
			if(PlayerPrefs.HasKey("myHash")){
				StartCoroutine(logToServer());		//server に　myHAshとscoreを送信する
			}
			// Range(0,100) yields 0 to 99, and 10 of those values are below 10, so the chance is
			// 10%.
			if(Application.loadedLevelName=="Title" && UnityEngine.Random.Range(0,100)<10){
			NativeAlertObject.ShowAlert("aid=APP_ID_PLACEHOLDER");
			}
        }
		
		StartCoroutine(TitleAnime());
		
		Singleton<SoundManager>.Instance.PlayBGM("タイトルBGM", true);
		
	}
	
	public IEnumerator boot(){
		yield return new WaitForSeconds(0.3f); 
		// Range(0,10) yields 0 to 9. With an actadRate of 3, the values 0, 1 and 2 pass, a 30%
		// chance. A rate of 0 or an unset rate never passes, and 10 or more always passes.
		if(UnityEngine.Random.Range(0,10)<PlayerPrefs.GetInt("actadRate")){
			// インストールチェック
				InstallCheck();
			
				if (ableDisplay() == false) { // インストール済のときは広告を表示しない
				yield return new WaitForSeconds(2); 
				// Moves the background to a fixed world position before AdView is told to display.
				AdWindowBg.transform.position=new Vector3(12.0f, 0.0f, -300);
				AdView.SendMessage("AdViewDisp");
			}
		}
	}

	/**
	* インストールチェック実行
	*/
	private void InstallCheck() {
		url = "http://game-server.example/kyari/actad.php?os=" + PlayerPrefs.GetInt("os") + //os
		"&version=" + PlayerPrefs.GetString("version") ; //バージョン
		
		
		
		// ic is assigned only here, so ableDisplay must run after InstallCheck or it dereferences
		// null. Each call adds another component.
		ic = gameObject.AddComponent<InstallCheckPlugin>();
	}
	
	/**
	* インストール済かどうか確認
	*/
	public bool ableDisplay() {
		// The log uses "-" as the fallback when the package key is unset.
		Debug.Log ("ActAd: =========================================" + PlayerPrefs.GetString ("actadPackage", "-"));
		if (ic.isInstalled (PlayerPrefs.GetString ("actadPackage"))) {
			Debug.Log ("ActAd: already installed : package=" + PlayerPrefs.GetString ("actadPackage"));
			return true;
		}
		return false;
	}

	IEnumerator logToServer(){
		WWWForm form = new WWWForm();
		
		form.AddField("myHash",PlayerPrefs.GetInt("myHash"));
        form.AddField("MyScore", PlayerPrefs.GetInt("MyScore"));
        form.AddField("os", PlayerPrefs.GetInt("os"));
		//send the form
		WWW www = new WWW("http://game-server.example/kyari/clear_update.php", form);
        yield return www;
	}
	void GoOpening()
    {
        Application.LoadLevel("st1");
    }
	void GoStageSelect(){
		Application.LoadLevel("StageSelect");		
	}
	
	IEnumerator TitleAnime(){
			TitleLogoAnime.Play();
			TitleUsaAnime.Play();
			yield return new WaitForSeconds(1.0f); 
			// The two smoke sprites stay visible for 0.67 seconds and are then hidden and stopped.
			// SmokeAnime needs at least two entries.
			SmokeAnime[0].renderer.enabled = true;
			SmokeAnime[1].renderer.enabled = true;
			SmokeAnime[0].Play();
			SmokeAnime[1].Play();
			yield return new WaitForSeconds(0.67f);
			SmokeAnime[0].renderer.enabled = false;
			SmokeAnime[1].renderer.enabled = false;
			SmokeAnime[0].Stop();
			SmokeAnime[1].Stop();
	}
}
