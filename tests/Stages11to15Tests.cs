/*
 * Plays stages 11 to 15 from start to clear, plus one test of how stage 15 swaps two books. Turn
 * converts a code into press counts for numbered buttons, so the dial puzzles read as their target
 * values rather than as press counts.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class Stages11to15Tests : GameTest
{
    [Fact]
    public void Stage11TheScaleWakesTheRabbitAndTheKeypadOpensTheDoor()
    {
        PlayStage(11);
        Taps("BtnRight", "BtnRight", "BedTenkeySS");
        // Turn presses TenkeyScale1 to TenkeyScale4 once, twice, not at all and three times.
        Turn("TenkeyScale", 0, 1, 2, 0, 3);
        Taps("ScaleOkBtn");
        // A second is run before the open lamp and the close-up are checked.
        Engine.Run(1);
        Assert.Equal("tenkey_check_lamp_open", SpriteOf("ScaleOpenLamp"));
        Assert.Null(Find("TenkeyCloseUp"));
        Taps("TenkeyOpenUp");
        Assert.Equal("st11_tenkey_open_back", SpriteOf("TenkeyOpenUp"));
        Taps("UpscreenCloseBtn", "BtnLeft", "UsaSS");
        Assert.True(Find("UsaSleepText").GetComponent<Animation>().isPlaying);

        Taps("UpscreenCloseBtn", "BtnLeft", "BtnLeft", "TenkeySS");
        // The code value 10 shows as the st11_f_10 sprite on Num2.
        EnterCode(1, 7, 10, 4, 2);
        Assert.Equal("tenkey_check_lamp_open", SpriteOf("OpenLamp"));
        Assert.Equal("st11_f_10", SpriteOf("Num2"));
        Taps("UpscreenCloseBtn");
        OpenTheDoorAndClear(11);
    }

    [Fact]
    public void Stage12TheSharksStickTurnsThePanelsAndTheKeypadOpensTheDoor()
    {
        PlayStage(12);
        Taps("BtnRight", "BtnRight", "BtnRight", "Shark");
        // A second runs after the shark is tapped, before Item1 is taken.
        Engine.Run(1);
        Taps("Item1", "BtnLeft", "BtnLeft", "PanelSS", "UseItem1", "Stick2");
        Assert.True(Find("Stick2").renderer.enabled);
        Taps("UpscreenCloseBtn", "PanelSS");
        Assert.Equal("serifu_st12_stick_up", SpriteOf("CalvadexSerifu"));
        // Each colour panel gets its own number of presses; three presses leave purple on
        // st12_panel_purple_2.
        Press("PanelPurple", 3);
        Press("PanelOrange", 2);
        Press("PanelPink", 2);
        Press("PanelYellow", 1);
        Assert.Equal("st12_panel_purple_2", SpriteOf("PanelPurple"));

        Taps("UpscreenCloseBtn", "BtnLeft", "BtnLeft", "TenkeySS");
        EnterCode(0, 2, 9, 3, 7);
        Assert.Equal("tenkey_check_lamp_open", SpriteOf("OpenLamp"));
        Taps("UpscreenCloseBtn");
        OpenTheDoorAndClear(12);
    }

    [Fact]
    public void Stage13TheNineColoursOpenTheDoor()
    {
        PlayStage(13);
        Taps("BtnLeft", "TenkeySS");
        // Starting from 1, BtnBase1 gets 5 presses for a target of 6, shown as
        // st13_tenkey_color_btn_6 on Color1; the nine buttons get 5, 4, 3, 2, 2, 1, 2, 2 and 1
        // presses.
        Turn("BtnBase", 1, 6, 5, 4, 3, 3, 2, 3, 3, 2);
        Assert.Equal("st13_tenkey_color_btn_6", SpriteOf("Color1"));
        Taps("OkBtn", "UpscreenCloseBtn");
        OpenTheDoorAndClear(13);
    }

    [Fact]
    public void Stage14TheKeypadOpensTheBoxWhoseKeyOpensTheDoor()
    {
        PlayStage(14);
        Taps("BtnLeft", "TenkeySS");
        EnterCode(1, 9, 6, 4, 10, 7);
        Assert.Equal("tenkey_check_lamp_open", SpriteOf("OpenLamp"));
        // After half a second, the box is expected at the screen centre (320, 480).
        Engine.Run(0.5f);
        Transform box = Find("Gimmic").transform.Cast<Transform>().Single(t => t.name == "Box");
        Assert.Equal(new Vector2(320, 480), (Vector2)box.position);
        Taps("Item1", "UpscreenCloseBtn", "UseItem1");
        OpenTheDoorAndClear(14);
    }

    [Fact]
    public void Stage15BooksSwappedIntoOrderShowTheKeyToTheDoor()
    {
        PlayStage(15);
        // Two swaps, one in each book close-up: Book2 with Book1, then Book8 with Book7.
        Taps("BtnRight", "BookSS1", "Book2", "Book1", "UpscreenCloseBtn", "BookSS2", "Book8", "Book7");
        Assert.Equal("serifu_st15_book_up_open", SpriteOf("CalvadexSerifu"));
        Taps("UpscreenCloseBtn", "Item1", "UseItem1", "BtnLeft", "BtnLeft");
        OpenTheDoorAndClear(15);
    }

    [Fact]
    public void Stage15TheFirstPickDisablesTheBookUntilTheSecondSwapsThem()
    {
        PlayStage(15);
        // The first pick greys Book1 and disables its collider; picking Book3 then swaps the two
        // sprites and enables Book1 again.
        Taps("BtnRight", "BookSS1", "Book1");
        Assert.False(Find("Book1").collider.enabled);
        Assert.Equal(Color.gray, Find("Book1").GetComponent<tk2dSprite>().color);
        Taps("Book3");
        Assert.True(Find("Book1").collider.enabled);
        Assert.Equal("st15_book_3", SpriteOf("Book1"));
        Assert.Equal("st15_book_2", SpriteOf("Book3"));
    }

    /// <summary>Taps button1, button2, … each from the value first up to its value in the code.</summary>
    static void Turn(string button, int first, params int[] code)
    {
        // Each button gets code[i] minus first presses; with first 1 and a value of 6 that is five
        // presses, and a value equal to first gives none.
        for (int i = 0; i < code.Length; i++) Press(button + (i + 1), code[i] - first);
    }
}
