/*
 * Positions the bottom toolbar and the ad views according to the integer preference "adEnable".
 * Start reads the "toolpos" offset and calls AdGo. AdGo takes the top edge of the banner sprite,
 * passes it to Toolarea, and then, for modes 0 to 3, moves BottomBar, AdViewTop and AdViewBottom
 * and starts the ad views and the icon that the mode uses. The remaining methods only forward
 * VisibilityOn or VisibilityOff messages. They are private, but SendMessage can still invoke them
 * by name.
 */
using UnityEngine;

public class BarManager : MonoBehaviour{
	
	public GameObject BottomBar;
	public GameObject AdWebViewIcon;

	public GameObject AdViewTop;
	public GameObject AdViewBottom;
	public GameObject NendAdBanner;
	
	public GameObject Toolarea;
	/// <summary>
	/// Vertical offset in world units added to the bar in modes 2 and 3. Start overwrites any
	/// inspector value, and it becomes 0 when "toolpos" is unset.
	/// </summary>
	public float tool_margin;
	
	public Vector3 BottomPos;
	public Vector3 AdViewBottomPos;
	public float BottomPos_y;
	
	private float AdViewTop_pos_z;
	private Vector3 AdViewTop_pos;
	
	void Awake () {
			
	}

	// Use this for initialization
	void Start () {


		tool_margin = PlayerPrefs.GetInt("toolpos" , 0);


		AdGo ();
	}

