// Part of the Unity player stand-in: the objects of stages 16 to 20, and their managers wired.
using System.Linq;
using UnityEngine;

static partial class Stages
{
    /// <summary>The clock in the living room rings; the keypad by the door takes 1-8-5-2-3.</summary>
    static void St16(Stage s)
    {
        s.Thing(s.Rooms[0], "Clock", "st16_clock", 100, 200);
        s.Manager<ManagerSt16>().With(Keypad(s, 5, "st14_f_1"));
    }

    /// <summary>The lamp turned off shows the hint, the bath mat hides the memo, the shelf a rabbit; the keypad takes 1-8.</summary>
    static void St17(Stage s)
    {
        GameObject living = s.Rooms[0], child = s.Rooms[1], bath = s.Rooms[3];
        s.Thing(living, "Lamp", "st17_lamp", 150, 150);
        tk2dSprite dark = s.Sprite("LampBlk", "st17_lamp_blk", living, 0, 0);
        dark.renderer.enabled = false;
        GameObject hint = s.Thing(living, "HintSS", "st17_hint_ss", -150, 150).gameObject;
        hint.Hide();
        s.Sprite("HintUp", "st17_hint_up", s.CloseUp("HintSS"), 0, 100);
        tk2dSprite shelf = s.Thing(child, "ShelfOpen", "st17_shelf_open", -150, 100);
        shelf.renderer.enabled = false;
        GameObject usa5 = s.Sprite("ChildroomUsa5", "st17_usa_5", child, -150, 100).gameObject;
        usa5.Hide();
        tk2dSprite usa2 = s.Thing(child, "ChildroomUsa2", "st17_usa_2", 150, -100);
        usa2.renderer.enabled = false;
        tk2dSprite memo = s.Item(1, "st17_memo_up", bath, -50, -250);
        memo.collider.enabled = false;
        s.Manager<ManagerSt17>().With(
            "LampBlkSprite", dark, "HintSSObj", hint, "MatSprite", s.Thing(bath, "Mat", "st17_mat", -50, -250), "Item1Obj", memo.gameObject,
            "ShelfOpenObj", shelf.gameObject, "ChildRoomUsa2Obj", usa2.gameObject, "ChildroomUsa5Obj", usa5)
            .With(Keypad(s, 2));
    }

    /// <summary>The bucket filled at the bath waters both flowers, which gives the memo; the keypad takes 5-6-3-10.</summary>
    static void St18(Stage s)
    {
        s.Item(1, "st18_bucket_up", s.Rooms[1], 150, -150);
        s.Thing(s.Rooms[3], "Bath", "st18_bath", 0, -150);
        s.Item(3, "st18_bucket_up_water", s.Rooms[3], 0, -150).Off();
        GameObject bedroom = s.Rooms[2];
        s.Manager<ManagerSt18>().With(
            "FlowerSprite", new[] { s.Thing(bedroom, "FlowerLeft", "st18_flower_y_1", -150, -100), s.Thing(bedroom, "FlowerRight", "st18_flower_r_1", 150, -100) },
            "Item2Obj", s.Item(2, "st18_hint_memo_up", bedroom, 0, 150, hidden: true).gameObject)
            .With(Keypad(s, 4, "st18_tenkey_f_1"));
    }

    /// <summary>The mirror in the bath speaks; the keypad by the door takes 3-0-0-2.</summary>
    static void St19(Stage s)
    {
        s.Thing(s.Rooms[3], "Mirror", "st19_mirror", 0, 150);
        s.Manager<ManagerSt19>().With(Keypad(s, 4));
    }

    /// <summary>The bedroom's moons turned to 0, 1, 2 show the window, whose close-up holds the key to the door.</summary>
    static void St20(Stage s)
    {
        GameObject bedroom = s.Rooms[2];
        s.Thing(s.Rooms[0], "TV", "st20_tv", 150, 150);
        tk2dSprite[] window = { s.Thing(bedroom, "Window", "st20_window", 0, 150), s.Sprite("WindowMoon", "st20_window_moon", bedroom, 0, 150), s.Sprite("WindowLight", "st20_window_light", bedroom, 0, 150) };
        window[0].collider.enabled = false;
        foreach (tk2dSprite w in window) w.color = new Color(1, 1, 1, 0);
        s.Item(1, "st1_key_up", s.CloseUp("Window"), 0, 100);
        s.Manager<ManagerSt20>().With(
            "MoonSprite", Enumerable.Range(1, 3).Select(i => s.Thing(bedroom, "Moon" + i, "st20_moon", -300 + 150 * i, -150)).ToArray(),
            "WindowSprite", window);
    }
}
