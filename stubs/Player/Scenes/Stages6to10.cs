// Part of the Unity player stand-in: the objects of stages 6 to 10, and their managers wired.
using System.Linq;
using UnityEngine;

static partial class Stages
{
    /// <summary>The brush clears the dirt off the memo; the phone takes 7-1-2-5; the keypad by the door takes 6-1-0-8.</summary>
    static void St6(Stage s)
    {
        s.Item(1, "st6_brush_up", s.Rooms[0], 150, -150);
        GameObject bedroom = s.Rooms[2];
        tk2dSprite dirt = s.Thing(bedroom, "Dirt", "st6_dirt", 100, -150);
        tk2dSprite memo = s.Item(2, "st6_memo_up", bedroom, 100, -150, hidden: true);
        GameObject room = s.Rooms[1];
        GameObject phoneSS = s.Thing(room, "Phone1", "st6_phone_ss", 0, -100).gameObject;
        GameObject phone = s.CloseUp("Phone1");
        GameObject[] digits = Enumerable.Range(0, 10).Select(i => Kit.Sprite("TelNum" + i, "st6_tel_n_" + i, 0, 0).gameObject).ToArray();
        foreach (GameObject d in digits) Engine.RegisterPrefab(d.name, d);
        s.Manager<ManagerSt6>().With(
            "DirtSprite", dirt, "Item2obj", memo.gameObject, "PhoneSSObj", phoneSS, "SoundAnime", Rings(s, room, 0, 0),
            "TelDisplayObj", s.Sprite("TelDisplay", "st6_tel_display", phone, 0, 250).gameObject, "NumberClone", digits,
            "PhoneBtnSprite", Enumerable.Range(0, 10).Select(i => s.Control(phone, "TelBtn" + i, "st6_tel_btn_" + i,
                i == 0 ? 0 : -120 + 120 * ((i - 1) % 3), i == 0 ? -200 : 130 - 110 * ((i - 1) / 3))).ToArray(),
            "PhoneBackBtnObj", s.Control(phone, "TelClearBtn", "st6_tel_btn_clear", -120, -200).gameObject,
            "PhoneOkBtnObj", s.Control(phone, "TelOkBtn", "st6_tel_btn_ok", 120, -200).gameObject)
            .With(Keypad(s, 4));
    }

    /// <summary>The keypad by the door takes 2-4-2, which also clears the door's sign.</summary>
    static void St7(Stage s)
    {
        s.Manager<ManagerSt7>().With("DoorTextObj", s.Sprite("DoorText", "st7_door_text", s.Door, 0, 0).gameObject).With(Keypad(s, 3));
    }

    /// <summary>With the TV on, ten tilts open the shelf; its battery starts the clock; the keypad by the door takes 1-1-2-5.</summary>
    static void St8(Stage s)
    {
        GameObject room = s.Rooms[1];
        s.Sprite("Tv", "st8_tv", room, -100, 100);
        tk2dSprite tvTap = s.Thing(room, "TvTap", "st8_tv_on", -100, 100);
        tvTap.renderer.enabled = false;
        GameObject shelf = s.Sprite("ShelfOpen", "st8_shelf_open", room, 150, -100).gameObject;
        s.Item(1, "st8_battery_up", shelf, 0, 0);
        shelf.Hide();
        s.Thing(s.Rooms[2], "Clock", "st8_clock_ss", 0, 150);
        GameObject clock = s.CloseUp("Clock");
        GameObject face = s.Control(clock, "ClockUp1", "st8_clock_up", 0, 60).gameObject;
        GameObject back = s.Control(clock, "ClockUp2", "st8_clock_back_up", 0, 60).gameObject;
        tk2dSprite battery = s.Control(back, "ClockUpBattery", "st8_clock_battery_up", 0, -210);
        battery.renderer.enabled = false;
        back.Hide();
        tk2dSprite[] hands = new[] { s.Sprite("ClockStickShort", "st8_clock_stick_short", face, 0, 0), s.Sprite("ClockStickLong", "st8_clock_stick_long", face, 0, 0) };
        s.Manager<ManagerSt8>().With(
            "TvTapSprite", tvTap, "ShelfOpenOj", shelf, "ClockUpObj", new[] { face, back }, "ClockUpBatteryObj", battery.gameObject,
            "ClockStickSprite", hands, "ClockStickAnime", hands.Select(h => h.Add<Animation>()).ToArray())
            .With(Keypad(s, 4));
    }

