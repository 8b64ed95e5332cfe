/*
 * Shows a stage-specific hint page in a native web view and toggles it together with this object's
 * position. HintShow records this object's current position and the screen's top-right corner in
 * world space, then starts HintView. HintView posts a log form, builds the hint address with the
 * stage number and creates a new WebViewObject. SetVisibilityOn and SetVisibilityOff use the field
 * that HintView assigns, so HintView must have run before either one is called.
 */
using UnityEngine;
using System.Collections;

public class AdWebViewMenu : MonoBehaviour {
	
	private string UrlMenu;
	private WebViewObject webViewObjectMenu;
	
	private Vector3 BasePos;
	private Vector3 BtnPos;
	
	public void HintShow(int StNo){
		
		BasePos = transform.position;	
		// World point of the screen's top-right corner. SetVisibilityOn moves this object there
		// and keeps the object's own z.
		BtnPos = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height, 0));	
		
		// Started by method name, which lets a single int argument be passed to the coroutine.
		StartCoroutine("HintView",StNo);
		
	}
	
	public IEnumerator HintView(int StageNo){
		tk2dSprite HintCloseBtnSprite = GetComponent<tk2dSprite>();
		
		StartCoroutine(logToServer());
		
		UrlMenu = "http://game-server.example/kyari/hint_android.php?os=1" + "&aid=APP_ID_PLACEHOLDER" +  "&stage=" + StageNo;
		
		// Each call makes a new GameObject and overwrites the field, so the visibility methods act
		// only on the latest web view.
		webViewObjectMenu = (new GameObject("webViewObjectMenu")).AddComponent<WebViewObject>();
		webViewObjectMenu.Init((msg) => {
			Debug.Log(string.Format("CallFromJS[{0}]", msg));
		});
		
		webViewObjectMenu.LoadURL(UrlMenu);	
		// The top margin is this sprite's untrimmed height, truncated to an int.
		webViewObjectMenu.SetMargins(0,(int)HintCloseBtnSprite.GetUntrimmedBounds().size.y,0,0);	
		
		yield return 0;
	}
	
	public void SetVisibilityOn(){	
		transform.position = new Vector3(BtnPos.x, BtnPos.y, transform.position.z);		
		webViewObjectMenu.SetVisibility(true);	
	}
	
	public void SetVisibilityOff(){	
		transform.position = new Vector3(BasePos.x, BasePos.y, transform.position.z);		
		webViewObjectMenu.SetVisibility(false);		
	}
	
	IEnumerator logToServer(){
		WWWForm form = new WWWForm();
		
		form.AddField("myHash",PlayerPrefs.GetInt("myHash"));		//ユニークID
        form.AddField("os", PlayerPrefs.GetInt("os"));
		//send the form
		WWW www = new WWW("http://game-server.example/kyari/hint_update.php", form);
        // Waits for the post to finish. The response is never read.
        yield return www;
	}
}
