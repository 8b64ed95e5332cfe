// Part of the Unity player stand-in: the Result scene.
using UnityEngine;

static partial class Screens
{
    /// <summary>The two Alice panels that ResultManager chooses between, the result buttons, review pop-up and question wall.</summary>
    static void Result()
    {
        Kit.Sprite("ResultBg", "result_bg", 320, 480, 20).scale = new Vector3(6.4f, 9.6f, 1);
        GameObject aliceOn = Kit.Obj("AliceOn", 320, 780, -10);
        Kit.Button("btn_alice", "btn_alice", 320, 780, -11, aliceOn);
        GameObject aliceOff = Kit.Obj("AliceOff", 320, 780, -10);
        Kit.Sprite("AliceOffArt", "result_alice_off", 320, 780, -11, aliceOff);
        Kit.Obj("ResultManager", 0, 0).Add<ResultManager>().With(
            "GFBgSprite", Kit.Sprite("GFBg", "gf_bg", 320, 480, 15),
            "AdWebViewBottom", Kit.Sprite("AdWebViewBottom", "ad_webview_bottom", 320, 80, -5).gameObject,
            "AdWebViewHeadBaner", Kit.Sprite("AdWebViewHeadBaner", "ad_webview_head", 320, 900, -5).gameObject,
            "ReviewPopUpObj", ReviewPopUp(), "EscapeWall", GameObject.Find("Escape_wall"),
            "AliceObj", new[] { aliceOn, aliceOff });
        aliceOn.Hide();
        aliceOff.Hide();
        tk2dSprite title = Kit.Button("Btn_title", "btn_title", 320, 420, -20);
        title.Add<Btn_title>();
        title.Add<tk2dButton>().With("targetObject", title.gameObject, "messageName", "StartTitle");
        Kit.Button("btn_select", "btn_select", 320, 300, -20);
        Kit.Button("btn_twitter", "btn_twitter", 160, 180, -20);
        Kit.Button("btn_line", "btn_line", 280, 180, -20);
        QuestionWall();
    }
}
