// Part of the Unity player stand-in: the stage scene st1…st20. Every stage has the same rooms,
// UI, menu, clear pop-up and managers; each stage's own objects come from Stages.StN, which is
// handed this builder. Rooms Bg1…Bg5 hold what is seen in each room (Bg1 in the centre, the rest
// off screen to the right); Gimmic holds the close-ups, each named like the room object that
// opens it and kept off screen to the left until BtnManager brings it to the centre.
using System;
using System.Reflection;
using UnityEngine;

class Stage
{
    public const float RoomZ = 10, CloseUpZ = -10;
    public readonly int No;
    public readonly GameObject[] Rooms = new GameObject[5];
    public readonly GameObject Gimmic, Door, ClearObj;
    public readonly BtnManager BM;
    public readonly ItemManager IM;
    public readonly CharacterManager CM;
    public readonly UiManager UM;
    int closeUps;

    /// <summary>Registers a scene st{n} for each stage that Stages describes.</summary>
    public static void Register()
    {
        for (int n = 1; n <= 20; n++)
        {
            MethodInfo content = typeof(Stages).GetMethod("St" + n, BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public);
            int no = n;
            if (content != null) Engine.Scenes["st" + n] = () => content.Invoke(null, new object[] { new Stage(no) });
        }
    }

    Stage(int no)
    {
        No = no;
        Common.Build();
        UM = GameObject.Find("UiManager").Get<UiManager>();
        Kit.Obj("StageManager", 0, 0).Add<StageManager>();
        BM = Kit.Obj("BtnManager", 0, 0).Add<BtnManager>();
        IM = Kit.Obj("ItemManager", 0, 0).Add<ItemManager>();
        CM = Kit.Obj("CharacterManager", 0, 0).Add<CharacterManager>();

        for (int k = 0; k < 5; k++)
            Rooms[k] = Kit.Sprite("Bg" + (k + 1), "st" + no + "_bg_" + (k + 1), 320 + 1000 * k, 480, RoomZ).gameObject;
        Gimmic = Kit.Obj("Gimmic", 0, 0, CloseUpZ);
        Sprite("UpItem", "", CloseUp("UseItemUp"), 0, 60);

        Kit.Button("BtnLeft", "btn_left", 40, 480, -20);
        Kit.Button("BtnRight", "btn_right", 600, 480, -20);
        for (int i = 1; i <= 3; i++)
        {
            Kit.Button("UseItemBox" + i, "item_box", 80 + 120 * i, 60, -20);
            Kit.Button("UseItem" + i, "", 80 + 120 * i, 60, -21).Off();
        }
        Kit.Button("BtnMenu", "btn_menu", 600, 900, -20);
        Kit.Sprite("StageName", "room_living", 320, 900, -20);
        Kit.Button("UpscreenCloseBtn", "btn_back", 560, 160, -22);
        Kit.Button("Btn_tap", "btn_tap", 320, 300, -22);
        GameObject chara = Kit.Sprite("Character", "chara", 80, 180, -22).gameObject;
        Kit.Sprite("CalvadexSerifuEyes", "1_face_1", 80, 200, -23, chara);
        Kit.Sprite("CalvadexSerifu", "", 320, 180, -23, chara);
        GameObject tenkeyBg = Kit.Obj("bg", -5000, 0, 0, Kit.Obj("Tenkey_ss", -5000, 0));
        Kit.Sprite("Serifu_bg", "serifu_bg", -5000, 0, 0, tenkeyBg);

        GameObject menu = Kit.Obj("Menu", 320, 480, -30);
        Kit.Area("MenuBg", 320, 480, 640, 700, -30, menu);
        Kit.Sprite("MenuStNum", "", 320, 760, -31, menu);
        Kit.Button("btn_hint", "btn_hint", 200, 600, -31, menu);
        Kit.Button("btn_twitter", "btn_twitter", 440, 600, -31, menu);
        Kit.Button("btn_home", "btn_home", 320, 440, -31, menu);
        Kit.Obj("MenuBtn", 320, 480, -31, menu).Add<MenuBtn>();
        Kit.Obj("TwitterBtn", 320, 480, -31, menu).Add<TwitterBtn>();
        Kit.Obj("HintBtn", 320, 480, -31, menu).Add<HintBtn>().StageNo = no;
        GameObject tweet = Kit.Obj("TweetpopUp", 320, 250, -35, menu);
        Kit.Sprite("TweetPopUpBg", "tweet_popup", 320, 250, -35, tweet);
        Kit.Button("tweet_btn", "tweet_btn", 240, 250, -36, tweet);
        Kit.Button("tweet_close_btn", "tweet_close_btn", 400, 250, -36, tweet);
        Kit.Button("btn_close", "btn_close", 600, 900, -32);
        Kit.Button("HintCloseBtn", "btn_hint_close", -500, 480, -45).Add<AdWebViewMenu>();

        GameObject joint = Kit.Obj("Joint", 320, 480, -40);
        Kit.Area("JointBg", 320, 480, 640, 960, -40, joint);
        Kit.Sprite("JointNum", "", 320, 780, -41, joint);
        Kit.Button("btn_next", "btn_next", 320, 660, -41, joint);
        Kit.Button("btn_retry", "btn_retry", 200, 360, -41, joint);
        Kit.Button("btn_select", "btn_select", 440, 360, -41, joint);
        Kit.Obj("HowToPlay", 320, 480, -5);
        tk2dSprite fade = Kit.Sprite("NewFadeinAnime", "fade", 320, 3000, -50);
        fade.Add<BoxCollider>().size = new Vector3(640, 960, 0);
        fade.Add<NewFadeIn>().FadeAnime = fade;
        Kit.Obj("Rectangle", 320, 480, -5).Add<Rectangle>();
        GameObject party = Kit.Obj("PartyMove", -5000, 480);
        party.Add<PartyMove>().With(
            "MomotarouSprite", Kit.Sprite("Momotarou", "momotarou", -5000, 480, 0, party),
            "PartySprite", new[] { Kit.Sprite("Dog", "dog", -5100, 480, 0, party), Kit.Sprite("Pheasant", "pheasant", -5200, 480, 0, party), Kit.Sprite("Monkey", "monkey", -5300, 480, 0, party) });

        GameObject doorRoom = Rooms[4];
        Door = Thing(doorRoom, "Door", "5_door_close", 0, 40).gameObject;
        Door.Add<Door>().DoorSprite = new[] { Door.Get<tk2dSprite>(), Sprite("DoorFrame", "5_door_close", Door, 0, 0) };
        Sprite("KeyHole", "keyhole", doorRoom, 70, 40);
        ClearObj = Kit.Area("ClearObj", Door.transform.position.x, Door.transform.position.y, 100, 100, RoomZ - 2, doorRoom);
        ClearObj.collider.enabled = false;
        ClearObj.Add<ClearObj>();
        Thing(doorRoom, "UsaLeft", "usa_left", -180, -150).Add<Animation>();
        Thing(doorRoom, "UsaRight", "usa_right", 180, -150).Add<Animation>();
        Kit.Obj("BubblePartycle", Rooms[3].transform.position.x, 600, RoomZ - 1, Rooms[3]).Add<ParticleSystem>();
        GameObject pop = Thing(Rooms[0], "Pop", "pop", -200, -250).gameObject;
        Kit.Obj("PopParticle", 120, 230, RoomZ - 2, pop).Add<ParticleSystem>();
    }

