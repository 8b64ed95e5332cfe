/*
 * Plays stages 6 to 10 through the GameTest helpers by tapping scene objects by name, entering
 * keypad codes and tilting the player. Along the way it checks sprites, animations, colliders and
 * active flags. Each success test ends with OpenTheDoorAndClear for its stage. The two failure
 * tests show that wrong input is refused and that the right input still works afterwards. Taps
 * must stay in order, since each one acts on the screen and items left by the ones before it.
 */
using UnityEngine;
using Xunit;

public class Stages6to10Tests : GameTest
{
    [Fact]
    public void Stage6BrushMemoPhoneAndKeypadOpenTheDoor()
    {
        PlayStage(6);
        Taps("Item1", "BtnRight", "BtnRight", "UseItem1", "Dirt");
        // The run comes between using the first item on Dirt and tapping Item2, so UseItem1's
        // sprite is checked only after it.
        Engine.Run(2);
        Taps("Item2");
        Assert.Equal("st6_memo_up", SpriteOf("UseItem1"));

        Taps("BtnLeft", "Phone1", "TelBtn7", "TelBtn1", "TelBtn2", "TelBtn5", "TelOkBtn");
        // Dialling 7125 and pressing OK starts SoundLeft's animation and turns off Phone1's
        // collider, so the phone takes no further taps.
        Assert.True(Find("SoundLeft").GetComponent<Animation>().isPlaying);
        Assert.False(Find("Phone1").collider.enabled);

        Taps("UpscreenCloseBtn", "BtnLeft", "BtnLeft", "TenkeySS");
        EnterCode(0, 6, 1, 0, 8);
        Assert.Equal("tenkey_check_lamp_open", SpriteOf("OpenLamp"));
        Taps("UpscreenCloseBtn");
        OpenTheDoorAndClear(6);
    }

    [Fact]
    public void Stage6WrongLongOrClearedPhoneNumbersAreRefusedAndClearTheDisplay()
    {
        PlayStage(6);
        Taps("BtnRight", "Phone1", "TelBtn1", "TelBtn2", "TelBtn3", "TelBtn4");
        // TelDisplay gets one child per digit pressed, so four digits give four children, and OK
        // with a wrong number empties it again.
        Assert.Equal(4, Find("TelDisplay").transform.childCount);
        Taps("TelOkBtn");
        Assert.Equal(0, Find("TelDisplay").transform.childCount);
        Assert.Equal("serifu_st1_box_error_up", SpriteOf("CalvadexSerifu"));
        Assert.Null(Find("SoundLeft"));

        // A fifth digit after 7125 is refused, and so is 7125 erased with four presses of
        // TelClearBtn, so SoundLeft never appears.
        Taps("TelBtn7", "TelBtn1", "TelBtn2", "TelBtn5", "TelBtn0", "TelOkBtn");
        Assert.Null(Find("SoundLeft"));
        Taps("TelBtn7", "TelBtn1", "TelBtn2", "TelBtn5");
        Press("TelClearBtn", 4);
        Taps("TelOkBtn");
        Assert.Null(Find("SoundLeft"));
    }

    [Fact]
    public void Stage7KeypadOpensTheDoor()
    {
        PlayStage(7);
        Taps("BtnLeft", "TenkeySS");
        EnterCode(0, 2, 4, 2);
        Assert.Null(Find("DoorText"));
        Taps("UpscreenCloseBtn");
        OpenTheDoorAndClear(7);
    }

    [Fact]
    public void Stage8TiltsBatteryClockAndKeypadOpenTheDoor()
    {
        PlayStage(8);
        Taps("BtnRight", "TvTap");
        // Five pairs of tilts, one each way, are made while on the TV screen.
        for (int i = 0; i < 5; i++)
        {
            Player.Tilt(1);
            Player.Tilt(-1);
        }
        Taps("Item1", "BtnRight", "Clock", "ClockUp1", "UseItem1", "ClockUpBattery", "ClockUp2");
        Assert.True(Find("ClockStickLong").GetComponent<Animation>().isPlaying);
        Assert.False(Find("UseItem1").renderer.enabled);

        Taps("UpscreenCloseBtn", "BtnRight", "BtnRight", "TenkeySS");
        EnterCode(0, 1, 1, 2, 5);
        Taps("UpscreenCloseBtn");
        OpenTheDoorAndClear(8);
    }

    [Fact]
    public void Stage9BalloonHeightsDropTheKeyThatOpensTheDoor()
    {
        PlayStage(9);
        // Balloon1 is tapped once, Balloon2 three times and Balloon4 twice, and after the run
        // Balloon3 shows its broken sprite.
        Taps("BtnRight", "BtnRight", "Balloon1", "Balloon2", "Balloon2", "Balloon2", "Balloon4", "Balloon4");
        Engine.Run(2);
        Assert.Equal("st2_balloon_break", SpriteOf("Balloon3"));
        Taps("Item1", "BtnRight", "BtnRight", "UseItem1");
        OpenTheDoorAndClear(9);
    }

    [Fact]
    public void Stage10LeftRightCodesAndThePhoneOpenTheDoor()
    {
        PlayStage(10);
        // Tenkey1 takes the sequence left, right, right, left.
        Taps("BtnRight", "Tenkey1", "LeftBtn1", "RightBtn1", "RightBtn1", "LeftBtn1", "UpscreenCloseBtn", "Item1");
        Taps("BtnLeft", "UseItem1", "Phone1");
        Assert.True(Find("Phone2").activeSelf);
        Assert.True(Find("SoundRight").GetComponent<Animation>().isPlaying);

        // Tenkey2 takes right, left, left, right, right, left.
        Taps("BtnRight", "BtnRight", "Tenkey2", "RightBtn2", "LeftBtn2", "LeftBtn2", "RightBtn2", "RightBtn2", "LeftBtn2");
        Assert.Equal("tenkey_check_lamp_open", SpriteOf("OpenLamp2"));
        Taps("UpscreenCloseBtn", "Item2", "BtnRight", "BtnRight", "UseItem1");
        OpenTheDoorAndClear(10);
    }

    [Fact]
    public void Stage10WrongSequenceResetsTheKeypad()
    {
        PlayStage(10);
        Taps("BtnRight", "Tenkey1", "LeftBtn1", "LeftBtn1", "LeftBtn1", "LeftBtn1");
        // Four left presses light the error lamp, and after a run of 1 the correct sequence still
        // opens the lamp and shelf.
        Assert.Equal("tenkey_check_lamp_error", SpriteOf("ErrorLamp1"));
        Engine.Run(1);
        Taps("LeftBtn1", "RightBtn1", "RightBtn1", "LeftBtn1");
        Assert.Equal("tenkey_check_lamp_open", SpriteOf("OpenLamp1"));
        Assert.True(Find("ShelfOpen1").activeSelf);
    }
}
