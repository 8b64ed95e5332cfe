/*
 * Drives the title, opening and result scenes through Player and Engine, then checks what they
 * show, play, save, post and open. Each class derives from GameTest or ServerTest, so each test
 * begins from a reset engine and ends by asserting that no script callback threw. The ServerTest
 * classes read the posts recorded in server.Clears and can rewrite server.SettingsXml before a
 * scene starts. Time moves only through Engine.Run, so each assertion sits after the seconds its
 * step needs, and Taps fails the test when a named object is not on screen.
 */
using System.Linq;
using UnityEngine;
using Xunit;

static class Bgm
{
    /// <summary>Whether an AudioSource of the SoundManager plays that clip.</summary>
    public static bool Plays(string clip)
    {
        // Any source counts, but only while it is playing, so a stopped source still holding the
        // clip does not pass; the null check skips sources with no clip.
        return SoundManager.Instance.gameObject.GetComponents<AudioSource>().Any(s => s.isPlaying && s.clip != null && s.clip.name == clip);
    }
}

public class TitleStartTests : ServerTest
{
    [Fact]
    public void MakesAndPostsTheIdsPlaysTheBgmAndShowsTheAdViewAfterItsWait()
    {
        Player.Start();
        Engine.Run(2);

        int hash = PlayerPrefs.GetInt("myHash");
        // The hash is drawn fresh at start, so only its range can be asserted; the same value must
        // then appear in the single post.
        Assert.InRange(hash, 111111111, 999999998);
        var posted = Assert.Single(server.Clears);
        Assert.Equal(new[] { hash.ToString(), "0", "1" }, new[] { posted["myHash"], posted["MyScore"], posted["os"] });
        Assert.Equal(0, PlayerPrefs.GetInt("MyScore", -1));
        Assert.True(Bgm.Plays("タイトルBGM"));
        // At two seconds the ad window is still parked off screen at x = -1000.
        Assert.Equal(new Vector3(-1000, 0, -300), Find("AdWindowBg").transform.position);

        Engine.Run(1);

        // One more second moves it to x = 12, so the ad wait ends between two and three seconds
        // after start.
        Assert.Equal(new Vector3(12, 0, -300), Find("AdWindowBg").transform.position);
        var view = Find("webViewObjectAdView").GetComponent<WebViewObject>();
        Assert.Equal("http://ads.example/adview.php?os=android&aid=APP_ID&version=", view.Url);
        Assert.True(view.Visible);
    }

    [Fact]
    public void NoAdViewWhenTheAdvertisedAppIsInstalled()
    {
        // With this package listed, the ad window stays parked and no ad view object is ever made,
        // even after three seconds.
        AndroidDevice.InstalledPackages.Add("com.example.actad");
        Player.Start();
        Engine.Run(3);

        Assert.Equal(new Vector3(-1000, 0, -300), Find("AdWindowBg").transform.position);
        Assert.Null(Find("webViewObjectAdView"));
    }
}

public class OpeningTests : GameTest
{
    [Fact]
    public void FiveTapsWalkTheLinesThenTheFadesLoadStage1()
    {
        Player.Start("Opening");
        // Each tap advances the text by one line, to serifu_op_2 through serifu_op_6.
        for (int line = 2; line <= 6; line++)
        {
            Taps("CalvadexSerifuNext");
            Assert.Equal("serifu_op_" + line, SpriteOf("SerifuText"));
        }
        // After the last line the button's collider is off, so further taps cannot advance past
        // it.
        Assert.False(Find("CalvadexSerifuNext").collider.enabled);

        Engine.Run(7);
        // The range allows slight float overshoot in the fade.
        Assert.InRange(Find("OpeningBg2").GetComponent<tk2dSprite>().color.a, 1, 1.01f);
        // The fade has finished at seven seconds, yet the stage loads only within the next second.
        Assert.Equal("Opening", Application.loadedLevelName);
        Engine.Run(1);

        Assert.Equal("st1", Application.loadedLevelName);
    }
}

