/*
 * Runs the result screen: on start it plays the result music and shows one of the two AliceObj
 * objects chosen by the ad settings the XML loader stored, and after 0.3 seconds it posts the
 * player's hash, score, os and a clear stage number to the server. GoAlpha0 and GoAlpha255 are
 * public fade coroutines for any tk2dSprite, each calling an optional callback once the fade ends.
 */
using UnityEngine;
using System.Collections;

public class ResultManager : MonoBehaviour{
    public bool alreadyDisplayed;

    InstallCheckPlugin ic;
    string url;

    public tk2dSprite GFBgSprite;
    bool GFflg;

    public GameObject  AdWebViewBottom; //ゲームオーバー広告画像
    public GameObject  AdWebViewHeadBaner; //ゲームオーバー広告画像  
    public GameObject ReviewPopUpObj;
	public GameObject EscapeWall;

    public GameObject [] AliceObj;

    // Use this for initialization
    void Start()
    {
        StartCoroutine (boot ());
        Singleton<SoundManager>.Instance.PlayBGM("リザルトBGM",true);

		// With adEnable "adon", ResultMode chooses: "aliceon" shows AliceObj[0] and "aliceoff"
		// shows AliceObj[1]; "adoff" shows AliceObj[1]; any other value, an unset key included,
		// activates neither.
		if(PlayerPrefs.GetString("adEnable")=="adon"){
			if(PlayerPrefs.GetString("ResultMode")=="aliceon"){
				AliceObj[0].SetActive(true);
			}else if(PlayerPrefs.GetString("ResultMode")=="aliceoff"){
				AliceObj[1].SetActive(true);
			}
		}else if(PlayerPrefs.GetString("adEnable")=="adoff"){
			AliceObj[1].SetActive(true);
		}
    }

    //ロード
    public IEnumerator boot ()
    {   
        yield return new WaitForSeconds(0.3f);
        StartCoroutine(logToServer());
        yield return 0;
    }

    IEnumerator logToServer(){
                WWWForm form = new WWWForm();
        form.AddField("myHash", PlayerPrefs.GetInt("myHash") );
        form.AddField("MyScore", PlayerPrefs.GetInt("MyScore") );
        form.AddField("os", PlayerPrefs.GetInt("os") );
        // The clear stage value sent is the constant 21.
        form.AddField("clearstage", 21);

        //データ送信（new WWW()）
        WWW www = new WWW("http://app.example/kyari/clear_update.php", form);
        // Yielding the WWW suspends the coroutine until the request finishes; the response is not
        // read.
        yield return www;
    }

    //指定標的のアルファ値を 0 にするコルーチン
    public IEnumerator GoAlpha0(tk2dSprite sprite, float sec, System.Action cb) {
        float aTime = 0f;
        while (aTime < sec) {
            // The elapsed time is halved, so the fade takes twice sec: with sec=1, alpha reaches 0
            // after about 2 seconds; with sec=0 the loop never runs and the callback fires at
            // once.
            aTime += Time.deltaTime / 2f;
            sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b, 1f - aTime/sec);
            yield return 0;
        }
        if (cb != null) {
            cb();
        }
        yield return 0;
    }

    //指定標的のアルファ値を 255 にするコルーチン
    public IEnumerator GoAlpha255(tk2dSprite sprite, float sec, System.Action cb) {
        float aTime = 0f;
        while (aTime < sec) {
            aTime += Time.deltaTime / 2f;
            sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b, aTime/sec);
            yield return 0;
        }
        if (cb != null) {
            cb();
        }
        yield return 0;
    }
}
