/*
 * Places the footer banner and the top and bottom toolbars at the screen edges once, in Awake, by
 * converting screen points through the main camera. Each object keeps its existing z depth.
 */
using UnityEngine;

public class ToolBarManager : MonoBehaviour {

	GameObject FooterBannerBase;
	GameObject BottomToolbar;
	GameObject  TopToolBar;
	// Use this for initialization
	void Awake () {
		
		int toolpos = PlayerPrefs.GetInt("toolpos",0);
		
		BottomToolbar = GameObject.Find("BottomToolbar");
		TopToolBar = GameObject.Find("TopToolbar");
		FooterBannerBase = GameObject.Find("FooterBannerBase");

		//カメラに対して描画範囲下部にバナーを配置
		Vector3 footerPoint = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width * 0.5f, 0.0f, 0.0f));
		FooterBannerBase.transform.position = new Vector3(footerPoint.x, footerPoint.y, FooterBannerBase.transform.position.z);
				//ボトムバーをデバイス画面の下部にバナー下になるように配置
				/////ここにピクセルのディスプレイ比率を掛ける（ipadリナが２）
				Vector3 bottomBarPoint = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width * 0.5f, FooterBannerBase.GetComponent<tk2dSprite>().GetUntrimmedBounds().size.y*PlayerPrefs.GetFloat("WebDpiRatio"), 0.0f));
				// The bottom bar sits above the banner. The banner sprite's untrimmed height,
				// scaled by the saved WebDpiRatio, is used as a screen y: a height of 50 and a
				// ratio of 2 give 100. A missing ratio reads as 0 and puts the bar at the bottom
				// edge. toolpos is then added in world units.
				BottomToolbar.transform.position = new Vector3(BottomToolbar.transform.position.x, bottomBarPoint.y+toolpos, BottomToolbar.transform.position.z);
		
		//トップバーをデバイス画面の上部に合わせて配置
		Vector3 topBarPoint = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width * 0.5f,Screen.height, 0.0f));
		TopToolBar.transform.position = new Vector3(topBarPoint.x,topBarPoint.y, TopToolBar.transform.position.z);
		
		Debug.Log(FooterBannerBase.transform.localPosition);
		
		
		
	}
	
	void Start () {
	}
	


}