public class ResultTests : ServerTest
{
    /// <summary>
    /// Both settings must be on for AliceOn (0); one on and one off gives AliceOff (1); empty
    /// settings show neither panel (-1).
    /// </summary>
    [Theory]
    [InlineData("adon", "aliceon", 0)]
    [InlineData("adon", "aliceoff", 1)]
    [InlineData("adoff", "aliceon", 1)]
    [InlineData("", "", -1)]
    public void PlaysItsBgmShowsTheAlicePanelTheSettingsChooseAndPostsStage21(string adEnable, string resultMode, int shown)
    {
        PlayerPrefs.SetString("adEnable", adEnable);
        PlayerPrefs.SetString("ResultMode", resultMode);
        PlayerPrefs.SetInt("myHash", 42);
        PlayerPrefs.SetInt("MyScore", 20);
        PlayerPrefs.SetInt("os", 1);
        Player.Start("Result");
        Engine.Run(0.5f);

        Assert.True(Bgm.Plays("リザルトBGM"));
        Assert.Equal(shown == 0, Find("AliceOn") != null);
        Assert.Equal(shown == 1, Find("AliceOff") != null);
        var posted = Assert.Single(server.Clears);
        // The saved hash, score and os are posted back verbatim, together with clearstage 21.
        Assert.Equal(new[] { "42", "20", "1", "21" }, new[] { posted["myHash"], posted["MyScore"], posted["os"], posted["clearstage"] });
    }
}

public class TitleLinkTests : ServerTest
{
    /// <summary>
    /// The title with the advertised app installed, so that no ad window covers the buttons; shown
    /// again when UiManager is to read the settings that the first showing saved.
    /// </summary>
    static void StartTitle(bool again = false)
    {
        AndroidDevice.InstalledPackages.Add("com.example.actad");
        if (again) Player.Start();
        Player.Start();
        Engine.Run(1);
    }

    /// <summary>
    /// Only the latest opened URL is checked, so each tap's assertion must follow that tap
    /// directly.
    /// </summary>
    static string Opened() { return Engine.OpenedUrls.Last(); }

    [Fact]
    public void LineAliceTwitterAndReportOpenTheirAddresses()
    {
        PlayerPrefs.SetInt("MyScore", 4);
        StartTitle();

        Taps("btn_line");
        Assert.Equal("http://line.me/R/msg/text/?" + WWW.EscapeURL("『脱出ゲーム おもちゃのちゃちゃちゃ』イラストも可愛くておすすめのアプリ！！→http://store.example/kyari"), Opened());
        Taps("btn_alice");
        Assert.Equal("http://games.example/kyari/alice_link.php", Opened());
        Taps("btn_twitter");
        // The score of 4 saved before start appears in the tweet text as "room 4".
        Assert.Equal("https://twitter.com/intent/tweet?&text=Escaped+from+room+4%21+%23escape_game", Opened());
        Taps("Report");
        // EscapeURL turns spaces into "+", which the mail subject expects as "%20".
        Assert.Equal("mailto:support@games.example?subject=" + WWW.EscapeURL("おもちゃ：不具合報告").Replace("+", "%20") + "ver103", Opened());
    }

    [Fact]
    public void ReviewOpensTheStoreAndMarksTheReview()
    {
        StartTitle(again: true);

        Taps("Review");

        Assert.Equal("http://store.example/app/details?id=com.example.kyari", Opened());
        Assert.Equal(1, PlayerPrefs.GetInt("ReviewFin"));
        Assert.NotNull(Find("ReviewPopUp"));
    }

    [Theory]
    [InlineData("PopUpReview")]
    [InlineData("Close")]
    public void APopUpButtonShutsThePopUpForTheEscapeWallThatBtnCloseHides(string button)
    {
        StartTitle(again: true);
        // The escape wall appears only after the review pop-up is shut.
        Assert.Null(Find("Escape_wall"));

        Taps(button);

        Assert.Null(Find("ReviewPopUp"));
        Assert.NotNull(Find("Escape_wall"));
        var wall = Find("webViewObjectMenu").GetComponent<WebViewObject>();
        Assert.True(wall.Visible);
        Assert.Equal(button == "PopUpReview", PlayerPrefs.GetInt("ReviewFin") == 1);
        // Only PopUpReview opens the store; Close opens no URL at all.
        Assert.Equal(button == "PopUpReview" ? new[] { "http://store.example/app/details?id=com.example.kyari" } : new string[0], Engine.OpenedUrls);
        Taps("BtnClose");
        Assert.Null(Find("Escape_wall"));
        Assert.False(wall.Visible);
    }

