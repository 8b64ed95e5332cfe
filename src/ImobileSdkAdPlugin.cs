/*
 * Wraps a native Android ad banner plugin. ImobileBannerCreate picks tablet or phone IDs, works
 * out margins from the object's name and display position, then creates the Java plugin and
 * applies the margins. Every other call returns early until Init has created the plugin, so
 * ImobileBannerCreate must run first. OnDestroy calls the plugin's Destroy when the component goes
 * away.
 */
using UnityEngine;

public class ImobileSdkAdPlugin : MonoBehaviour
{
    enum DisplayPosition
    {
        Top_Center,
        Bottom_Center,
        Custom
    }

    [SerializeField]
    private DisplayPosition displayposition;

    [SerializeField]
    protected Account account;

    private int x;
    private int y;

    private int left;
    private int top;
    private int right;
    private int bottom;

    public bool automaticDisplay;

    private AndroidJavaObject plugin;

    void Start()
    {

    }

    public void ImobileBannerCreate()
    {
        float DpiRatio = PlayerPrefs.GetFloat("DpiRatio");
        float WebDpiRatio = PlayerPrefs.GetFloat("WebDpiRatio");
        string Device = PlayerPrefs.GetString("Device");

        // On tablets the phone IDs are overwritten with the tablet IDs in the serialized account,
        // so the swap lasts for this component's lifetime.
        if (Device == "Tablet")
        {
                account.android.media_id = account.android.media_id_Tab;
                account.android.spot_id= account.android.spot_id_Tab;
        }

        // The object's name picks the banner width: 320 for the normal banner, 300 for the big
        // one.
        if (transform.name == "imobileAdBanner")
        {
                switch (displayposition)
                {
                case DisplayPosition.Top_Center:
                        // Left is the density-scaled width minus the banner width: width 720 with
                        // DpiRatio 0.5 gives 360 - 320 = 40.
                        left = (int)(Screen.width * DpiRatio - 320);
                        break;
                    case DisplayPosition.Bottom_Center:
                        // Top leaves room for a 50-unit banner height scaled by WebDpiRatio:
                        // height 1280 with ratio 2 gives 1180.
                        top = (int)(Screen.height - 50 * WebDpiRatio);
                        left = (int)(Screen.width * DpiRatio - 320);
                        break;
                    case DisplayPosition.Custom:
                        break;
                    default:
                        break;
                }
         }
            else if (transform.name == "imobileAdBigBanner")
            {
               switch (displayposition)
               {
                    case DisplayPosition.Top_Center:
                        left = (int)(Screen.width * DpiRatio - 300);
                        break;
                    case DisplayPosition.Bottom_Center:
                        top = (int)(Screen.height - 250 * WebDpiRatio);
                        left = (int)(Screen.width * DpiRatio - 300);
                        break;
                    case DisplayPosition.Custom:
                        break;
                    default:
                        break;
                }
          }

           // Init must come before SetMargins, which returns early while the plugin is null.
           Init();
           SetMargins(left, top, right, bottom);

        if (automaticDisplay)
        {
             // Show runs after a short Invoke delay rather than at once; Invoke finds it by method
             // name, so renaming Show breaks this.
             Invoke("Show", 0.01f);
        }
    }

    public void Init()
    {
       plugin = new AndroidJavaObject("com.nra.unityplugin.ad.imobilesdk.imobilePlugin");
       // Arguments go in publisher, spot, media order, which is not the order of the fields in the
       // ID class.
       plugin.Call("Init" , account.android.publisher_id , account.android.spot_id , account.android.media_id);
    }

    /// <summary>
    /// Releases the native banner only if Init ever created the plugin.
    /// </summary>
    public void OnDestroy()
    {
       if (plugin == null)
           return;
       plugin.Call("Destroy");
    }

    public void Show()
    {
       if (plugin == null)
             return;
       plugin.Call("Show");
    }

    public void SetMargins(int left, int top, int right, int bottom)
    {
      if (plugin == null)
          return;
          plugin.Call("SetMargins", left, top, right, bottom);
    }

    public void SetVisibility(bool v)
    {
      if (plugin == null)
           return;
      plugin.Call("SetVisibility", v);
    }

    /// <summary>
    /// Per-platform IDs; only the android entry is read here.
    /// </summary>
    [System.Serializable]
    protected class Account
    {
        public imobileID android;
        public imobileID iOS;
    }

    [System.Serializable]
    protected class imobileID
    {
        public string publisher_id;
        public string media_id;
        public string spot_id;
        public string media_id_Tab;
        public string spot_id_Tab;
    }
}
