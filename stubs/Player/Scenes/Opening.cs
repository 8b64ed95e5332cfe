// Part of the Unity player stand-in: the Opening scene.
using UnityEngine;

static partial class Screens
{
    /// <summary>The story text, its next button, and the second background and black that fade in.</summary>
    static void Opening()
    {
        Common.EscapeWallOff();
        Kit.Sprite("OpeningBg", "op_bg_1", 320, 480, 20).scale = new Vector3(6.4f, 9.6f, 1);
        tk2dSprite bg2 = Kit.Sprite("OpeningBg2", "op_bg_2", 320, 480, 10);
        tk2dSprite black = Kit.Sprite("OpeningBlack", "black", 320, 480, -40);
        bg2.scale = black.scale = new Vector3(6.4f, 9.6f, 1);
        bg2.color = black.color = new Color(1, 1, 1, 0);
        tk2dSprite next = Kit.Button("CalvadexSerifuNext", "serifu_next", 540, 120, -12);
        Kit.Obj("Opening", 0, 0).Add<Opening>().With(
            "TextSprite", Kit.Sprite("SerifuText", "serifu_op_1", 320, 240, -10), "BlkSprite", black,
            "SerifuNextSprite", next, "Bg2Sprite", bg2, "SerifuNextAnime", next.Add<Animation>());
    }
}