	private void AdGo(){

		// Find only locates active objects, so if no active object has this name, the next line
		// throws.
		NendAdBanner = GameObject.Find("NendAdBanner");
		tk2dSprite NendAdBannerScriptSprite = NendAdBanner.GetComponent<tk2dSprite>();
		// The max y of the renderer bounds, which Unity reports in world space.
		BottomPos_y = NendAdBannerScriptSprite.renderer.bounds.max.y;



		// The StageSelect scene skips this message, so Toolarea is not used there.
		if (Application.loadedLevelName != "StageSelect") {
			Toolarea.SendMessage ("AdAreaGet" , BottomPos_y);
		}

		Debug.Log("adEnable" + PlayerPrefs.GetInt("adEnable"));
		
		// A missing key reads as 0, so it takes case 0. Values outside 0 to 3 leave every object
		// where it is and start no ad.
		switch(PlayerPrefs.GetInt("adEnable")){
		// No ads: only the bar moves, to the bottom centre of the screen, with no tool_margin.
		case 0:
			//広告ネットワーク　に属さない
			BottomPos = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width * 0.5f, 0, 0));	
			BottomBar.transform.position = new Vector3(BottomPos.x, BottomPos.y, BottomBar.transform.position.z);
			break;
		// Top ad only: the bar still sits at the bottom edge without tool_margin, because nothing
		// occupies the bottom.
		case 1:
			//広告ネットワーク　上部表示
			AdViewTop_pos_z = AdViewTop.transform.position.z;
			// The Vector2 converts to a Vector3 with z 0. The original z is kept in a separate
			// field and restored on the next line.
			AdViewTop_pos = Camera.main.ScreenToWorldPoint(new Vector2(Screen.width * 0.5f, Screen.height));	
			AdViewTop.transform.position = new Vector3(AdViewTop_pos.x, AdViewTop_pos.y, AdViewTop_pos_z);
			BottomPos = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width * 0.5f, 0, 0));	
			BottomBar.transform.position = new Vector3(BottomPos.x, BottomPos.y, BottomBar.transform.position.z);
		
			AdViewTop.SendMessage("DispStart");
			AdWebViewIcon.SendMessage("AdcpcDisp");
			break;
		case 2:
			//広告ネットワーク　下部表示
			BottomPos = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width * 0.5f, BottomPos_y, 0));	
			BottomBar.transform.position = new Vector3(BottomPos.x, BottomPos.y + tool_margin, BottomBar.transform.position.z);
			// The bottom ad goes to the bottom centre of the screen, at its own z.
			AdViewBottomPos = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width * 0.5f, 0, 0));	
			AdViewBottom.transform.position = new Vector3(AdViewBottomPos.x, AdViewBottomPos.y, AdViewBottom.transform.position.z);
			
			AdViewBottom.SendMessage("DispStart");
			AdWebViewIcon.SendMessage("AdcpcDisp");
			
			
			break;
		// Both ads: the bar is placed as in case 2 and the top ad as in case 1.
		case 3:
			//広告ネットワーク　上部表示＋下部表示
			BottomPos = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width * 0.5f, BottomPos_y, 0));	
			BottomBar.transform.position = new Vector3(BottomPos.x, BottomPos.y + tool_margin, BottomBar.transform.position.z);
			
			AdViewTop_pos_z = AdViewTop.transform.position.z;
			AdViewTop_pos = Camera.main.ScreenToWorldPoint(new Vector2(Screen.width * 0.5f, Screen.height));	
			AdViewTop.transform.position = new Vector3(AdViewTop_pos.x, AdViewTop_pos.y, AdViewTop_pos_z);
			AdViewBottomPos = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width * 0.5f, 0, 0));	
			AdViewBottom.transform.position = new Vector3(AdViewBottomPos.x, AdViewBottomPos.y, AdViewBottom.transform.position.z);
			
			AdViewTop.SendMessage("DispStart");
			AdViewBottom.SendMessage("DispStart");
			AdWebViewIcon.SendMessage("AdcpcDisp");
			
			break;
		}
	}
	
	/*広告バナー出現・消滅関数*/
	
	private void AdOn(){
		// The icon is shown in every mode from 1 to 3. Mode 0 and unknown values show nothing.
		switch(PlayerPrefs.GetInt("adEnable")){
		case 1:
			AdWebViewIcon.SendMessage("VisibilityOn");
			AdViewTop.SendMessage("VisibilityOn");
			break;
		case 2:
			AdWebViewIcon.SendMessage("VisibilityOn");
			AdViewBottom.SendMessage("VisibilityOn");
			break;
		case 3:
			AdWebViewIcon.SendMessage("VisibilityOn");
			AdViewTop.SendMessage("VisibilityOn");
			AdViewBottom.SendMessage("VisibilityOn");
			break;
		}		
	}
	
	private void AdOff(){
		// The icon is not hidden here, even though AdOn shows it. AdDisplayOff or AdWEbViewIconOff
		// hides it.
		switch(PlayerPrefs.GetInt("adEnable")){
		case 1:
			AdViewTop.SendMessage("VisibilityOff");
			break;
		case 2:
			AdViewBottom.SendMessage("VisibilityOff");
			break;
		case 3:
			AdViewTop.SendMessage("VisibilityOff");
			AdViewBottom.SendMessage("VisibilityOff");
			break;
		}		
	}
	
	
	/// <summary>
	/// Ignores "adEnable" and shows all three objects, even in mode 0.
	/// </summary>
	private void AdDisplayOn(){
		AdViewTop.SendMessage("VisibilityOn");
		AdViewBottom.SendMessage("VisibilityOn");
		AdWebViewIcon.SendMessage("VisibilityOn");
	}
	
	private void AdDisplayOff(){
		AdViewTop.SendMessage("VisibilityOff");
		AdViewBottom.SendMessage("VisibilityOff");
		AdWebViewIcon.SendMessage("VisibilityOff");
	}
	
	private void AdWEbViewIconOn(){
		AdWebViewIcon.SendMessage("VisibilityOn");
	}
	
	private void AdViewBottomOn(){
		AdViewBottom.SendMessage("VisibilityOn");
	}
	
	private void AdViewTopOn(){
		AdViewTop.SendMessage("VisibilityOn");
	}
	
	private void AdWEbViewIconOff(){
		AdWebViewIcon.SendMessage("VisibilityOff");
	}
	
	private void AdViewBottomOff(){
		AdViewBottom.SendMessage("VisibilityOff");
	}
	
	private void AdViewTopOff(){
		AdViewTop.SendMessage("VisibilityOff");
	}
}
