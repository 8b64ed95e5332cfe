/*
 * Plays stages 16 to 20 through to the clear, with stages 16 to 19 finishing on the keypad by the
 * door through Keypad, and checks that btn_next after stage 20 leads to the Result scene.
 */
using UnityEngine;
using Xunit;

public class Stages16to20Tests : GameTest
{
    /// <summary>Opens the keypad by the door, enters the code, checks it opened and goes back.</summary>
    static void Keypad(int first, params int[] code)
    {
        // Callers must already be in the room with TenkeySS; Keypad leaves the close-up shut.
        Taps("TenkeySS");
        EnterCode(first, code);
        Assert.Equal("tenkey_check_lamp_open", SpriteOf("OpenLamp"));
        Taps("UpscreenCloseBtn");
    }

    [Fact]
    public void Stage16KeypadTakes18523()
    {
        PlayStage(16);
        Taps("BtnLeft");
        Keypad(1, 1, 8, 5, 2, 3);
        // Stage 16's second digit shows with the st14_f_8 sprite.
        Assert.Equal("st14_f_8", SpriteOf("Num2"));
        OpenTheDoorAndClear(16);
    }

    [Fact]
    public void Stage17LampMatAndShelfShowTheirSecretsAndTheKeypadTakes18()
    {
        PlayStage(17);
        Taps("Lamp");
        Assert.True(Find("LampBlk").renderer.enabled);
        Taps("HintSS", "UpscreenCloseBtn", "BtnRight", "ShelfOpen");
        Assert.True(Find("ShelfOpen").renderer.enabled);
        Assert.NotNull(Find("ChildroomUsa5"));
        Taps("BtnRight", "BtnRight", "Mat");
        // A second passes after the mat is tapped, before Item1 is taken; it lands as the memo in
        // slot UseItem1.
        Engine.Run(1);
        Taps("Item1");
        Assert.Equal("st17_memo_up", SpriteOf("UseItem1"));
        Taps("BtnRight");
        Keypad(0, 1, 8);
        OpenTheDoorAndClear(17);
    }

    [Fact]
    public void Stage18BucketFilledAtTheBathWatersTheFlowersAndTheKeypadTakes56310()
    {
        PlayStage(18);
        // The bucket from Item1 is filled at the bath, and the watered flowers then give Item2, a
        // memo that replaces the bucket in slot UseItem1.
        Taps("BtnRight", "Item1", "BtnRight", "BtnRight", "UseItem1", "Bath");
        Assert.Equal("st18_bucket_up_water", SpriteOf("UseItem1"));
        Taps("BtnLeft", "UseItem1", "FlowerLeft", "FlowerRight", "Item2");
        Assert.Equal("st18_flower_r_2", SpriteOf("FlowerRight"));
        Assert.Equal("st18_hint_memo_up", SpriteOf("UseItem1"));
        Taps("BtnRight", "BtnRight");
        // The 10 in the code shows as st18_tenkey_f_10 on Num4.
        Keypad(1, 5, 6, 3, 10);
        Assert.Equal("st18_tenkey_f_10", SpriteOf("Num4"));
        OpenTheDoorAndClear(18);
    }

    [Fact]
    public void Stage19KeypadTakes3002()
    {
        PlayStage(19);
        Taps("BtnLeft");
        Keypad(0, 3, 0, 0, 2);
        OpenTheDoorAndClear(19);
    }

    [Fact]
    public void Stage20MoonsShowTheWindowWhoseKeyOpensTheDoorAndNextEndsOnResult()
    {
        PlayStage(20);
        Taps("BtnRight", "BtnRight", "Moon2", "Moon3", "Moon3");
        // Two seconds are run after the moons are set, before the window is tapped.
        Engine.Run(2);
        Taps("Window", "Item1", "UpscreenCloseBtn", "BtnRight", "BtnRight", "UseItem1");
        OpenTheDoorAndClear(20);
        Taps("btn_next");
        // After the last stage, btn_next leads to Result rather than to another stage scene.
        Engine.Run(2.5f);
        Assert.Equal("Result", Application.loadedLevelName);
    }
}
