/*
 * When SendTwitterBtn is invoked, posts com 0 with the saved MyScore and waits for the reply. It
 * then opens a Twitter post-intent page whose text is the escaped reply body.
 */
using UnityEngine;
using System.Collections;



public class TwitterBtn : MonoBehaviour {

	void start(){
	}

	void SendTwitterBtn(){

		
			StartCoroutine(sendTwitter());

		
	}

	public IEnumerator sendTwitter(){
        
	//リクエストを送るURL
		string getMessageUrl = "http://games.example/prison/twitter/str_a.php";
        //POSTフィールドの作成
        WWWForm form = new WWWForm ();
        //POSTフィールドに値を追加
        form.AddField("com",0);
		form.AddField("point",PlayerPrefs.GetInt("MyScore"));
        //WWWオブジェクトを作成、リクエスト開始させる。レスポンスは即時には返らない
        WWW www = new WWW(getMessageUrl, form);
        //リクエスト完了を待つ
        yield return www;
        //レスポンスのメッセージをコンソールに表示
        Debug.Log(www.text);
		
		// HTTPのGETリクエストを組み立てる
        var format  = "https://twitter.com/intent/tweet?&text={0}";     // GETのRequest Lineフィールド(ここでは投稿メッセージのみ)
        var url     = string.Format(format, WWW.EscapeURL(www.text)); // エスケープ処理

        // ブラウザを起動してGETリクエストを送る
        Application.OpenURL(url);
		
		
		
	}
}
