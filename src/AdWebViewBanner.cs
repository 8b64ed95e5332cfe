/*
 * Shows a web-view banner ad placed over a named 2D Toolkit sprite. WebViewBannerDisp reads
 * density ratios and a device string from PlayerPrefs, finds the sprite, works out default margins
 * from its size, then loads the ad page into a new web view. Screen margins are chosen by banner
 * size and display position. VisibilityOn and VisibilityOff only work after WebViewBannerDisp has
 * run, since that call creates the web view they use.
 */
using UnityEngine;

public class AdWebViewBanner : MonoBehaviour
{
    public bool automaticDisplay;

    string UrlAdWebViewBanner;

    WebViewObject webViewObjectBanner;

    int BannerSize_Y;
    int BannerSize_x;

    int left;
    int top;
    int right;
    int bottom;

    GameObject AdWebViewBannerBase;

    enum BannerSize 
    {
        SIZE_320x50,
        SIZE_300x250
    }

    [SerializeField]
    private BannerSize bannersize = BannerSize.SIZE_320x50;

    enum DisplayPosition
    {
       Top_Center,
       Bottom_Center,
       Custom
    }

    [SerializeField]
    private DisplayPosition displayposition;

    void Awake()
    {
    }

    void Start()
    {
    }
    public void WebViewBannerDisp(string TargetBannerBaseName)
    {
        // These PlayerPrefs keys are written elsewhere; a missing key yields 0 or an empty string,
        // which would collapse the scaled sizes below.
        float DpiRatio = PlayerPrefs.GetFloat("DpiRatio");
        float WebDpiRatio = PlayerPrefs.GetFloat("WebDpiRatio");
        string Device = PlayerPrefs.GetString("Device");

     if (GameObject.Find(TargetBannerBaseName) != null)
     {
          Debug.Log("AdWebViewBanner" + TargetBannerBaseName + " == Found");
          AdWebViewBannerBase = GameObject.Find (TargetBannerBaseName);
     }
        else
     {
                Debug.Log("AdWebViewBanner" + TargetBannerBaseName + " == NotFound");
                }

        // Top margin is the screen height minus half the sprite's untrimmed height, scaled: with
        // height 1280, sprite height 100 and WebDpiRatio 2, top = 1280 - 100 = 1180, leaving a
        // 100-pixel strip at the bottom.
        top = (int)(Screen.height - AdWebViewBannerBase.GetComponent<tk2dSprite>().GetUntrimmedBounds().size.y * 0.5f * WebDpiRatio);
        // Centres the banner horizontally: with width 720, sprite width 320 and ratio 2, left =
        // (720 - 320) * 0.5 = 200 on each side.
        left = (int)((Screen.width - AdWebViewBannerBase.GetComponent<tk2dSprite>().GetUntrimmedBounds().size.x * 0.5f * WebDpiRatio) * 0.5f);

        UrlAdWebViewBanner = "http://ads.example/app/footer.php?aid=YOUR_APP_ID&os=android&device="+ Device;

        Debug.Log("UrlAdWebViewBanner == " + UrlAdWebViewBanner);
        // Each call makes a fresh GameObject and web view and stores it in the field, replacing
        // the one VisibilityOn and VisibilityOff use.
        webViewObjectBanner = new GameObject("webViewObjectBanner").AddComponent<WebViewObject>();
        webViewObjectBanner.Init(
           cb: (msg) =>
            {
                Debug.Log(string.Format("CallFromJS[{0}]", msg));
            });      

        webViewObjectBanner.LoadURL(UrlAdWebViewBanner);

        switch (bannersize) 
        {
        case BannerSize.SIZE_320x50:
            switch(displayposition)
            {
            // Top placement moves the earlier top margin to the bottom and pins the banner to the
            // screen's top edge; right equals left to keep it centred.
            case DisplayPosition.Top_Center:
                    bottom = top;
                    top = 0;
                    right = left;
                    webViewObjectBanner.SetMargins(left, top, right, bottom);
                    break;
                // Bottom placement keeps the computed top margin; bottom keeps whatever value the
                // field already held, zero on the first call.
                case DisplayPosition.Bottom_Center:
                    right = left;
                    webViewObjectBanner.SetMargins(left, top, right, bottom);
                    break;
                // Custom placement maps the sprite's world bounds to screen pixels; screen y
                // counts up from the bottom, so top is the screen height minus the bounds' top
                // edge.
                case DisplayPosition.Custom:
                    left = (int)Camera.main.WorldToScreenPoint (new Vector3 (AdWebViewBannerBase.renderer.bounds.min.x, 0, 0)).x;
                    top = (int)(Screen.height - Camera.main.WorldToScreenPoint (new Vector3 (0, AdWebViewBannerBase.renderer.bounds.max.y, 0)).y);
                    right = Screen.width - (left + ((int)(AdWebViewBannerBase.GetComponent<tk2dSprite>().GetUntrimmedBounds().size.x * 0.5 * WebDpiRatio)));
                    bottom = Screen.height - (top + ((int)(AdWebViewBannerBase.GetComponent<tk2dSprite>().GetUntrimmedBounds().size.y * 0.5 * WebDpiRatio)));
                    webViewObjectBanner.SetMargins(left, top, right, bottom);
                    break;
                default:
                    break;
                        }
                break;
            case BannerSize.SIZE_300x250:
              switch (displayposition)
                    {
                    case DisplayPosition.Top_Center:
                       bottom = top;
                       top = 0;
                       right = left;
                       webViewObjectBanner.SetMargins(left, top, right, bottom);
                       break;
                    case DisplayPosition.Bottom_Center:
                       right = left;
                       webViewObjectBanner.SetMargins(left, top, right, bottom);
                       break;
                    case DisplayPosition.Custom:
                        // For the large banner the left edge is the density-scaled screen width
                        // minus 300.
                        left = (int)(Screen.width * DpiRatio - 300);
                        top = (int)(Screen.height - Camera.main.WorldToScreenPoint (new Vector3 (0, AdWebViewBannerBase.renderer.bounds.max.y, 0)).y);
                        right = Screen.width - (left + ((int)(AdWebViewBannerBase.GetComponent<tk2dSprite>().GetUntrimmedBounds().size.x * 0.5 * WebDpiRatio)));
                        bottom = Screen.height - (top + ((int)(AdWebViewBannerBase.GetComponent<tk2dSprite>().GetUntrimmedBounds().size.y * 0.5 * WebDpiRatio)));
                        webViewObjectBanner.SetMargins(left, top, right, bottom);
                       break;
                    default:
                       break;
                     }
                break;
        default:
                break;
        }
                        
        // Without automaticDisplay the banner stays hidden until VisibilityOn is called.
        if (automaticDisplay)
        {     
           webViewObjectBanner.SetVisibility(true);
        }
     }

    public void VisibilityOn()
    {

        webViewObjectBanner.SetVisibility(true);
    }

    public void VisibilityOff()
    {
        webViewObjectBanner.SetVisibility(false);

    }


}
