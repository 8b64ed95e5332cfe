// Stand-in for the i-mobile ad SDK's Unity plug-in (IMobileSdkAdsUnityPlugin, iMobile): no ad
// network is reached; each call prints, views get new ids and their visibility is kept.
using System.Collections.Generic;
using UnityEngine;

public static class IMobileSdkAdsUnityPlugin
{
    /// <summary>Whether each ad view would be on screen, by view id.</summary>
    public static readonly Dictionary<int, bool> Visibility = new Dictionary<int, bool>();

    public static void addObserver(string gameObjectName) { Engine.Report("[imobile] addObserver " + gameObjectName); }
    public static void register(string publisherId, string mediaId, string spotId) { Engine.Report("[imobile] register " + spotId); }
    public static void start(string spotId) { Engine.Report("[imobile] start " + spotId); }
    public static void show(string spotId) { Engine.Report("[imobile] show " + spotId); }
    public static void stop() { Engine.Report("[imobile] stop"); }

    public static void setVisibility(int adViewId, bool visible)
    {
        Visibility[adViewId] = visible;
        Engine.Report("[imobile] view " + adViewId + (visible ? " shown" : " hidden"));
    }
}

public static class iMobile
{
    static int lastViewId;

    public static int createIMobileAdView_Android(int mediaId, int spotId, int left, int top)
    {
        int id = ++lastViewId;
        Engine.Report("[imobile] view " + id + " created for spot " + spotId + " at " + left + ", " + top);
        return id;
    }
}
