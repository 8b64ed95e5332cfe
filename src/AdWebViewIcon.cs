/*
 * Shows a web-view icon ad laid exactly over a named sprite. WebIconDisp measures the sprite on
 * screen, requests an icon page sized to it, and sets the web view's margins to the sprite's
 * screen rectangle. Only one icon view exists at a time, found by its object name. iconDestory
 * removes it so a later WebIconDisp can build it again.
 */
using UnityEngine;

public class AdWebViewIcon : MonoBehaviour
{
    public bool automaticDisplay;

    string UrlIcon;

    WebViewObject webViewObjectIcon;

    GameObject Adobject;

    void Awake()
    {
    }

    void Start()
    {
    }
   
    public void WebIconDisp(string TargetIconBaseName)
    {
            Adobject = GameObject.Find(TargetIconBaseName);
            // Icon size is the sprite's on-screen width in pixels, from the screen x of its right
            // and left bounds, times DpiRatio; a 200-pixel width with ratio 0.5 gives 100.
            int iconsize = (int)((Camera.main.WorldToScreenPoint(new Vector3(Adobject.renderer.bounds.max.x, 0f, 0f)).x - Camera.main.WorldToScreenPoint(new Vector3(Adobject.renderer.bounds.min.x, 0, 0)).x) * PlayerPrefs.GetFloat("DpiRatio"));
            // While an object named webViewObjectIcon exists, further calls do nothing, so repeat
            // calls never stack views.
            if (GameObject.Find("webViewObjectIcon") == null)
            {
                Debug.Log("AdWebViewIcon==DispStart");
                UrlIcon = "http://ads.example/app/icon.php?os=android&aid=YOUR_APP_ID&device=" + PlayerPrefs.GetString("Device") + "&iconsize=" + iconsize;
                Debug.Log("UrlIcon ==>" + UrlIcon);
                webViewObjectIcon = (new GameObject("webViewObjectIcon")).AddComponent<WebViewObject>();
                webViewObjectIcon.Init((msg) =>
                {
                           Debug.Log(string.Format("CallFromJS[{0}]", msg));
                });

                webViewObjectIcon.LoadURL(UrlIcon);
                // Margins are left, top, right, bottom in pixels: left is the bounds' left x, top
                // is the height minus the top y, right is the width minus the right x, and bottom
                // is the bottom y, since screen y starts at the bottom.
                webViewObjectIcon.SetMargins(
                        (int)Camera.main.WorldToScreenPoint(new Vector3(Adobject.renderer.bounds.min.x, 0f, 0f)).x,
                        Screen.height - (int)Camera.main.WorldToScreenPoint(new Vector3(0f, Adobject.renderer.bounds.max.y, 0f)).y,
                        Screen.width - (int)Camera.main.WorldToScreenPoint(new Vector3(Adobject.renderer.bounds.max.x, 0f, 0f)).x,
                        (int)Camera.main.WorldToScreenPoint(new Vector3(0f, Adobject.renderer.bounds.min.y, 0f)).y
            );
            // Logs the same four margins for checking the placement.
            Debug.Log("aaaaaaaaaaaaaaaaaaaaaaaa" + (int)Camera.main.WorldToScreenPoint(new Vector3(Adobject.renderer.bounds.min.x, 0f, 0f)).x);
            Debug.Log("aaaaaaaaaaaaaaaaaaaaaaaa" + (Screen.height - (int)Camera.main.WorldToScreenPoint(new Vector3(0f, Adobject.renderer.bounds.max.y, 0f)).y));
            Debug.Log("aaaaaaaaaaaaaaaaaaaaaaaa" + (Screen.width - (int)Camera.main.WorldToScreenPoint(new Vector3(Adobject.renderer.bounds.max.x, 0f, 0f)).x));
            Debug.Log("aaaaaaaaaaaaaaaaaaaaaaaa" + (int)Camera.main.WorldToScreenPoint(new Vector3(0f, Adobject.renderer.bounds.min.y, 0f)).y);
            if (automaticDisplay)
                {
                    webViewObjectIcon.SetVisibility(true);
                }
            }
    }

    public void VisibilityOff()
    {
        webViewObjectIcon.SetVisibility(false);
    }

    public void VisibilityOn()
    {

        webViewObjectIcon.SetVisibility(true);
    }

    /// <summary>
    /// Destroying the named object clears the guard in WebIconDisp, so the next call recreates the
    /// view.
    /// </summary>
    public void iconDestory()
    {
        Destroy(GameObject.Find("webViewObjectIcon"));
    }
}
