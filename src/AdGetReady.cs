/*
 * Reads Android display metrics through the Java bridge and caches them in PlayerPrefs. It stores
 * the density as Dpi, two scale factors derived from it, and a Tablet or Mobile label based on the
 * physical diagonal. DispCheck runs the lookup only while no Dpi key is stored, so the query
 * happens once until the prefs are cleared.
 */
using UnityEngine;

public class AdGetReady : MonoBehaviour {

void DispCheck () {
		if (!PlayerPrefs.HasKey("Dpi")) {
			GetDispInfo();
		}
	}
void GetDispInfo() {
         float dpiratio;
         float webdpiratio;

         var metrics = new AndroidJavaObject("android.util.DisplayMetrics");
         var unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
         var activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");

         if(activity == null) {
                 Debug.Log("aso_Activity object no found!");
         }

         var windowManager = activity.Call<AndroidJavaObject>("getWindowManager");

         if(windowManager == null) {
                 Debug.Log("aso_Window Manager object not found!");
         }

         var display = windowManager.Call<AndroidJavaObject>("getDefaultDisplay");

         if(display == null) {
                 Debug.Log("aso_Display object not found!");
         }

         // Metrics are read only when the activity, window manager and display were all obtained;
         // otherwise nothing is stored and the method returns.
         if(activity != null && windowManager != null && display != null) {
                 display.Call("getMetrics", metrics);
                 int densityDpi = metrics.Get<int>("densityDpi");

                 // webdpiratio is densityDpi / 160 and dpiratio roughly its inverse, so 240 gives
                 // 1.5 and 0.666, and 480 gives 3 and 0.333. Any density not listed, such as 213
                 // or 640, falls to the default of 1 for both.
                 switch(densityDpi)
                 {
                     case 120: // LDPI
                         dpiratio = 1.333f;
						 webdpiratio = 0.75f;
                         break;
                     case 160: // MDPI
                         dpiratio = 1f;
						 webdpiratio = 1f;
                         break;
                     case 240: // HDPI
                         dpiratio = 0.666f;
						 webdpiratio = 1.5f;
                         break;
                     case 320: // XHDPI
                         dpiratio = 0.5f;
						 webdpiratio = 2f;
                         break;
                     case 480: // XXHDPI
                         dpiratio = 0.333f;
						 webdpiratio = 3f;
                         break;
                     default:
                         dpiratio = 1f;
						 webdpiratio = 1f;
                         break;
                 }

                 // Once Dpi is written, DispCheck skips the lookup on later calls.
                 PlayerPrefs.SetInt("Dpi",densityDpi);
                 PlayerPrefs.SetFloat("DpiRatio",dpiratio);
				 PlayerPrefs.SetFloat("WebDpiRatio",webdpiratio);

                 //Screen Size
                 int widthPixels = metrics.Get<int>("widthPixels");
                 int heightPixels = metrics.Get<int>("heightPixels");

                 //Screen Dot Per Inch
                 float xdpi = metrics.Get<float>("xdpi");
                 float ydpi = metrics.Get<float>("ydpi");

                 //Convert inchi
                 float widthInches = widthPixels / xdpi;
                 float heightInches = heightPixels / ydpi;

                 //Calclate inch to diagonal
                 double diagonalInches = Mathf.Sqrt((widthInches * widthInches) + (heightInches * heightInches));

                 // Example: 720 x 1280 pixels at 320 dpi on both axes is 2.25 by 4 inches, a
                 // diagonal of about 4.59, so Device becomes Mobile; only diagonals above 6.5
                 // count as Tablet.
                 if(diagonalInches > 6.5) {
                     /// Tablet
                     PlayerPrefs.SetString("Device","Tablet");
                 }
                 else {
                     /// Mobile
                     PlayerPrefs.SetString("Device","Mobile");
                 }

         }
         else {
                 return;
         }
  }
}
