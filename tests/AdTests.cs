using System.Linq;
using UnityEngine;
using Xunit;

public class AdModeTests : GameTest
{
    const string IMobilePlugin = "[android] com.nra.unityplugin.ad.imobilesdk.imobilePlugin.";

    /// <summary>Plays stage 1 with ads on and these settings saved.</summary>
    static void PlayStageWith(params string[] settings)
    {
        PlayerPrefs.SetString("adEnable", "adon");
        for (int i = 0; i < settings.Length; i += 2) PlayerPrefs.SetString(settings[i], settings[i + 1]);
        PlayStage(1);
    }

    static WebViewObject View(string name) { return Find(name).GetComponent<WebViewObject>(); }

    [Theory]
    [InlineData("nend")]
    [InlineData("imobile")]
    [InlineData("webview")]
    public void TheBannerModesNetworkShowsAndTheHintHidesAndShowsIt(string mode)
    {
        PlayStageWith("BannerMode", mode);
        System.Func<bool> shown = () => mode == "nend" ? Find("NendAdBanner").GetComponent<NendAdBanner>().Visible
            : mode == "webview" ? View("webViewObjectBanner").Visible
            : Engine.Lines.Last(l => l.StartsWith(IMobilePlugin + "SetVisibility")).EndsWith("(True)");
        if (mode != "nend") Assert.Null(Find("NendAdBanner"));
        if (mode == "imobile") Assert.Contains(IMobilePlugin + "Init(, , )", Engine.Lines);

        Taps("BtnMenu", "btn_hint");
        Assert.False(shown());
        Taps("HintCloseBtn");
        Assert.True(shown());
    }

    [Theory]
    [InlineData("nend")]
    [InlineData("imobile")]
    [InlineData("webview")]
    public void TheIconModesNetworkShowsWithTheMenuAndHidesWithIt(string mode)
    {
        PlayStageWith("IconadMode", mode);
        System.Func<bool> shown = () => mode == "nend" ? Find("AdNendIcon").GetComponent<NendAdIcon>().Visible
            : mode == "webview" ? View("webViewObjectIcon").Visible
            : IMobileSdkAdsUnityPlugin.Visibility[1];

        Taps("BtnMenu");
        Assert.True(shown());
        Assert.True(Find("AdNendIcon").GetComponent<NendAdIcon>().Visible);
        Taps("btn_close");
        Assert.False(shown());
    }

    [Theory]
    [InlineData(1)]
    [InlineData(2)]
    [InlineData(3)]
    public void RandIconModePicksANetworkBySeed(int seed)
    {
        Random.seed = seed;
        string expected = new[] { "Adicon2", "imobicon", "webicon" }[Random.Range(0, 3)];
        Random.seed = seed;

        PlayStageWith("IconadMode", "rand");

        Assert.Equal(expected, Find("AdIconBase").tag);
        Assert.Equal(expected == "webicon", Find("webViewObjectIcon") != null);
    }

    [Fact]
    public void SceanMoveHidesTheIMobileViews()
    {
        PlayStageWith("IconadMode", "imobile", "BannerMode", "imobile");
        Taps("BtnMenu");
        Assert.True(IMobileSdkAdsUnityPlugin.Visibility[1]);

        Player.Send("Ad", "SceanMove");

        Assert.False(IMobileSdkAdsUnityPlugin.Visibility[1]);
        Assert.Equal(IMobilePlugin + "SetVisibility(False)", Engine.Lines.Last(l => l.StartsWith(IMobilePlugin)));
    }

    [Fact]
    public void AdsOffHidesMoreAppAndTheEscapeIcon()
    {
        PlayerPrefs.SetString("adEnable", "adoff");
        PlayStage(1);

        Assert.Null(Find("MoreApp"));
        Assert.Null(Find("AdEscapeIcon"));
        Assert.Null(Find("AdIconFrame"));
    }

    [Fact]
    public void DisplayInfoComesFromTheDeviceAndAdGetReadyReadsItAgainWhenMissing()
    {
        PlayStageWith();
        Assert.Equal(320, PlayerPrefs.GetInt("Dpi"));
        Assert.Equal(0.5f, PlayerPrefs.GetFloat("DpiRatio"));
        Assert.Equal(2f, PlayerPrefs.GetFloat("WebDpiRatio"));
        Assert.Equal("Mobile", PlayerPrefs.GetString("Device"));

        foreach (string key in new[] { "Dpi", "DpiRatio", "WebDpiRatio", "Device" }) PlayerPrefs.DeleteKey(key);
        Player.Send("AdGetReady", "DispCheck");

        Assert.Equal(320, PlayerPrefs.GetInt("Dpi"));
        Assert.Equal(2f, PlayerPrefs.GetFloat("WebDpiRatio"));
        Assert.Equal("Mobile", PlayerPrefs.GetString("Device"));
    }

