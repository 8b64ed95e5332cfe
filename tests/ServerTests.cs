/*
 * Runs the game's network scripts against an in-process Server.GameServer and checks what reaches
 * it and what the scripts store. ServerTest creates the server on a free port and points
 * WebRequest.DefaultWebProxy at it in the constructor, and Dispose shuts the server down before
 * the base cleanup. The tests check the settings copied into PlayerPrefs, the clear and hint posts
 * recorded in server.Clears and server.Hints, and the tweet URLs collected in Engine.OpenedUrls.
 */
using System;
using System.Linq;
using System.Net;
using UnityEngine;
using Xunit;

/// <summary>A test with the game server stand-in running in-process, reached through the proxy
/// setting as the game reaches it.</summary>
public abstract class ServerTest : GameTest
{
    /// <summary>
    /// Created for each test instance on a port from FreePort, so every test talks to a server of
    /// its own.
    /// </summary>
    protected readonly Server.GameServer server = new Server.GameServer(Server.GameServer.FreePort());

    protected ServerTest()
    {
        // DefaultWebProxy is a process-wide setting, so after this constructor it applies to every
        // request that uses the default proxy.
        WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + server.Port + "/");
    }

    public override void Dispose()
    {
        server.Dispose();
        base.Dispose();
    }
}

public class SettingsTests : ServerTest
{
    static void StartTitle()
    {
        Engine.Build(() =>
        {
            GameObject loader = Make("LoadXml", typeof(LoadXml));
            Make("TitleManager", typeof(TitleManager)).GetComponent<TitleManager>().LoadXml = loader;
            Make("SoundManager", typeof(SoundManager));
        });
    }

    [Fact]
    public void TitleAwakeLoadsEverySettingIntoPlayerPrefs()
    {
        StartTitle();

        // Each element of the server's settings XML is expected under its own PlayerPrefs key; for
        // example, <actadrate>10</actadrate> becomes the int 10 under actadRate.
        Assert.Equal(10, PlayerPrefs.GetInt("actadRate"));
        Assert.Equal("com.example.actad", PlayerPrefs.GetString("actadPackage"));
        Assert.Equal(1, PlayerPrefs.GetInt("escapeiconmode"));
        Assert.Equal(3, PlayerPrefs.GetInt("reviewdisp"));
        Assert.Equal("http://store.example/app/details?id=com.example.kyari", PlayerPrefs.GetString("reviewurl"));
        Assert.Equal("http://store.example/kyari", PlayerPrefs.GetString("lineurl"));
        Assert.Equal("adon", PlayerPrefs.GetString("adEnable"));
        Assert.Equal("nend", PlayerPrefs.GetString("BannerMode"));
        Assert.Equal("nend", PlayerPrefs.GetString("BigBannerMode"));
        Assert.Equal("nend", PlayerPrefs.GetString("IconadMode"));
        Assert.Equal("imobile", PlayerPrefs.GetString("WallMode"));
        Assert.Equal("imobile", PlayerPrefs.GetString("OnPauseAd"));
        // Reading with a default of -1 makes a missing key fail here instead of passing as 0;
        // toolpos below is read the same way.
        Assert.Equal(0, PlayerPrefs.GetInt("colliderpos", -1));
        Assert.Equal(1, PlayerPrefs.GetInt("ewallmode"));
        Assert.Equal(3, PlayerPrefs.GetInt("ewallrate"));
        Assert.Equal(0, PlayerPrefs.GetInt("toolpos", -1));
        Assert.Equal("aliceon", PlayerPrefs.GetString("ResultMode"));
        // The fetch time is saved as a parseable date string and must be less than a minute old.
        Assert.True(DateTime.Now - DateTime.Parse(PlayerPrefs.GetString("getSettingXmlTime")) < TimeSpan.FromMinutes(1));
    }

    [Fact]
    public void ARateThatIsNotANumberLeavesTheEarlierOne()
    {
        // A stored rate of 4 is seeded, and the server's 10 is replaced with text that is not a
        // number.
        PlayerPrefs.SetInt("actadRate", 4);
        server.SettingsXml = server.SettingsXml.Replace("<actadrate>10</actadrate>", "<actadrate>often</actadrate>");

        StartTitle();

        // The bad value leaves the earlier 4 in place, while later settings such as actadPackage
        // are still stored.
        Assert.Equal(4, PlayerPrefs.GetInt("actadRate"));
        Assert.Equal("com.example.actad", PlayerPrefs.GetString("actadPackage"));
    }

    [Fact]
    public void WithNoServerTheErrorIsLoggedAndTheSceneGoesOn()
    {
        // Shutting the server down before the title starts makes the settings request fail.
        server.Dispose();

        StartTitle();

        // Exactly one WebException is recorded, yet the fetch time is still written while no
        // setting is, and the SoundManager still has its six AudioSources, so the scene carried on
        // past the error.
        Assert.IsType<WebException>(Assert.Single(Engine.Exceptions));
        Assert.True(PlayerPrefs.HasKey("getSettingXmlTime"));
        Assert.False(PlayerPrefs.HasKey("actadRate"));
        Assert.Equal(6, GameObject.Find("SoundManager").GetComponents<AudioSource>().Length);
        Engine.Exceptions.Clear();
    }
}

