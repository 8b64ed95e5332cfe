// Part of the Unity player stand-in: the objects of stages 1 to 5, and their managers wired.
using System.Linq;
using UnityEngine;

static partial class Stages
{
    /// <summary>Three number buttons open the box in the child's room; its key opens the door.</summary>
    static void St1(Stage s)
    {
        GameObject room = s.Rooms[1];
        tk2dSprite boxSS = s.Thing(room, "BoxSS", "st1_box_close_ss", 0, -100);
        tk2dSprite keySS = s.Sprite("KeySS", "st1_key_ss", room, 0, -90);
        keySS.Hide();
        GameObject up = s.CloseUp("BoxSS");
        tk2dSprite boxUp = s.Control(up, "BoxUp", "st1_box_close_up", 0, 140);
        boxUp.collider.enabled = false;
        tk2dSprite wall = s.Sprite("Wall", "st1_box_wall", up, 0, 140);
        tk2dSprite key = s.Item(1, "st1_key_up", up, 0, 140, hidden: true);
        GameObject[] bases = Enumerable.Range(0, 3).Select(i => s.Sprite("BtnNumBase" + (i + 1), "tenkey_base", up, -150 + 150 * i, -40).gameObject).ToArray();
        s.Manager<ManagerSt1>().With(
            "BoxUpSprite", boxUp, "BoxSSSprite", boxSS, "KeyUpSprite", key, "KeySSSprite", keySS, "WallSprite", wall,
            "BtnNumBaseObj", bases,
            "BtnNumSprite", bases.Select((b, i) => s.Sprite("BtnNum" + (i + 1), "tenkey_n_0", b, 0, 0)).ToArray(),
            "BtnSprite", Enumerable.Range(0, 3).Select(i => s.Control(up, "Btn" + (i + 1), "st1_btn", -150 + 150 * i, -130)).ToArray(),
            "LampSprite", Enumerable.Range(0, 3).Select(i => s.Sprite("Lamp" + (i + 1), "st1_check_lamp_off", up, -150 + 150 * i, -220)).ToArray());
    }

    /// <summary>The darts from the child's room burst the balloon in the bedroom, which drops the key.</summary>
    static void St2(Stage s)
    {
        s.Item(1, "st2_darts_up", s.Rooms[1], 150, -150);
        GameObject bedroom = s.Rooms[2];
        tk2dSprite balloon = s.Thing(bedroom, "Balloon", "st2_balloon", 0, 150);
        tk2dSprite broken = s.Sprite("BalloonBreak", "st2_balloon_break", bedroom, 0, 150);
        broken.renderer.enabled = false;
        tk2dSprite key = s.Item(2, "st1_key_up", bedroom, 0, -100, hidden: true);
        s.Manager<ManagerSt2>().With("BalloonSprite", balloon, "BalloonBreakSprite", broken, "KeyAnime", key.Add<Animation>());
    }

    /// <summary>The driver unscrews the box, whose handle opens the shelf, whose key opens the door.</summary>
    static void St3(Stage s)
    {
        s.Thing(s.Rooms[0], "Sofa", "st3_sofa", 100, -100);
        s.Item(2, "st3_driver_up", s.Rooms[0], -150, 100);
        GameObject bedroom = s.Rooms[2];
        s.Thing(bedroom, "Box", "st3_box_ss", -150, -100);
        GameObject box = s.CloseUp("Box");
        tk2dSprite boxUp = s.Control(box, "BoxUp", "st3_box_close_up", 0, 100);
        boxUp.collider.enabled = false;
        tk2dSprite handle = s.Item(1, "st3_handle_up", box, 0, 100, hidden: true);
        s.Thing(bedroom, "Shelf", "st3_shelf_ss", 150, 100);
        tk2dSprite handleSS = s.Sprite("ShelfHandleSS", "st3_shelf_handle_ss", bedroom, 150, 100);
        handleSS.renderer.enabled = false;
        GameObject shelf = s.CloseUp("Shelf");
        tk2dSprite shelfUp = s.Control(shelf, "ShelfUp", "st3_shelf_close_up", 0, 100);
        shelfUp.collider.enabled = false;
        tk2dSprite handleUp = s.Control(shelf, "ShelfHandleUp", "st3_shelf_handle_up", 0, -120);
        handleUp.renderer.enabled = false;
        tk2dSprite key = s.Item(3, "st1_key_up", shelf, 0, 100, hidden: true);
        s.Manager<ManagerSt3>().With(
            "BoxUpSprite", boxUp, "Item1Obj", handle.gameObject, "ShelfUpSprite", shelfUp, "ShelfHandleUpSprite", handleUp,
            "ShelfHandleSSSprite", handleSS, "Item3Obj", key.gameObject,
            "BoxUpScrewSprite", new[] { s.Control(box, "BoxUpScrew1", "st3_screw_up", -200, -100), s.Control(box, "BoxUpScrew2", "st3_screw_up", 200, -100) },
            "BoxSSScrewSprite", new[] { s.Sprite("BoxSSScrew1", "st3_screw_ss", bedroom, -190, -100), s.Sprite("BoxSSScrew2", "st3_screw_ss", bedroom, -110, -100) });
    }

