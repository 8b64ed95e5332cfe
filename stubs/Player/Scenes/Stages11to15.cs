// Part of the Unity player stand-in: the objects of stages 11 to 15, and their managers wired.
using System;
using System.Linq;
using UnityEngine;

static partial class Stages
{
    /// <summary>The scale 1-2-0-3 by the bed opens its tenkey and the rabbit's sleep talk; the keypad by the door takes 7-10-4-2.</summary>
    static void St11(Stage s)
    {
        GameObject talk = s.Sprite("UsaSleepText", "st11_usa_sleep_text", Spot(s, s.Rooms[1], "UsaSS", "st11_usa", 150, -50).up, 0, 200).gameObject;
        talk.Hide();
        GameObject bed = Spot(s, s.Rooms[2], "BedTenkeySS", "st11_tenkey", 0, 100).up;
        tk2dSprite open = s.Control(bed, "TenkeyOpenUp", "st11_tenkey_open", 0, 230);
        open.Hide();
        s.Manager<ManagerSt11>().With(
            "ScaleBtnSprite", Row(4, (i, x) => s.Sprite("ScaleBtn" + i, "st11_scale_btn", bed, x, -20)),
            "TenkeyScaleSprite", Row(4, (i, x) => s.Control(bed, "TenkeyScale" + i, "st11_tenkey_scale", x, -130)),
            "TenkeyUpSprite", new[] { s.Sprite("TenkeyCloseUp", "st11_tenkey_close", bed, 0, 230), open },
            "ScaleOkBtnSprite", s.Control(bed, "ScaleOkBtn", "tenkey_ok", 0, -240),
            "ScaleOpenLampSprite", s.Sprite("ScaleOpenLamp", "tenkey_check_lamp_off", bed, -200, -240),
            "ScaleErrorLampSprite", s.Sprite("ScaleErrorLamp", "tenkey_check_lamp_off", bed, 200, -240),
            "UsaSleepTextAnime", talk.Add<Animation>())
            .With(Keypad(s, 4, "st11_f_1"));
    }

    /// <summary>The shark in the bath hides the stick that turns the panels 3-2-2-1; the keypad by the door takes 2-9-3-7.</summary>
    static void St12(Stage s)
    {
        Spot(s, s.Rooms[0], "CakeSS", "st12_cake", 150, 100);
        tk2dSprite shark = s.Thing(s.Rooms[3], "Shark", "st12_shark", 0, -100);
        tk2dSprite stick = s.Item(1, "st12_stick_up", s.Rooms[3], 0, -120);
        stick.collider.enabled = false;
        GameObject up = Spot(s, s.Rooms[1], "PanelSS", "st12_panel", 0, 100).up;
        string[] colours = { "Purple", "Orange", "Pink", "Yellow" };
        tk2dSprite[] panels = Row(4, (i, x) => s.Control(up, "Panel" + colours[i - 1], "st12_panel_" + colours[i - 1].ToLowerInvariant() + "_1", x, 120));
        foreach (tk2dSprite panel in panels) panel.collider.enabled = false;
        tk2dSprite[] sticks = Row(4, (i, x) => i == 3 ? s.Control(up, "Stick2", "st12_stick_set", x, -40) : s.Sprite("Stick" + (i - 1), "st12_stick_set", up, x, -40));
        sticks[2].renderer.enabled = false;
        s.Manager<ManagerSt12>().With(
            "SharkSprite", shark, "Item1Obj", stick.gameObject, "PanelUpSprite", panels,
            "StickUpSetObj", sticks.Select(t => t.gameObject).ToArray())
            .With(Keypad(s, 4));
    }

    /// <summary>The shampoo in the bath tells the colours that set the nine buttons of the lock by the door to 6-5-4-3-3-2-3-3-2.</summary>
    static void St13(Stage s)
    {
        Spot(s, s.Rooms[3], "Shampoo", "st13_shampoo", 150, -100);
        var (ss, up) = Spot(s, s.Rooms[4], "TenkeySS", "tenkey", -220, 150);
        tk2dSprite[] buttons = Enumerable.Range(0, 9).Select(i => s.Control(up, "BtnBase" + (i + 1), "st13_tenkey_btn", -150 + 150 * (i % 3), 220 - 130 * (i / 3))).ToArray();
        s.Manager<ManagerSt13>().With(
            "BtnSprite", buttons,
            "ColorSprite", buttons.Select((b, i) => s.Sprite("Color" + (i + 1), "st13_tenkey_color_btn_1", b.gameObject, 0, 0)).ToArray(),
            "OkBtnSprite", s.Control(up, "OkBtn", "tenkey_ok", 0, -200),
            "OpenLampSprite", s.Sprite("OpenLamp", "tenkey_check_lamp_off", up, -200, -200),
            "ErrorLampSprite", s.Sprite("ErrorLamp", "tenkey_check_lamp_off", up, 200, -200),
            "TenkeySSObj", ss);
    }

    /// <summary>The keypad by the door, 9-6-4-10-7 as the picture tells, opens the box beside it, whose key opens the door.</summary>
    static void St14(Stage s)
    {
        Spot(s, s.Rooms[0], "PictureSS", "st14_picture", -150, 100);
        var (boxSS, box) = Spot(s, s.Rooms[4], "Box", "st14_box", 200, 150);
        boxSS.collider.enabled = false;
        s.Item(1, "st1_key_up", box, 0, -150);
        s.Manager<ManagerSt14>().With("BoxSSObj", boxSS).With(Keypad(s, 5, "st14_f_1"));
    }

    /// <summary>The books on both shelves of the child's room, swapped into order, show the key to the door.</summary>
    static void St15(Stage s)
    {
        int[] order = { 2, 1, 3, 4, 5, 6, 8, 7 };
        var shelves = new[] { Spot(s, s.Rooms[1], "BookSS1", "st15_shelf", -150, 100), Spot(s, s.Rooms[1], "BookSS2", "st15_shelf", 150, 100) };
        s.Manager<ManagerSt15>().With(
            "Item1Obj", s.Item(1, "st1_key_up", s.Rooms[1], 0, -150, hidden: true).gameObject,
            "BookSSObj", shelves.Select(shelf => shelf.thing).ToArray(),
            "BookUpSprite", shelves.SelectMany((shelf, k) => Row(4, (i, x) => s.Control(shelf.up, "Book" + (4 * k + i), "st15_book_" + order[4 * k + i - 1], x, 0))).ToArray(),
            "BookCheckString", Enumerable.Range(1, 8).Select(i => "st15_book_" + i).ToArray());
    }

    /// <summary>A room object and the close-up it opens, named alike, showing art_ss and art_up.</summary>
    static (GameObject thing, GameObject up) Spot(Stage s, GameObject room, string name, string art, float dx, float dy)
    {
        GameObject thing = s.Thing(room, name, art + "_ss", dx, dy).gameObject;
        GameObject up = s.CloseUp(name);
        s.Sprite(name + "Up", art + "_up", up, 0, 0);
        return (thing, up);
    }

    /// <summary>n sprites in a row, 150 apart around the centre, made from their number 1…n and x offset.</summary>
    static tk2dSprite[] Row(int n, Func<int, float, tk2dSprite> make)
    {
        return Enumerable.Range(1, n).Select(i => make(i, 150 * (i - 1) - 75 * (n - 1))).ToArray();
    }
}
