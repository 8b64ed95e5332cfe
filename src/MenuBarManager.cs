/*
 * Toggles a menu bar, flipping MenubarFlg on each mouse-down. Opening hides the ad views through
 * BarManager messages, makes the button fully opaque, shows MenuBg and rotates the bar to 0
 * degrees. Closing does the reverse, with alpha 0.265 and a 90-degree z rotation. The tapped
 * object's collider is switched on 13 seconds after Start.
 */
using UnityEngine;

public class MenuBarManager : MonoBehaviour
{
    public tk2dSprite MenubarSprite;
    public bool       MenubarFlg;
    public tk2dSprite MenubarBtnSprite;
    public GameObject MenuBg;
    public GameObject AdWebViewIcon;
    public GameObject AdHeaderBanner;

    public GameObject BarManager;

    public int AdState;

	void Start ()
	{   
        // PlayerPrefs.GetInt returns 0 for a missing key, and 0 sends no ad messages. The value is
        // read directly, not through Crypt.
        AdState = PlayerPrefs.GetInt("adEnable");

	    this.Invoke("BtnColliderStart", 13f);
	}

	void BtnColliderStart()
	{
	    this.collider.enabled = true;
	}

	void OnMouseDown ()
	{
	    if( MenubarFlg == false )
	    {
            // AdState picks the messages. Any value of 1 or more covers the web-view icon, 1 or 3
            // the top view, and 2 or 3 the bottom view. So 3 sends all three, and 2 sends the icon
            // and the bottom view.
            if(AdState>=1)
            {
              this.BarManager.SendMessage("AdWEbViewIconOff");
            }
            if(AdState==1 || AdState==3)
            {
              this.BarManager.SendMessage("AdViewTopOff");
            }
            if(AdState==2 || AdState==3)
            {
              this.BarManager.SendMessage("AdViewBottomOff");
            }

            // The button collider stays off during the 0.1-second tween and is restored in
            // onComplete, so a second tap cannot start an overlapping tween.
            MenubarBtnSprite.collider.enabled                                               = false;
	        MenubarBtnSprite.color                                                          = new Color( MenubarBtnSprite.color.r, MenubarBtnSprite.color.g, MenubarBtnSprite.color.b, 1.0f );
	        MenuBg.SetActive( true );
            Go.to(MenubarSprite.transform, 0.1f, new GoTweenConfig()
            .rotation(new Vector3(0, 0, 0)).onComplete(c => { MenubarBtnSprite.collider.enabled = true; }));           
            MenubarFlg                                                                      = true;
	    }
	    else
	    if( MenubarFlg == true )
	    {   
			if(AdState>=1)
            {
              this.BarManager.SendMessage("AdWEbViewIconOn");
            }
            if(AdState==1 || AdState==3)
            {
              this.BarManager.SendMessage("AdViewTopOn");
            }
            if(AdState==2 || AdState==3)
            {
              this.BarManager.SendMessage("AdViewBottomOn");
            }

	        MenubarBtnSprite.collider.enabled                                               = false;
	        MenubarBtnSprite.color                                                          = new Color( MenubarBtnSprite.color.r, MenubarBtnSprite.color.g, MenubarBtnSprite.color.b, 0.265f );
	        MenuBg.SetActive( false );
            Go.to(MenubarSprite.transform, 0.1f, new GoTweenConfig()
            .rotation(new Vector3(0, 0, 90)).onComplete(c => { MenubarBtnSprite.collider.enabled = true; }));                
            MenubarFlg                                                                      = false;
	    }
	}
}
