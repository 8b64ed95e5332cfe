/*
 * Tests the encrypted preference wrapper, the sound manager, the flag and enable helpers, the
 * frame-rate display and the st90 door scene on top of GameTest. Each test builds objects with
 * Make or MakeSounds, advances the engine with Frame or Run, and then checks component state,
 * logged messages or PlayerPrefs. DoorTests registers its scene builder and loads it in the
 * constructor, so the door and clear fields are filled before any test body runs, and it removes
 * the builder again in Dispose.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class CryptTests : GameTest
{
    [Fact]
    public void KeepsStringsAndIntsEncryptedAndReadsThemBack()
    {
        Crypt.SetString("name", "rabbit");
        Crypt.SetInt("score", 42);

        Assert.Equal("rabbit", Crypt.GetString("name"));
        // When the key exists, the supplied default is ignored; the same holds for GetInt with 7
        // below.
        Assert.Equal("rabbit", Crypt.GetString("name", "other"));
        Assert.Equal(42, Crypt.GetInt("score"));
        Assert.Equal(42, Crypt.GetInt("score", 7));
        Assert.True(Crypt.HasKey("name"));
        // Crypt.HasKey finds "name" while PlayerPrefs does not, so the entry is not stored under
        // the plain key.
        Assert.False(PlayerPrefs.HasKey("name"));
        // The raw stored value must be neither empty nor the plaintext, so the value is
        // transformed before it is stored.
        Assert.NotEqual("", Crypt.GetRaw("name"));
        Assert.NotEqual("rabbit", Crypt.GetRaw("name"));
    }

    [Fact]
    public void MissingKeysGiveTheDefaultsAndAnEmptyRawValue()
    {
        Assert.Equal("fallback", Crypt.GetString("missing", "fallback"));
        Assert.Equal(7, Crypt.GetInt("missing", 7));
        Assert.False(Crypt.HasKey("missing"));
        // A missing key gives an empty raw string, not null.
        Assert.Equal("", Crypt.GetRaw("missing"));
    }
}

public class SoundManagerTests : GameTest
{
    /// <summary>
    /// Collects the AudioSources on the manager's own object whose clip has the given name; sources
    /// without a clip are skipped so that reading the name cannot throw.
    /// </summary>
    static AudioSource[] Playing(SoundManager sounds, string clip)
    {
        return sounds.gameObject.GetComponents<AudioSource>().Where(s => s.clip != null && s.clip.name == clip).ToArray();
    }

    [Fact]
    public void PlaysOneBgmAndDestroysASecondManager()
    {
        SoundManager sounds = MakeSounds(0.5f, "title", "tap");
        // A second manager is built and given a frame; afterwards only one object named
        // SoundManager remains and Instance still points at the first one.
        Engine.Build(() => Make("SoundManager", typeof(SoundManager)));
        Engine.Frame();

        sounds.PlayBGM("title");
        // Playing the same BGM twice must not add a source: exactly one source holds the clip, and
        // it is playing with loop set.
        sounds.PlayBGM("title");

        Assert.Single(Playing(sounds, "title"));
        Assert.True(Playing(sounds, "title")[0].isPlaying && Playing(sounds, "title")[0].loop);
        Assert.Same(sounds, SoundManager.Instance);
        Assert.Equal(1, Engine.Objects(false).Count(o => o.name == "SoundManager"));
    }

    [Fact]
    public void PlaysSeOnAFreeChannelThenAgainOnItsOwn()
    {
        SoundManager sounds = MakeSounds(0.5f, "tap", "door");

        // Repeating an effect that is still playing does not take a second channel, while a
        // different clip gets a source of its own.
        sounds.PlaySE("tap");
        sounds.PlaySE("tap");
        sounds.PlaySE("door");

        Assert.Single(Playing(sounds, "tap"));
        Assert.Single(Playing(sounds, "door"));
        Assert.True(sounds.IsPlaySE("tap"));
        // With 0.5 passed to MakeSounds, the tap is expected to have stopped once 0.6 seconds have
        // run.
        Engine.Run(0.6f);
        Assert.False(sounds.IsPlaySE("tap"));
    }

    [Fact]
    public void UnknownNamesWarn()
    {
        SoundManager sounds = MakeSounds(0.5f, "tap");

        sounds.PlaySE("nothing");
        sounds.PlayBGM("nothing");

        Assert.True(Logged("Warning: SEName \"nothing\" Not Found"));
        Assert.True(Logged("Warning: BGMName \"nothing\" Not Found"));
    }

    [Fact]
    public void MuteSetsTheVolumesToZero()
    {
        SoundManager sounds = MakeSounds(0.5f, "title", "tap");
        sounds.PlayBGM("title");
        sounds.PlaySE("tap");
        // The sources read full volume 1 after a frame, so the 0.5 passed to MakeSounds does not
        // set the volume.
        Engine.Frame();
        Assert.All(sounds.gameObject.GetComponents<AudioSource>(), s => Assert.Equal(1f, s.volume));

        sounds.bgm_mute = true;
        sounds.se_mute = true;
        // Both flags are set before a single frame, after which every source on the object, BGM
        // and SE alike, must read zero.
        Engine.Frame();

        Assert.All(sounds.gameObject.GetComponents<AudioSource>(), s => Assert.Equal(0f, s.volume));
    }

    [Fact]
    public void StopSeAndStopAllSe()
    {
        // With 5 rather than 0.5, the clips are not expected to end on their own during this test,
        // so only the stop calls can end them.
        SoundManager sounds = MakeSounds(5f, "tap", "door");
        sounds.PlaySE("tap");
        sounds.PlaySE("door");

        // StopSE ends only the named effect, and StopAllSE then ends the one left.
        sounds.StopSE("tap");
        Assert.False(sounds.IsPlaySE("tap"));
        Assert.True(sounds.IsPlaySE("door"));

        sounds.StopAllSE();
        Assert.False(sounds.IsPlaySE("door"));
    }
}

public class FlagTests : GameTest
{
    [Fact]
    public void GameManagerStartLogsBothFlagsSet()
    {
        Make("GameManager", typeof(GameManager));
        Engine.Frame();

        Assert.True(Logged("aaaaaaaaaaUnnkoFlg, DoorTapFlg"));
        // Logged matches whole messages: the ten-letter prefix alone is not found, even though the
        // full line begins with it.
        Assert.False(Logged("aaaaaaaaaa"));
    }

    [Fact]
    public void HasFlagTestsSharedBits()
    {
        // True when the value contains the tested bit, false when the two values share no bit.
        Assert.True(MyException.HasFlag(TestFlg.UnnkoFlg | TestFlg.DoorTapFlg, TestFlg.DoorTapFlg));
        Assert.False(MyException.HasFlag(TestFlg.UnnkoFlg, TestFlg.DoorTapFlg));
    }

    [Fact]
    public void EnableDisableAndSetColorChangeAGameObjectASpriteAndAColor()
    {
        GameObject box = Make("Box", typeof(MeshRenderer), typeof(BoxCollider));
        // Disable on a GameObject turns off both its renderer and its collider, and Enable turns
        // both back on.
        box.Disable();
        Assert.False(box.renderer.enabled || box.collider.enabled);
        box.Enable();
        Assert.True(box.renderer.enabled && box.collider.enabled);

        tk2dSprite sprite = Make("Sprite", typeof(tk2dSprite), typeof(BoxCollider)).GetComponent<tk2dSprite>();
        // On a tk2dSprite, Disable tints it gray and turns off its collider, and Enable restores
        // white and the collider.
        sprite.Disable();
        Assert.Equal(Color.gray, sprite.color);
        Assert.False(sprite.collider.enabled);
        sprite.Enable();
        Assert.Equal(Color.white, sprite.color);
        Assert.True(sprite.collider.enabled);

        Color tint = Color.white;
        // The float overload sets alpha, here from 1 to 0.5, while the Color overload replaces the
        // whole value.
        tint.SetColor(0.5f);
        Assert.Equal(0.5f, tint.a);
        tint.SetColor(Color.gray);
        Assert.Equal(Color.gray, tint);
    }
}

public class ShareTests : GameTest
{
    [Fact]
    public void ShowsTheFrameRateAfterASecond()
    {
        GameObject share = null;
        Engine.Build(() => share = Make("Share", typeof(Share)));
        // Right after the build, no reading is shown yet.
        Assert.Equal("", share.guiText.text);

        // Running just past one second is needed before the first reading appears, and the text is
        // then expected to be hidden.
        Engine.Run(1.1f);

        Assert.Equal("FPS: 30", share.guiText.text);
        Assert.False(share.guiText.enabled);
    }
}

public class DoorTests : GameTest
{
    /// <summary>
    /// Filled by the st90 builder when the constructor loads the scene, so each test reads the
    /// objects of its own scene.
    /// </summary>
    GameObject door, clear;

    public DoorTests()
    {
        Engine.Scenes["st90"] = () =>
        {
            MakeSounds(1f, "ドアが開く音");
            Make("Manager");
            Make("BtnManager");
            Make("CharacterManager");
            clear = Make("ClearObj", typeof(BoxCollider));
            // The ClearObj collider starts disabled, so the door test can see the door turn it on.
            clear.collider.enabled = false;
            door = Make("Door", typeof(Door), typeof(BoxCollider));
            var sprites = new[] { Make("DoorSprite1", typeof(tk2dSprite)), Make("DoorSprite2", typeof(tk2dSprite)) };
            door.GetComponent<Door>().DoorSprite = sprites.Select(s => s.GetComponent<tk2dSprite>()).ToArray();
        };
        Engine.LoadScene("st90");
        Engine.Frame();
    }

    public override void Dispose()
    {
        // Removes the builder this constructor registered, so the st90 entry does not stay in
        // Engine.Scenes after the test.
        Engine.Scenes.Remove("st90");
        base.Dispose();
    }

    [Fact]
    public void FlgOkThenDoorMoveOpensTheDoorAndEnablesTheClearALaterSecond()
    {
        // FlgOk must come before DoorMove; WithoutFlgOkTheDoorStaysShut shows that DoorMove on its
        // own changes nothing.
        door.SendMessage("FlgOk");
        door.SendMessage("DoorMove");

        Assert.All(door.GetComponent<Door>().DoorSprite, s => Assert.Equal("5_door_open", s.GetCurrentSpriteDef().name));
        Assert.False(door.collider.enabled);
        // The clear collider comes on between 0.5 and 1.1 seconds after the door opens, not at
        // once.
        Engine.Run(0.5f);
        Assert.False(clear.collider.enabled);
        Engine.Run(0.6f);
        Assert.True(clear.collider.enabled);
    }

    [Fact]
    public void WithoutFlgOkTheDoorStaysShut()
    {
        door.SendMessage("DoorMove");
        Engine.Run(1.5f);

        Assert.All(door.GetComponent<Door>().DoorSprite, s => Assert.NotEqual("5_door_open", s.GetCurrentSpriteDef().name));
        Assert.True(door.collider.enabled);
        Assert.False(clear.collider.enabled);
    }
}