    [Fact]
    public void WebViewAdsLoadTheirAddressSizedAndPlacedFromTheirSprites()
    {
        PlayStageWith("IconadMode", "webview", "BannerMode", "webview", "WallMode", "EscapeWall");
        Taps("MoreApp");

        WebViewObject icon = View("EscapeIconwebviewobject"), banner = View("webViewObjectEscapeBaner");
        Assert.Equal("http://ads.example/escape_icon.php?aid=1&iconsize=50", icon.Url);
        Assert.Equal(new[] { 510, 590, 30, 270 }, icon.Margins);
        Assert.Equal(new[] { 220, 0, 220, 760 }, banner.Margins);
        Assert.Equal("http://ads.example/app/footer.php?aid=YOUR_APP_ID&os=android&device=Mobile", View("webViewObjectBanner").Url);
        Assert.Equal(new[] { 270, 0, 270, 860 }, View("webViewObjectBanner").Margins);
        Assert.Equal("http://ads.example/app/icon.php?os=android&aid=YOUR_APP_ID&device=Mobile&iconsize=50", View("webViewObjectIcon").Url);
        Assert.Equal(new[] { 510, 710, 30, 150 }, View("webViewObjectIcon").Margins);
        WebViewObject wall = Engine.Objects(true).Select(o => o.GetComponent<WebViewObject>()).Last(v => v != null && v.name == "webViewObjectMenu");
        Assert.Equal("http://ads.example/ap_bana/escape_wall_and.php?os=1&aid=YOUR_AID", wall.Url);
        Assert.Equal(new[] { 270, 430, 270, 430 }, wall.Margins);
        Assert.True(wall.Visible && Find("Escape_wall").activeSelf);
        Assert.Contains(Engine.Lines, l => l.StartsWith("[imobile] view ") && l.EndsWith(" created for spot 0 at 0, 0"));
        Player.Send("AdEscapeIcon", "iconDestory");
        Assert.Null(Find("EscapeIconwebviewobject"));
    }

    [Fact]
    public void RectangleShowsAndHidesTheBigBanner()
    {
        PlayStageWith("BigBannerMode", "nend");
        var big = Find("AdNendBigBanner").GetComponent<NendAdBanner>();

        Player.Send("Rectangle", "CollOn");
        Assert.True(big.Visible);
        Player.Send("Rectangle", "CollOff");
        Assert.False(big.Visible);
    }

    [Fact]
    public void NendUtilsFindsTheNendComponentsByName()
    {
        PlayStageWith();
        Assert.Same(Find("NendAdBanner").GetComponent<NendAdBanner>(), NendUtils.GetBannerComponent("NendAdBanner"));
        Assert.Same(Find("AdNendIcon").GetComponent<NendAdIcon>(), NendUtils.GetIconComponent("AdNendIcon"));
        Assert.Null(NendUtils.GetIconComponent("NendAdBanner"));
        Assert.Null(NendUtils.GetBannerComponent("Nothing"));
    }
}

public class AdWallTests : ServerTest
{
    /// <summary>Title, started again with ads on (its ad window kept away), with this setting served.</summary>
    void PlayTitleWith(string element, string value)
    {
        AndroidDevice.InstalledPackages.Add("com.example.actad");
        PlayerPrefs.SetString("adEnable", "adon");
        server.SettingsXml = System.Text.RegularExpressions.Regex.Replace(server.SettingsXml, "<" + element + ">[^<]*<", "<" + element + ">" + value + "<");
        Player.Start();
    }

    [Theory]
    [InlineData("imobile", "[imobile] show wall")]
    [InlineData("gamefeat", "[android] jp.basicinc.gamefeat.android.sdk.controller.GameFeatAppController.show(android.app.Activity)")]
    [InlineData("adcrops", "[android] com.app.supp.ixdara.AdcropsCustomizeDemoActivity.adcrops()")]
    [InlineData("appp", "[android] com.amoad.amoadsdk.unity.WallPlugin.showWall(android.app.Activity)")]
    [InlineData("EscapeWall", "[webview] webViewObjectMenu loads http://ads.example/ap_bana/escape_wall_and.php?os=1&aid=YOUR_AID")]
    [InlineData("QuestionWall", null)]
    public void MoreAppOpensTheWallThatWallModeNames(string mode, string call)
    {
        PlayTitleWith("wallmode", mode);
        Assert.Null(Find("QuestionWall"));

        Taps("MoreApp");

        if (call != null) Assert.Contains(call, Engine.Lines);
        Assert.Equal(mode == "QuestionWall", Find("QuestionWall") != null);
        Assert.Equal(mode == "EscapeWall", Find("Escape_wall") != null);
    }