    /// <summary>The picture's graph gives the balloons' heights 1, 3, 0, 2, which pops them and drops the key.</summary>
    static void St9(Stage s)
    {
        s.Thing(s.Rooms[0], "Picture1", "st9_picture_ss", 150, 100);
        s.Sprite("PictureGraph", "st9_picture_graph_up", s.CloseUp("Picture1"), 0, 100);
        GameObject bedroom = s.Rooms[2];
        GameObject rack = Kit.Obj("Balloons", bedroom.transform.position.x - 320, bedroom.transform.position.y - 480, 0, bedroom);
        s.Manager<ManagerSt9>().With(
            "BalloonSprite", Enumerable.Range(1, 4).Select(i => s.Thing(rack, "Balloon" + i, "st9_balloon", 155 + 110 * (i - 1), 520)).ToArray(),
            "KeyDropAnime", s.Item(1, "st1_key_up", bedroom, 0, -150, hidden: true).Add<Animation>());
    }

    /// <summary>Left/right keypad 1 takes 1-2-2-1 (its shelf holds the phone, which rings on its base), keypad 2 2-1-1-2-2-1 (the key).</summary>
    static void St10(Stage s)
    {
        GameObject living = s.Rooms[0];
        s.Thing(living, "DounutsSS", "st10_donut_ss", -150, 150);
        s.Sprite("DonutUp", "st10_donut_up", s.CloseUp("DounutsSS"), 0, 100);
        s.Thing(living, "Phone1", "st10_phone_1", 100, -100);
        GameObject bubbles = Kit.Obj("PhoneBubble", living.transform.position.x + 100, 480, Stage.RoomZ - 2, living);
        bubbles.Add<ParticleSystem>();
        GameObject handset = s.Sprite("Phone2", "st10_phone_2", living, 100, -100).gameObject;
        tk2dSprite text = s.Sprite("SoundText", "st10_tel_ring_1-3", handset, 0, 220);
        handset.Hide();
        s.Manager<ManagerSt10>().With(
            "Phone2Obj", handset, "BubbleParticle", bubbles.Get<ParticleSystem>(), "SoundTextSprite", text, "SoundAnime", Rings(s, living, 100, 20))
            .With(LeftRightPad(s, s.Rooms[1], 1, "st10_phone_2_up"))
            .With(LeftRightPad(s, s.Rooms[2], 2, "st1_key_up"));
    }

    /// <summary>Sound marks either side of a ringing phone, hidden until it rings.</summary>
    static Animation[] Rings(Stage s, GameObject room, float dx, float dy)
    {
        return new[] { "SoundLeft", "SoundRight" }.Select((n, i) =>
        {
            tk2dSprite mark = s.Sprite(n, "sound_" + (i == 0 ? "left" : "right"), room, dx - 100 + 200 * i, dy);
            mark.Hide();
            return mark.Add<Animation>();
        }).ToArray();
    }

    /// <summary>Stage 10's keypad TenkeyK with its buttons and lamps, and the shelf it opens in its place, holding ItemK.</summary>
    static object[] LeftRightPad(Stage s, GameObject room, int k, string item)
    {
        GameObject ss = s.Thing(room, "Tenkey" + k, "st10_tenkey_ss", -100, 100).gameObject;
        GameObject shelf = s.Sprite("ShelfOpen" + k, "st10_shelf_open", room, -100, 100).gameObject;
        s.Item(k, item, shelf, 0, 0);
        shelf.Hide();
        GameObject up = s.CloseUp("Tenkey" + k);
        return new object[]
        {
            "TenkeySS" + k + "Obj", ss, "ShelfOpen" + k + "Obj", shelf,
            "LeftBtn" + k + "Sprite", s.Control(up, "LeftBtn" + k, "st10_btn_left", -120, 40),
            "RightBtn" + k + "Sprite", s.Control(up, "RightBtn" + k, "st10_btn_right", 120, 40),
            "OpenLamp" + k + "Sprite", s.Sprite("OpenLamp" + k, "tenkey_check_lamp_off", up, -120, -200),
            "ErrorLamp" + k + "Sprite", s.Sprite("ErrorLamp" + k, "tenkey_check_lamp_off", up, 120, -200),
        };
    }
}
