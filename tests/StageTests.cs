using System.Linq;
using UnityEngine;
using Xunit;

public class Stage1Tests : GameTest
{
    public Stage1Tests() { PlayStage(1); }

    [Fact]
    public void ArrowsCycleTheRoomsAndTheirNames()
    {
        var names = new[] { "room_child", "room_bed", "room_bath", "room_door", "room_living" };
        foreach (string name in names)
        {
            Taps("BtnRight");
            Assert.Equal(name, SpriteOf("StageName"));
        }
        Taps("BtnLeft");
        Assert.Equal("room_door", SpriteOf("StageName"));
        Assert.Equal(new Vector3(320, 480, 10), Find("Bg5").transform.position);
        Taps("BtnLeft", "BtnLeft", "BtnLeft", "BtnLeft");
        Assert.Equal("room_living", SpriteOf("StageName"));
        Assert.Equal(new Vector3(320, 480, 10), Find("Bg1").transform.position);
    }

    [Fact]
    public void ARoomObjectBringsItsCloseUpAndTheBackButtonPutsItBack()
    {
        GameObject closeUp = Find("Gimmic").transform.Cast<Transform>().Single(t => t.name == "BoxSS").gameObject;
        Vector3 away = closeUp.transform.position;

        Taps("BtnRight", "BoxSS");
        Assert.Equal(new Vector3(320, 480, away.z), closeUp.transform.position);
        Assert.True(Find("Character").activeSelf);
        Assert.Null(Find("BtnLeft"));

        Taps("UpscreenCloseBtn");
        Assert.Equal(away, closeUp.transform.position);
        Assert.Null(Find("UpscreenCloseBtn"));
        Assert.NotNull(Find("BtnLeft"));
    }

    [Fact]
    public void SolvingTheBoxGivesTheKeyThatOpensTheDoorAndClearsTheStage()
    {
        Taps("BtnRight", "BoxSS");
        for (int i = 0; i < 5; i++) Taps("Btn1");
        for (int i = 0; i < 4; i++) Taps("Btn2");
        Assert.False(Find("BoxUp").collider.enabled);
        for (int i = 0; i < 3; i++) Taps("Btn3");
        Assert.Equal("st1_check_lamp_on", SpriteOf("Lamp3"));
        Taps("BoxUp");
        Assert.Equal("st1_box_open_up", SpriteOf("BoxUp"));

        Taps("Item1");
        Assert.Null(Find("Item1"));
        Assert.Equal("st1_key_up", SpriteOf("UseItem1"));
        Assert.True(Find("UseItem1").renderer.enabled);

        Taps("UseItem1");
        Assert.Equal("item_box_on", SpriteOf("UseItemBox1"));
        Taps("UpscreenCloseBtn", "UseItem1");
        Assert.Equal("st1_key_up", SpriteOf("UpItem"));
        Assert.Equal("serifu_st1_key_up", SpriteOf("CalvadexSerifu"));
        Taps("UpscreenCloseBtn", "UseItem1", "UseItem1");
        Assert.Equal("item_box_on", SpriteOf("UseItemBox1"));

        Taps("BtnLeft", "BtnLeft", "Door");
        Assert.Equal("5_door_open", SpriteOf("Door"));
        Assert.False(Find("UseItem1").renderer.enabled);
        Engine.Run(1);
        Taps("ClearObj");

        Assert.Equal(1, PlayerPrefs.GetInt("StageNo1"));
        Assert.Equal(1, PlayerPrefs.GetInt("MyScore"));
        Assert.Equal("Clear", PlayerPrefs.GetString("ClearStage1"));
        Assert.True(Find("Joint").activeSelf);
    }
}