public class ClearPostTests : ServerTest
{
    [Fact]
    public void StageSaveAndLogToServerSaveTheClearAndPostIt()
    {
        // Seeds a hash, an os value and a lower score of 2 that the clear must raise.
        PlayerPrefs.SetInt("myHash", 123456789);
        PlayerPrefs.SetInt("os", 1);
        PlayerPrefs.SetInt("MyScore", 2);
        // The 7 in the scene name st7 is the stage number expected in StageNo7, ClearStage7 and
        // the clearstage field.
        Engine.Scenes["st7"] = () => { Make("Ad"); Make("StageManager", typeof(StageManager)); };
        Engine.LoadScene("st7");
        GameObject manager = GameObject.Find("StageManager");

        manager.SendMessage("StageSave");
        manager.SendMessage("logToServer");
        Engine.Frame();

        Assert.Equal(7, PlayerPrefs.GetInt("StageNo7"));
        Assert.Equal(7, PlayerPrefs.GetInt("MyScore"));
        Assert.Equal("Clear", PlayerPrefs.GetString("ClearStage7"));
        // Every recorded post must carry the seeded hash and os, with 7 as both the score and the
        // stage.
        Assert.All(server.Clears, c => Assert.Equal(new[] { "123456789", "7", "1", "7" }, new[] { c["myHash"], c["MyScore"], c["os"], c["clearstage"] }));
        // Assert.All passes on an empty collection, so this check makes sure at least one post
        // arrived.
        Assert.NotEmpty(server.Clears);
    }

    [Fact]
    public void ResultPostsStage21AfterAThirdOfASecond()
    {
        MakeSounds(1f, "リザルトBGM");
        Engine.Build(() =>
        {
            var result = Make("ResultManager", typeof(ResultManager)).GetComponent<ResultManager>();
            result.AliceObj = new[] { Make("AliceOn"), Make("AliceOff") };
        });

        // Nothing is posted in the first 0.2 seconds; by 0.4 seconds exactly one post for stage 21
        // has arrived.
        Engine.Run(0.2f);
        Assert.Empty(server.Clears);
        Engine.Run(0.2f);

        Assert.Equal("21", Assert.Single(server.Clears)["clearstage"]);
    }
}

public class TweetTests : ServerTest
{
    [Fact]
    public void UiManagerTweetsTheServersTextForTheScore()
    {
        PlayerPrefs.SetInt("MyScore", 3);
        Engine.Scenes["Opening"] = () => { Make("Ad"); Make("UiManager", typeof(UiManager)); };
        Engine.LoadScene("Opening");

        GameObject.Find("UiManager").SendMessage("Tweet");
        Engine.Frame();

        // With a score of 3, the tweet text comes from the server and is URL-escaped into the
        // intent URL, with spaces as plus signs.
        Assert.Equal("https://twitter.com/intent/tweet?&text=Escaped+from+room+3%21+%23escape_game", Assert.Single(Engine.OpenedUrls));
    }

    [Fact]
    public void TwitterBtnTweetsWithCom0()
    {
        PlayerPrefs.SetInt("MyScore", 5);
        GameObject button = Make("TwitterBtn", typeof(TwitterBtn));

        button.SendMessage("SendTwitterBtn");
        Engine.Frame();

        Assert.Equal("https://twitter.com/intent/tweet?&text=" + WWW.EscapeURL(Server.GameServer.Tweet(new System.Collections.Generic.Dictionary<string, string> { { "com", "0" }, { "point", "5" } })),
            Assert.Single(Engine.OpenedUrls));
        // Also fixes how the escaped text starts, so an empty Tweet result cannot pass both
        // checks.
        Assert.StartsWith("https://twitter.com/intent/tweet?&text=Playing+", Engine.OpenedUrls[0]);
    }
}

public class HintTests : ServerTest
{
    [Fact]
    public void HintShowLoadsTheStagesHintPageAndPostsTheHint()
    {
        PlayerPrefs.SetInt("myHash", 42);
        PlayerPrefs.SetInt("os", 1);
        // A camera tagged MainCamera is made before HintShow is called.
        Make("Main Camera", typeof(Camera)).tag = "MainCamera";
        var hint = Make("HintCloseBtn", typeof(AdWebViewMenu), typeof(tk2dSprite)).GetComponent<AdWebViewMenu>();

        // HintShow(5) is expected to create webViewObjectMenu, pointing at the hint page with the
        // os from PlayerPrefs and stage 5.
        hint.HintShow(5);
        Engine.Frame();

        var view = GameObject.Find("webViewObjectMenu").GetComponent<WebViewObject>();
        Assert.Equal("http://game-server.example/kyari/hint_android.php?os=1&aid=APP_ID_PLACEHOLDER&stage=5", view.Url);
        // Exactly one hint post is expected, carrying the seeded myHash 42 and os 1.
        var posted = Assert.Single(server.Hints);
        Assert.Equal(new[] { "42", "1" }, new[] { posted["myHash"], posted["os"] });
    }
}
