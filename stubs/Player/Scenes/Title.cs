// Part of the Unity player stand-in: the Title scene, and the question wall and review pop-up
// that Result shares with it.
using System.Linq;
using UnityEngine;

static partial class Screens
{
    /// <summary>Logo, rabbit and smoke animations, the ad window, the title buttons and the plug-in objects.</summary>
    static void Title()
    {
        GameObject loader = Kit.Obj("LoadXml", 0, 0);
        loader.Add<LoadXml>();
        GameObject adWindow = Kit.Obj("AdWindowBg", -1000, 0, -300);
        tk2dSprite adView = Kit.Button("AdView", "ad_view", -692, 480, -301, adWindow);
        adView.scale = new Vector3(5, 7, 1);
        adView.collider.enabled = false;
        adView.Add<AdView>().With("AdWindowBg", adWindow, "AdNendBigBanner", GameObject.Find("AdNendBigBanner"));
        tk2dSprite[] smoke = { Kit.Sprite("Smoke1", "title_smoke", 200, 520, 4), Kit.Sprite("Smoke2", "title_smoke", 440, 520, 4) };
        foreach (tk2dSprite puff in smoke) puff.Off();
        Kit.Obj("TitleManager", 0, 0).Add<TitleManager>().With(
            "LoadXml", loader, "AdView", adView.gameObject, "AdWindowBg", adWindow,
            "TitleLogoAnime", Kit.Sprite("TitleLogo", "title_logo", 320, 760, 5).Add<Animation>(),
            "TitleUsaAnime", Kit.Sprite("TitleUsa", "title_usa", 320, 560, 5).Add<Animation>(),
            "SmokeAnime", smoke.Select(puff => puff.Add<tk2dSpriteAnimator>()).ToArray());

        Kit.Sprite("Gradiant", "title_gradiant", 320, 480, 20).Add<Gradiant>();
        GameObject effect = Kit.Obj("TitleEfect", 0, 0);
        TitleEfect men = effect.Add<TitleEfect>().With(
            "ManSprite", new[] { Kit.Sprite("Man1", "title_man_1", 140, 640, 4), Kit.Sprite("Man2", "title_man_2", 500, 640, 4), Kit.Sprite("Man3", "title_man_3", 320, 680, 4) },
            "EffectFlg", new bool[3]);
        effect.Add<DestroyMyself>().TE = men;

        Kit.Obj("Share", 0, 0).Add<Share>();
        GameObject metaps = Kit.Obj("Metaps", 0, 0);
        metaps.Add<Metaps>().With("applicationId", "APP_ID_PLACEHOLDER", "MyPageManager", Kit.Obj("MyPageManager", 0, 0, 0, metaps));
        Kit.Obj("MetapsPluginAndroid", 0, 0).Add<MetapsPluginAndroid>();
        Kit.Obj("ANDPushNotification", 0, 0).Add<ANDPushNotification>();
        Kit.Obj("GameFeat", 0, 0).Add<GameFeat>();
        Kit.Obj("MoreBtn", 0, 0).Add<MoreBtn>();
        Kit.Obj("GameManager", 0, 0).Add<GameManager>();
        Kit.Obj("StartBtn", 0, 0).Add<StartBtn>();

        Kit.Button("btn_start", "btn_start", 320, 420, -20);
        Kit.Button("btn_select", "btn_select", 320, 300, -20);
        Kit.Button("Review", "btn_review", 180, 300, -20).tag = "review";
        Kit.Button("Report", "btn_report", 460, 300, -20).tag = "review";
        Kit.Button("btn_twitter", "btn_twitter", 160, 180, -20);
        Kit.Button("btn_line", "btn_line", 280, 180, -20);
        Kit.Button("btn_alice", "btn_alice", 400, 180, -20);
        ReviewPopUp();
        QuestionWall();
    }

    /// <summary>The review pop-up, open at start, that UiManager closes; tagged buttons review or close it.</summary>
    static GameObject ReviewPopUp()
    {
        GameObject popUp = Kit.Obj("ReviewPopUp", 320, 600, -40);
        Kit.Sprite("ReviewPopUpBg", "review_popup", 320, 600, -40, popUp).scale = new Vector3(4.4f, 1.6f, 1);
        Kit.Button("PopUpReview", "btn_popup_review", 220, 600, -41, popUp).tag = "review";
        Kit.Button("Close", "btn_popup_close", 420, 600, -41, popUp).tag = "review";
        GameObject.Find("UiManager").Get<UiManager>().ReviewPopUpObj = popUp;
        return popUp;
    }

    /// <summary>The question wall, which UiManager hides at start and AdManager shows by WallMode or OnPauseAd.</summary>
    static void QuestionWall()
    {
        GameObject wall = Kit.Obj("QuestionWall", 320, 480, -50);
        Kit.Area("QuestionBg", 320, 480, 640, 960, -50, wall);
        Kit.Button("QuestionFrame", "question_frame", 320, 480, -51, wall).scale = new Vector3(4, 5, 1);
        Kit.Button("QuestionClose", "btn_close", 560, 820, -52, wall);
    }
}
