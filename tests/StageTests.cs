/*
 * Plays stages 1 to 5 through taps and presses on named objects and checks sprites, colliders and
 * the saved clear. Each class starts its stage with PlayStage, either in its constructor or in
 * each test. Solve and CarryKeyToTheDoor chain the taps that move through rooms, close-ups and the
 * item slots, and OpenTheDoorAndClear then finishes the stage. StageMessageTests derives from
 * ServerTest and sends menu and stage messages directly.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class Stage1Tests : GameTest
{
    public Stage1Tests() { PlayStage(1); }

    [Fact]
    public void ArrowsCycleTheRoomsAndTheirNames()
    {
        // Five right taps pass through every room and end on room_living.
        var names = new[] { "room_child", "room_bed", "room_bath", "room_door", "room_living" };
        foreach (string name in names)
        {
            Taps("BtnRight");
            Assert.Equal(name, SpriteOf("StageName"));
        }
        Taps("BtnLeft");
        Assert.Equal("room_door", SpriteOf("StageName"));
        // Stepping left from room_living reaches room_door with Bg5 centred at (320, 480); four
        // more lefts give room_living with Bg1 centred.
        Assert.Equal(new Vector3(320, 480, 10), Find("Bg5").transform.position);
        Taps("BtnLeft", "BtnLeft", "BtnLeft", "BtnLeft");
        Assert.Equal("room_living", SpriteOf("StageName"));
        Assert.Equal(new Vector3(320, 480, 10), Find("Bg1").transform.position);
    }

    [Fact]
    public void ARoomObjectBringsItsCloseUpAndTheBackButtonPutsItBack()
    {
        // The close-up is the child named BoxSS under Gimmic, taken from the transform's direct
        // children.
        GameObject closeUp = Find("Gimmic").transform.Cast<Transform>().Single(t => t.name == "BoxSS").gameObject;
        Vector3 away = closeUp.transform.position;

        Taps("BtnRight", "BoxSS");
        // Tapping BoxSS moves the close-up to the screen centre and keeps its z, and the room
        // arrows are then expected to be gone.
        Assert.Equal(new Vector3(320, 480, away.z), closeUp.transform.position);
        Assert.True(Find("Character").activeSelf);
        Assert.Null(Find("BtnLeft"));

        Taps("UpscreenCloseBtn");
        // The back button returns the close-up to where it was and brings the arrows back.
        Assert.Equal(away, closeUp.transform.position);
        Assert.Null(Find("UpscreenCloseBtn"));
        Assert.NotNull(Find("BtnLeft"));
    }

    [Fact]
    public void SolvingTheBoxGivesTheKeyThatOpensTheDoorAndClearsTheStage()
    {
        Solve();

        // Clearing stage 1 stores MyScore 1 and Clear under ClearStage1, and the Joint panel
        // becomes active.
        Assert.Equal(1, PlayerPrefs.GetInt("MyScore"));
        Assert.Equal("Clear", PlayerPrefs.GetString("ClearStage1"));
        Assert.True(Find("Joint").activeSelf);
    }

    [Theory]
    [InlineData("btn_next", "st2")]
    [InlineData("btn_retry", "st1")]
    [InlineData("btn_select", "StageSelect")]
    public void JointButtonsFadeToTheirScene(string button, string scene)
    {
        Solve();
        Taps(button);
        // 2.5 seconds are run so that the fade finishes before the scene name is read.
        Engine.Run(2.5f);
        Assert.Equal(scene, Application.loadedLevelName);
    }

    /// <summary>Opens the box, takes the key through its close-up, opens the door and clears.</summary>
    static void Solve()
    {
        Taps("BtnRight", "BoxSS");
        // Btn1, Btn2 and Btn3 are pressed 5, 4 and 3 times; BoxUp cannot be tapped until the third
        // is set and Lamp3 lights.
        Press("Btn1", 5);
        Press("Btn2", 4);
        Assert.False(Find("BoxUp").collider.enabled);
        Press("Btn3", 3);
        Assert.Equal("st1_check_lamp_on", SpriteOf("Lamp3"));
        Taps("BoxUp");
        Assert.Equal("st1_box_open_up", SpriteOf("BoxUp"));

        // Taking Item1 removes it from the scene and puts the key into slot UseItem1.
        Taps("Item1");
        Assert.Null(Find("Item1"));
        Assert.Equal("st1_key_up", SpriteOf("UseItem1"));
        Assert.True(Find("UseItem1").renderer.enabled);

        // One tap on the slot highlights it, and a tap on the highlighted slot opens the key
        // close-up with its line; after closing, two more taps end highlighted again.
        Taps("UseItem1");
        Assert.Equal("item_box_on", SpriteOf("UseItemBox1"));
        Taps("UpscreenCloseBtn", "UseItem1");
        Assert.Equal("st1_key_up", SpriteOf("UpItem"));
        Assert.Equal("serifu_st1_key_up", SpriteOf("CalvadexSerifu"));
        Taps("UpscreenCloseBtn", "UseItem1", "UseItem1");
        Assert.Equal("item_box_on", SpriteOf("UseItemBox1"));

        // Two left taps reach the door room, and after the clear the used key is gone from the
        // slot.
        Taps("BtnLeft", "BtnLeft");
        OpenTheDoorAndClear(1);
        Assert.False(Find("UseItem1").renderer.enabled);
    }
}

public class Stage1UiTests : GameTest
{
    public Stage1UiTests() { PlayStage(1); }

    [Fact]
    public void MenuOpensAndClosesAndTheTweetPopUpOpensAndCloses()
    {
        Taps("BtnMenu");
        Assert.NotNull(Find("Menu"));
        // tweet_close_btn is tapped while no pop-up is open, and TweetpopUp must not appear.
        Taps("tweet_close_btn");
        Assert.Null(Find("TweetpopUp"));
        Taps("btn_twitter");
        Assert.NotNull(Find("TweetpopUp"));
        Taps("tweet_close_btn", "btn_close");
        Assert.Null(Find("Menu"));
        Assert.Null(Find("btn_close"));
    }

    [Fact]
    public void UsaLeftPlaysItsAnimation()
    {
        // Only the tapped rabbit animates.
        Taps("BtnLeft", "UsaLeft");
        Assert.True(Find("UsaLeft").GetComponent<Animation>().isPlaying);
        Assert.False(Find("UsaRight").GetComponent<Animation>().isPlaying);
    }

    [Fact]
    public void PopPlaysItsParticlesForASecond()
    {
        // Pop's collider stays off while the particles play and comes back after a second.
        Taps("Pop");
        Assert.True(Find("PopParticle").GetComponent<ParticleSystem>().isPlaying);
        Assert.False(Find("Pop").collider.enabled);
        Engine.Run(1);
        Assert.False(Find("PopParticle").GetComponent<ParticleSystem>().isPlaying);
        Assert.True(Find("Pop").collider.enabled);
    }

    [Fact]
    public void HintButtonShowsTheHintViewAndItsCloseButtonHidesIt()
    {
        // The hint view exists before any tap, and its URL already ends with stage 1.
        var hint = Find("webViewObjectMenu").GetComponent<WebViewObject>();
        Assert.EndsWith("&stage=1", hint.Url);

        Taps("BtnMenu", "btn_hint");
        Assert.True(hint.Visible);
        Taps("HintCloseBtn");
        Assert.False(hint.Visible);
    }

}

public class Stages2To5Tests : GameTest
{
    /// <summary>Selects the key in that box and goes to the door room.</summary>
    static void CarryKeyToTheDoor(string box, int roomsLeft)
    {
        // Taps the given slot to select its key, then taps BtnLeft roomsLeft times.
        Taps(box);
        Press("BtnLeft", roomsLeft);
    }

    [Fact]
    public void Stage2DartsBurstTheBalloonForTheKey()
    {
        PlayStage(2);
        // Item1 is selected and the balloon tapped; once the balloon is burst, Item2 can be taken.
        Taps("BtnRight", "Item1", "UseItem1", "BtnRight", "Balloon");
        Assert.False(Find("Balloon").renderer.enabled);
        Taps("Item2");
        CarryKeyToTheDoor("UseItem1", 3);
        OpenTheDoorAndClear(2);
    }

    [Fact]
    public void Stage3ScrewsBoxAndShelf()
    {
        PlayStage(3);
        // Item2, the first item taken, lands in slot UseItem1 and is used on both screws before
        // the box opens; the same slot then turns the shelf handle.
        Taps("Item2", "BtnRight", "BtnRight", "Box", "UseItem1", "BoxUpScrew1", "BoxUpScrew2", "BoxUp", "Item1");
        Taps("UpscreenCloseBtn", "Shelf", "UseItem1", "ShelfHandleUp", "ShelfUp", "Item3");
        Taps("UpscreenCloseBtn");
        CarryKeyToTheDoor("UseItem1", 3);
        OpenTheDoorAndClear(3);
    }

    [Fact]
    public void Stage4BathAndKeypad862()
    {
        PlayStage(4);
        Taps("BtnRight", "BtnRight", "Item1", "BtnRight", "UseItem1", "Bath");
        Assert.NotNull(Find("BubbleRed"));
        Taps("BubbleRed");
        Assert.Equal("st4_bubble_red_break", SpriteOf("BubbleRed"));
        Taps("BtnRight", "TenkeySS");
        // The bubble must be broken before the keypad is used; the code 862 then lights the open
        // lamp.
        EnterCode(0, 8, 6, 2);
        Assert.Equal("tenkey_check_lamp_open", SpriteOf("OpenLamp"));
        Taps("UpscreenCloseBtn");
        OpenTheDoorAndClear(4);
    }

    [Fact]
    public void Stage5ColourPatternBoxAndKeypad7291()
    {
        PlayStage(5);
        Taps("BtnRight", "BoxTenkeySS");
        // Pairs of button and press count: the three lower buttons get 4, 3 and 1 presses, and two
        // upper buttons get 3 and 2.
        foreach (var press in new[] { ("BoxDownBtn1", 4), ("BoxDownBtn2", 3), ("BoxDownBtn3", 1), ("BoxUpBtn2", 3), ("BoxUpBtn3", 2) })
            Press(press.Item1, press.Item2);
        Taps("BoxOkBtn");
        Assert.NotNull(Find("ShelfOpen"));
        Taps("UpscreenCloseBtn", "BtnLeft", "BtnLeft", "TenkeySS");
        EnterCode(0, 7, 2, 9, 1);
        Taps("UpscreenCloseBtn");
        OpenTheDoorAndClear(5);
    }

    [Theory]
    [InlineData(4)]
    [InlineData(5)]
    public void AWrongCodeLightsTheErrorLampAndOkWorksAgainASecondLater(int stage)
    {
        PlayStage(stage);
        // For both stages, the keypad is one room to the left of the start.
        Taps("BtnLeft", "TenkeySS");
        // A single digit 1 is entered, which is a wrong code.
        EnterCode(0, 1);
        Assert.Equal("tenkey_check_lamp_error", SpriteOf("ErrorLamp"));
        Assert.Equal("serifu_st1_box_error_up", SpriteOf("CalvadexSerifu"));
        // OK is blocked while the error shows and works again within 0.6 seconds, with the lamp
        // back off.
        Assert.False(Find("OkBtn").collider.enabled);
        Engine.Run(0.6f);
        Assert.True(Find("OkBtn").collider.enabled);
        Assert.Equal("tenkey_check_lamp_off", SpriteOf("ErrorLamp"));
        Taps("Door");
        // The door must stay shut after a wrong code.
        Assert.NotEqual("5_door_open", SpriteOf("Door"));
    }
}

public class StageMessageTests : ServerTest
{
    /// <summary>
    /// Stage 1 is started for every test here.
    /// </summary>
    public StageMessageTests() { PlayStage(1); }

    [Theory]
    [InlineData("HomeBtnGo", "Title")]
    [InlineData("SelectBtnGo", "StageSelect")]
    public void MenuBtnLoadsItsSceneASecondLater(string method, string scene)
    {
        Taps("BtnMenu");
        // The scene change waits: the scene is still st1 right after the message and the target
        // scene by 0.6 seconds.
        Player.Send("MenuBtn", method);
        Assert.Equal("st1", Application.loadedLevelName);
        Engine.Run(0.6f);
        Assert.Equal(scene, Application.loadedLevelName);
    }

    [Fact]
    public void StageMoveRemovesThatStageManager()
    {
        // StageMove with select removes the StageManager component while its GameObject stays.
        Player.Send("StageManager", "StageMove", "select");
        Assert.NotNull(Find("StageManager"));
        Assert.Null(Find("StageManager").GetComponent<StageManager>());
    }
}
