// Stand-in for Unity's Android bridge (AndroidJavaClass, AndroidJavaObject, AndroidJNI) and for
// the phone behind it: a plain device whose activity reports its display metrics, whose ad SDK
// classes print each call and return defaults, and whose offer-wall wrapper (Metaps'
// net.metaps.sdk.UnityWrapper) keeps its initialisation and reads offers from JSON.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Web.Script.Serialization;

namespace UnityEngine
{
    public static class AndroidJNI
    {
        public static int AttachCurrentThread() { return 0; }
    }

    public class AndroidJavaObject
    {
        internal readonly string className;
        internal readonly Dictionary<string, object> fields = new Dictionary<string, object>();

        public AndroidJavaObject(string className, params object[] args)
        {
            this.className = className;
            // No Java object is made here: the constructor only prints the class name and
            // arguments, and prints nothing for android. or net.metaps. classes or for an
            // AndroidJavaClass, where Unity constructs the object on the Java side.
            AndroidDevice.Construct(this, args);
        }

        public void Call(string methodName, params object[] args) { AndroidDevice.Call(this, methodName, args); }
        public T Call<T>(string methodName, params object[] args) { return Cast<T>(AndroidDevice.Call(this, methodName, args)); }
        public T Get<T>(string fieldName)
        {
            object v;
            return fields.TryGetValue(fieldName, out v) ? Cast<T>(v) : default(T);
        }
        public void CallStatic(string methodName, params object[] args) { AndroidDevice.CallStatic(className, methodName, args); }
        public T CallStatic<T>(string methodName, params object[] args) { return Cast<T>(AndroidDevice.CallStatic(className, methodName, args)); }
        public T GetStatic<T>(string fieldName) { return Cast<T>(AndroidDevice.GetStatic(className, fieldName)); }

        internal static T Cast<T>(object v)
        {
            if (v == null) return default(T);
            if (v is T) return (T)v;
            return (T)System.Convert.ChangeType(v, typeof(T), CultureInfo.InvariantCulture);
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }

    /// <summary>The phone the game runs on, seen through the Java bridge.</summary>
    public static class AndroidDevice
    {
        /// <summary>
        /// A fixed 320 dpi on every run, where a real phone reports its own density; getMetrics
        /// below copies it into densityDpi, xdpi and ydpi alike.
        /// </summary>
        public const int DensityDpi = 320;
        /// <summary>Packages the phone has installed: those named, comma-separated, by the
        /// DEVICE_INSTALLED_PACKAGES setting; none by default.</summary>
        public static readonly HashSet<string> InstalledPackages = new HashSet<string>();
        static bool metapsInitialized;
        static AndroidJavaObject activity;

        internal static void Reset()
        {
            metapsInitialized = false;
            activity = null;
            InstalledPackages.Clear();
            foreach (string p in (Environment.GetEnvironmentVariable("DEVICE_INSTALLED_PACKAGES") ?? "").Split(','))
                if (p.Trim() != "") InstalledPackages.Add(p.Trim());
        }

        internal static void Construct(AndroidJavaObject obj, object[] args)
        {
            if (!obj.className.StartsWith("android.") && !obj.className.StartsWith("net.metaps.") && !(obj is AndroidJavaClass))
                Engine.Report("[android] new " + obj.className + "(" + Join(args) + ")");
        }

        internal static object GetStatic(string className, string field)
        {
            if (className == "com.unity3d.player.UnityPlayer" && field == "currentActivity")
                return activity ?? (activity = new AndroidJavaObject("android.app.Activity"));
            return null;
        }

        internal static object Call(AndroidJavaObject obj, string method, object[] args)
        {
            switch (obj.className + "." + method)
            {
                case "android.app.Activity.getWindowManager":
                    return new AndroidJavaObject("android.view.WindowManager");
                case "android.view.WindowManager.getDefaultDisplay":
                    return new AndroidJavaObject("android.view.Display");
                case "android.view.Display.getMetrics":
                    var metrics = (AndroidJavaObject)args[0];
                    metrics.fields["densityDpi"] = DensityDpi;
                    metrics.fields["xdpi"] = (float)DensityDpi;
                    metrics.fields["ydpi"] = (float)DensityDpi;
                    metrics.fields["widthPixels"] = Screen.width;
                    metrics.fields["heightPixels"] = Screen.height;
                    return null;
            }
            if (obj.className == "net.metaps.sdk.Offer" && method.StartsWith("get"))
            {
                object v;
                string key = char.ToLowerInvariant(method[3]) + method.Substring(4);
                return obj.fields.TryGetValue(key, out v) ? v : null;
            }
            // Any other call runs no Java code: it is printed and gives null, so a Call<T> gets
            // T's default, where Unity would run the Java method and return its result.
            Engine.Report("[android] " + obj.className + "." + method + "(" + Join(args) + ")");
            return null;
        }

        internal static object CallStatic(string className, string method, object[] args)
        {
            if (className == "net.metaps.sdk.UnityWrapper")
            {
                switch (method)
                {
                    case "initialize": metapsInitialized = true; break;
                    case "isInitializationFinished": return metapsInitialized;
                    case "buildOfferFromJson": return Offer((string)args[0]);
                    case "getSdkModeProductionValue": return 0;
                    case "getSdkModeTestValue": return 1;
                }
            }
            Engine.Report("[android] " + className + "." + method + "(" + Join(args) + ")");
            return null;
        }

        static AndroidJavaObject Offer(string json)
        {
            var offer = new AndroidJavaObject("net.metaps.sdk.Offer");
            foreach (var kv in new JavaScriptSerializer().Deserialize<Dictionary<string, object>>(json))
                offer.fields[kv.Key] = kv.Value;
            return offer;
        }

        static string Join(object[] args)
        {
            return string.Join(", ", (args ?? new object[0]).Select(a => a is AndroidJavaObject j ? j.className : Convert.ToString(a, CultureInfo.InvariantCulture)));
        }
    }
}