    [Theory]
    [InlineData("imobile", "st1", "[imobile] show interstitial")]
    [InlineData("good", "st1", "[android] jp.actkey.goodad.goodadunity.goodadon(android.app.Activity)")]
    [InlineData("good", "Title", null)]
    public void ResumingShowsTheOnPauseAd(string mode, string scene, string call)
    {
        PlayTitleWith("onpausead", mode);
        if (scene != "Title") Player.Start(scene);
        int before = Engine.Lines.Count;

        Player.Pause(true);
        Player.Pause(false);

        string[] after = Engine.Lines.Skip(before).ToArray();
        if (call != null) Assert.Contains(call, after);
        else Assert.DoesNotContain(after, l => l.StartsWith("[android] jp.actkey.goodad"));
    }
}

public class AdBarTests : GameTest
{
    [Fact]
    public void ToolBarsFollowTheCameraAndTheToolposSetting()
    {
        PlayerPrefs.SetInt("toolpos", 30);
        Player.Start("StageSelect");

        Assert.Equal(new Vector3(320, 960, -15), Find("TopToolbar").transform.position);
        Assert.Equal(new Vector3(320, 0, -15), Find("FooterBannerBase").transform.position);
        Assert.Equal(100 * 2 + 30, Find("BottomToolbar").transform.position.y);
    }

    [Fact]
    public void MenuBarTurnsOnAfter13SecondsAndEachTapTogglesTheMenu()
    {
        Player.Start("StageSelect");
        Engine.Run(12);
        Assert.False(Find("MenuBarBtn").collider.enabled);
        Engine.Run(1.1f);
        Assert.True(Find("MenuBarBtn").collider.enabled);

        Taps("MenuBarBtn");
        Assert.NotNull(Find("MenuBg"));
        Assert.Equal(0, Find("Menubar").transform.eulerAngles.z, 3);
        Taps("MenuBarBtn");
        Assert.Null(Find("MenuBg"));
        Assert.Equal(90, Find("Menubar").transform.eulerAngles.z, 3);
    }
}

public class PluginTests : ServerTest
{
    public PluginTests()
    {
        AndroidDevice.InstalledPackages.Add("com.example.actad");
        Player.Start();
    }

    [Fact]
    public void MetapsStartsTheSdkAndItsRewardsAddUp()
    {
        Assert.Contains("[android] net.metaps.sdk.UnityWrapper.initialize(APP_ID_PLACEHOLDER, True, 0)", Engine.Lines);
        Player.Send("Metaps", "MetapStart");
        Assert.Contains("[android] net.metaps.sdk.UnityWrapper.launchOfferWall(testEndUserId, testScenario)", Engine.Lines);

        PlayerPrefs.SetInt("AppGetMoneyTotal", 300);
        Player.Send("MetapsPluginAndroid", "ReceiverRetrieve", "{\"appName\": \"Puzzle\", \"rewardForUser\": 50}");
        Assert.Equal(50, PlayerPrefs.GetInt("AppGetMoney"));
        Assert.Equal(350, PlayerPrefs.GetInt("AppGetMoneyTotal"));
        Assert.True(Logged("metaps__Points retrieved 50 from Puzzle"));

        Player.Send("MetapsPluginAndroid", "ReceiverFinalizeOnError", "{\"appName\": \"Puzzle\"}");
        Assert.True(Logged("metaps__Error with Puzzle"));
    }

    [Fact]
    public void PushRegistersWithThePackageAndSenderId()
    {
        var push = Find("ANDROIDPushNotificationObject").GetComponent<ANDROIDPushNotificationObject>();
        Assert.Equal("com.example.kyari", push.RegisteredPackage);
        Assert.Equal("YOUR_GCM_SENDER_ID", push.RegisteredSenderId);
    }

    [Fact]
    public void GameFeatAndMoreBtnOpenTheirWalls()
    {
        Player.Send("GameFeat", "loadGF");
        Player.Send("MoreBtn", "MoreView");
        Assert.Contains("[android] jp.basicinc.gamefeat.android.sdk.controller.GameFeatAppController.show(android.app.Activity)", Engine.Lines);
        Assert.Contains("[gamefeat] start YOUR_APP_ID", Engine.Lines);
    }
}