    /// <summary>Bath powder in the bath makes the bubbles; the keypad by the door takes 8-6-2.</summary>
    static void St4(Stage s)
    {
        s.Item(1, "st4_bath_powder_up", s.Rooms[2], 100, -100);
        GameObject bath = s.Rooms[3];
        s.Thing(bath, "Bath", "st4_bath", 0, -150);
        tk2dSprite[] bubbles = new[] { "Green", "Red", "Yellow" }
            .Select((c, i) => s.Thing(bath, "Bubble" + c, "st4_bubble_" + c.ToLowerInvariant(), -150 + 150 * i, 150)).ToArray();
        foreach (tk2dSprite b in bubbles) b.Hide();
        s.Manager<ManagerSt4>().With(
            "BubbleSprite", bubbles, "BubbleAnime", bubbles.Select(b => b.Add<Animation>()).ToArray())
            .With(Keypad(s, 3));
    }

    /// <summary>The colour and pattern box shows the shelf; the keypad by the door takes 7-2-9-1.</summary>
    static void St5(Stage s)
    {
        GameObject room = s.Rooms[1];
        GameObject boxSS = s.Thing(room, "BoxTenkeySS", "st5_box_ss", -100, -100).gameObject;
        GameObject shelf = s.Sprite("ShelfOpen", "st5_shelf_open", room, 150, 150).gameObject;
        shelf.Hide();
        GameObject box = s.CloseUp("BoxTenkeySS");
        s.Manager<ManagerSt5>().With(
            "BoxColorSprite", Enumerable.Range(1, 3).Select(i => s.Sprite("BoxColor" + i, "st5_tenkey_color_1", box, -300 + 150 * i, 0)).ToArray(),
            "BoxTextureSprite", Enumerable.Range(1, 3).Select(i => s.Sprite("BoxTexture" + i, "st5_tenkey_pattern_1", box, -300 + 150 * i, 160)).ToArray(),
            "ColorBtnSprite", Enumerable.Range(1, 3).Select(i => s.Control(box, "BoxDownBtn" + i, "st5_btn_down", -300 + 150 * i, -90)).ToArray(),
            "TextureBtnSprite", Enumerable.Range(1, 3).Select(i => s.Control(box, "BoxUpBtn" + i, "st5_btn_up", -300 + 150 * i, 250)).ToArray(),
            "BoxOkBtnSprite", s.Control(box, "BoxOkBtn", "tenkey_ok", 230, -200),
            "BoxOpenLampSprite", s.Sprite("BoxOpenLamp", "tenkey_check_lamp_off", box, -230, -200),
            "BoxErrorLampSprite", s.Sprite("BoxErrorLamp", "tenkey_check_lamp_off", box, -100, -200),
            "BoxTenkeySSObj", boxSS, "ShelfOpenObj", shelf)
            .With(Keypad(s, 4));
    }

    /// <summary>
    /// The keypad by the door, TenkeySS, and its close-up of up and down buttons over each digit
    /// (showing firstDigit at first), an OK button and two lamps: the fields the keypad stages'
    /// managers share.
    /// </summary>
    static object[] Keypad(Stage s, int digits, string firstDigit = "tenkey_n_0")
    {
        GameObject ss = s.Thing(s.Rooms[4], "TenkeySS", "tenkey_ss", -220, 150).gameObject;
        GameObject up = s.CloseUp("TenkeySS");
        float x0 = -75 * (digits - 1);
        return new object[]
        {
            "TenkeySSObj", ss,
            "NumSprite", Enumerable.Range(1, digits).Select(i => s.Sprite("Num" + i, firstDigit, up, x0 + 150 * (i - 1), 60)).ToArray(),
            "UpBtnSprite", Enumerable.Range(1, digits).Select(i => s.Control(up, "UpBtn" + i, "tenkey_up", x0 + 150 * (i - 1), 180)).ToArray(),
            "DownBtnSprite", Enumerable.Range(1, digits).Select(i => s.Control(up, "DownBtn" + i, "tenkey_down", x0 + 150 * (i - 1), -60)).ToArray(),
            "OkBtnSprite", s.Control(up, "OkBtn", "tenkey_ok", 0, -200),
            "OpenLampSprite", s.Sprite("OpenLamp", "tenkey_check_lamp_off", up, -200, -200),
            "ErrorLampSprite", s.Sprite("ErrorLamp", "tenkey_check_lamp_off", up, 200, -200),
        };
    }
}