    /// <summary>A tappable object in a room, placed from the room's centre.</summary>
    public tk2dSprite Thing(GameObject room, string name, string art, float dx, float dy)
    {
        Vector3 c = room.transform.position;
        return Kit.Button(name, art, c.x + dx, c.y + dy, c.z - 1, room);
    }

    /// <summary>A sprite to look at, with no collider, placed from its parent's centre.</summary>
    public tk2dSprite Sprite(string name, string art, GameObject parent, float dx, float dy)
    {
        Vector3 c = parent.transform.position;
        return Kit.Sprite(name, art, c.x + dx, c.y + dy, c.z - 1, parent);
    }

    /// <summary>
    /// A close-up under Gimmic, named like the room object that opens it, off screen until then,
    /// with a backing that keeps taps from reaching the room behind it.
    /// </summary>
    public GameObject CloseUp(string name)
    {
        GameObject up = Kit.Obj(name, -1000 * ++closeUps, 480, CloseUpZ, Gimmic);
        Kit.Area("CloseUpBg", up.transform.position.x, 480, 640, 680, CloseUpZ, up);
        return up;
    }

    /// <summary>A tappable control in a close-up, placed from its centre.</summary>
    public tk2dSprite Control(GameObject closeUp, string name, string art, float dx, float dy)
    {
        return Thing(closeUp, name, art, dx, dy);
    }

    /// <summary>An item to pick up, ItemN, showing the art its stage's manager compares.</summary>
    public tk2dSprite Item(int n, string art, GameObject parent, float dx, float dy, bool hidden = false)
    {
        tk2dSprite item = Thing(parent, "Item" + n, art, dx, dy);
        if (hidden) item.Hide();
        return item;
    }

    /// <summary>The stage's Manager with its ManagerStN, the shared managers and the door wired.</summary>
    public T Manager<T>() where T : MonoBehaviour
    {
        T manager = Kit.Obj("Manager", 0, 0).Add<T>();
        Wire(manager, "BM", BM);
        Wire(manager, "UM", UM);
        Wire(manager, "IM", IM);
        Wire(manager, "CM", CM);
        Wire(manager, "Door", Door);
        return manager;
    }

    static void Wire(object target, string field, object value)
    {
        if (target.GetType().GetField(field) != null) Engine.SetField(target, field, value);
    }
}