    [Fact]
    public void TheQuestionWallThatResumeShowsLinksToTheQuestionsAndCloses()
    {
        // Switching the pause ad setting makes a resume show the question wall instead.
        server.SettingsXml = server.SettingsXml.Replace("<onpausead>imobile</onpausead>", "<onpausead>QuestionWall</onpausead>");
        StartTitle();
        Assert.Null(Find("QuestionWall"));

        // Pause(false) is the resume that shows the wall.
        Player.Pause(false);
        Assert.NotNull(Find("QuestionWall"));
        Taps("QuestionFrame");
        Assert.Equal("http://www.questions.example/escape", Opened());
        Taps("QuestionClose");

        Assert.Null(Find("QuestionWall"));
    }
}

public class TitleAndResultMessageTests : ServerTest
{
    [Fact]
    public void StartGameTheTitleButtonAndGoOpeningLoadTheirScenes()
    {
        Player.Start();
        Player.Send("StartBtn", "StartGame");
        // StartGame does not load at once; the scene changes only after the 0.6 second wait.
        Assert.Equal("Title", Application.loadedLevelName);
        Engine.Run(0.6f);
        Assert.Equal("st1", Application.loadedLevelName);

        Player.Start("Result");
        Taps("Btn_title");
        Assert.Equal("Result", Application.loadedLevelName);
        Engine.Run(0.6f);
        Assert.Equal("Title", Application.loadedLevelName);

        // GoOpening loads st1 with no wait, and none of the three loads may log a failure.
        Player.Send("TitleManager", "GoOpening");
        Assert.Equal("st1", Application.loadedLevelName);
        Assert.DoesNotContain(Engine.Lines, l => l.Contains("couldn't be loaded"));
    }
}

public class TitleEffectTests : ServerTest
{
    /// <summary>
    /// Every test here begins with the title already started.
    /// </summary>
    public TitleEffectTests() { Player.Start(); }

    static Transform Man(int n) { return Find("Man" + n).transform; }

    [Fact]
    public void GradiantTurnsOneDegreeEverySecondFrame()
    {
        float before = Find("Gradiant").transform.eulerAngles.z;
        Engine.Run(2);
        // Two seconds of running turn the gradient by 30 degrees.
        Assert.Equal(before + 30, Find("Gradiant").transform.eulerAngles.z);
    }

    [Fact]
    public void ATouchSpawnsParticlesThatGoAwayAfterTheirLifetime()
    {
        Player.Touch(600, 600);
        GameObject effect = Find("TouchEffect1");
        Assert.True(effect.particleSystem.isPlaying);
        Assert.Equal("ParticleCamera", effect.transform.parent.name);

        Engine.Run(0.6f);

        Assert.Null(Find("TouchEffect1"));
    }

    [Fact]
    public void DestroyMyselfGoesAfterAFifthOfASecondAndTheMenSwing()
    {
        Assert.NotNull(Find("TitleEfect").GetComponent<DestroyMyself>());
        Engine.Run(0.3f);
        // By 0.3 seconds the DestroyMyself component has removed itself, while its object stays.
        Assert.Null(Find("TitleEfect").GetComponent<DestroyMyself>());

        Engine.Run(0.2f);
        // At 0.5 seconds Man1 leans 1 degree and Man3 is squeezed to 0.8 wide, each to two decimal
        // places.
        Assert.Equal(1, Man(1).eulerAngles.z, 2);
        Assert.Equal(0.8f, Man(3).localScale.x, 2);
        Engine.Run(0.3f);
        Assert.Equal(650, Man(2).position.y, 2);
        Engine.Run(0.2f);
        // At one second Man1 leans the other way, -1 degree read as 359, and Man3 is back to full
        // width.
        Assert.Equal(359, Man(1).eulerAngles.z, 2);
        Assert.Equal(1, Man(3).localScale.x, 2);
    }
}
