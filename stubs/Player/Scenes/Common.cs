// Part of the Unity player stand-in: what every scene holds (camera, sound, ads, escape wall,
// touch particles, UI manager).
using System.Linq;
using UnityEngine;

static class Common
{
    static readonly string[] Sounds =
    {
        "タイトルBGM", "オープニングBGM", "リザルトBGM", "arrow画面切り替えボタン", "とってをはめる音", "アイテムアップ",
        "アイテムゲット", "アイテムボックス解除", "アイテムボックス選択", "ウサギタッチ", "タイトル・リザルトでのボタン",
        "テンキー切り替え", "ドアが開く音", "ネジが外れる音", "ポップコーン", "メニューボタン音", "不正解", "宝箱が開く音",
        "正解", "閉じる（TAP）ボタン", "風船割れる音",
    };

    /// <summary>The parts every scene has, made first so that the scene's own scripts find them.</summary>
    public static void Build()
    {
        GameObject camera = Kit.Obj("Main Camera", 0, 0, -100);
        camera.tag = "MainCamera";
        camera.Add<Camera>();
        camera.Add<tk2dCamera>();

        var clips = Sounds.Select(n => AudioClip.Create(n, n.EndsWith("BGM") ? 44100 * 60 : 22050, 1, 44100, false)).ToArray();
        Kit.Obj("SoundManager", 0, 0).Add<SoundManager>().With(
            "bgm_list", clips.Select(c => new BGM().With("clip", c)).ToArray(),
            "se_list", clips.Select(c => new SE().With("clip", c)).ToArray());

        BuildAds();

        GameObject wall = Kit.Obj("Escape_wall", 320, 480, -60);
        wall.Add<AdEscapeWall>().webbase = Kit.Sprite("EscapeWallBase", "escape_wall_base", 320, 480, -60, wall);
        Kit.Button("BtnClose", "btn_close", 560, 760, -61, wall);

        if (Resources.Load("TouchEffect") == null)
        {
            GameObject effect = Kit.Obj("TouchEffect", 0, 0);
            effect.Add<MeshRenderer>();
            effect.Add<ParticleSystem>();
            Engine.RegisterPrefab("TouchEffect", effect);
        }
        Kit.Obj("ParticleCamera", 0, 0, -90);
        Kit.Obj("ParticleManager", 0, 0).Add<ParticleManager>();
        Kit.Obj("UiManager", 0, 0).Add<UiManager>();
    }

    /// <summary>Switches off the escape wall's base and close button where UiManager leaves the wall alone.</summary>
    public static void EscapeWallOff()
    {
        GameObject.Find("EscapeWallBase").transform.Off();
        GameObject.Find("BtnClose").transform.Off();
    }

    /// <summary>
    /// The ad controller, with its icon, banner and big banner controls on, and the objects each
    /// ad mode finds.
    /// </summary>
    static void BuildAds()
    {
        GameObject ad = Kit.Obj("Ad", 320, 480, -8);
        ad.Add<AdManager>().With(
            "IconControll", true, "BannerControll", true, "BigBannerControll", true,
            "TargetIconBaseName", "AdIconBase", "TargetBannerBaseName", "AdBannerBase", "TargetBigBannerBaseName", "AdBigBannerBase");
        Kit.Sprite("AdIconBase", "ad_icon_base", 560, 200, -8, ad);
        Kit.Sprite("AdIconFrame", "ad_icon_frame", 560, 200, -8, ad);
        Kit.Sprite("AdBannerBase", "ad_banner_base", 320, 910, -8, ad);
        Kit.Sprite("AdBigBannerBase", "ad_big_banner_base", 320, 480, -8, ad);
        Kit.Obj("AdNendIcon", 560, 200, -8, ad).Add<NendAdIcon>();
        Kit.Obj("AdNendIcon2", 560, 320, -8, ad).Add<NendAdIcon>();
        Kit.Sprite("NendAdBanner", "ad_banner_base", 320, 25, -8, ad).Add<NendAdBanner>();
        Kit.Obj("AdNendBigBanner", 320, 480, -8, ad).Add<NendAdBanner>();
        Kit.Obj("imobileAdBanner", 320, 25, -8, ad).Add<ImobileSdkAdPlugin>().automaticDisplay = true;
        Kit.Obj("imobileAdBigBanner", 320, 480, -8, ad).Add<ImobileSdkAdPlugin>();
        Kit.Obj("AdImobileIcon", 560, 200, -8, ad).Add<AdImobileIcon>().adViewAndroidId = 1;
        Kit.Obj("AdWebViewIcon", 560, 200, -8, ad).Add<AdWebViewIcon>().automaticDisplay = true;
        Kit.Obj("AdWebViewBanner", 320, 910, -8, ad).Add<AdWebViewBanner>().automaticDisplay = true;
        Kit.Obj("AdWebViewBigBanner", 320, 480, -8, ad).Add<AdWebViewBanner>().With("bannersize", 1);
        Kit.Obj("ImobileWall", 320, 480, -8, ad).Add<AdsImobile>().spotid = "wall";
        Kit.Obj("ImobileInterstitial", 320, 480, -8, ad).Add<ImobileInterstitial>().spotid = "interstitial";
        Kit.Button("MoreApp", "btn_more_app", 40, 200, -20, ad);
        Kit.Sprite("EscapeIconBase", "escape_icon_base", 560, 320, -8, ad);
        Kit.Obj("AdEscapeIcon", 560, 320, -8, ad).Add<AdEscapeIcon>().With(
            "AID", 1, "automaticDisplay", true, "UrlEscapeIcon", "http://ads.example/escape_icon.php");
        Kit.Sprite("AdEscapeBaner", "escape_banner_base", 320, 25, -8, ad).Add<AdEscapeBaner>();
        Kit.Obj("AdimobileBanner", 320, 25, -8, ad).Add<AdimobileBanner>();
        Kit.Obj("AdGetReady", 0, 0, -8, ad).Add<AdGetReady>();
    }
}
