/*
 * Drives the StageSelect scene through Player and the touch helpers after marking stages 1 to 3 as
 * cleared. The tests check which stage buttons and clear marks are on, which scene a tap loads,
 * how far the arrow buttons slide the stage strip, the camera's zoom limits under pinches, and
 * where the bottom bar sits above the banner.
 */
using UnityEngine;
using Xunit;

public class StageSelectTests : ServerTest
{
    /// <summary>Starts the stage select with stages 1 to 3 cleared.</summary>
    static void Open()
    {
        // A StageNo value of 1 is enough to count as cleared here; only the keys for stages 1 to 3
        // are written.
        for (int n = 1; n <= 3; n++) PlayerPrefs.SetInt("StageNo" + n, 1);
        Player.Start("StageSelect");
    }

    [Fact]
    public void ClearedStagesShowTheirMarksAndOpenTheNextOneAndATapLoadsOne()
    {
        Open();
        for (int n = 1; n <= 5; n++)
        {
            // Stages 1 to 4 take taps (the three cleared ones plus the next), while clear marks
            // show only on 1 to 3.
            Assert.Equal(n <= 4, Find("stage" + n).collider.enabled);
            Assert.Equal(n <= 3, Find("ClearMark" + n).renderer.enabled);
        }
        Taps("stage3");
        Assert.Equal("st3", Application.loadedLevelName);
    }

    [Fact]
    public void StageButtonLoadsItsStage()
    {
        Open();
        Player.Send("stage4", "BtnClick");
        Assert.Equal("st4", Application.loadedLevelName);
    }

    [Fact]
    public void ArrowsPageTheStagesAndHideAtTheEnds()
    {
        Open();
        Transform stages = Find("Stage").transform;
        Assert.Null(Find("PrevView"));
        // Each page is 640 units: one tap gives -640 and three more give -2560, the last page,
        // where NextView is gone; one step back gives -1920, and three more return to 0.
        Taps("NextView");
        Assert.Equal(-640, stages.localPosition.x, 2);
        Press("NextView", 3);
        Assert.Equal(-2560, stages.localPosition.x, 2);
        Assert.Null(Find("NextView"));
        Assert.NotNull(Find("PrevView"));
        Taps("PrevView");
        Assert.Equal(-1920, stages.localPosition.x, 2);
        Assert.NotNull(Find("NextView"));
        Press("PrevView", 3);
        Assert.Equal(0, stages.localPosition.x, 2);
        Assert.Null(Find("PrevView"));

        // A second tap while the first slide runs still ends two pages on.
        Vector2 next = Player.ScreenPoint("NextView").Value;
        // Two taps made before the first slide has run still move two pages, 2 × 640 = 1280.
        foreach (TouchPhase phase in new[] { TouchPhase.Began, TouchPhase.Ended, TouchPhase.Began, TouchPhase.Ended })
            Engine.Frame(new Touch { position = next, phase = phase });
        Engine.Run(1);
        Assert.Equal(-1280, stages.localPosition.x, 2);
    }

    [Fact]
    public void PinchesZoomTheCameraWithinItsLimits()
    {
        Open();
        tk2dCamera camera = Find("Main Camera").GetComponent<tk2dCamera>();
        // Pinch(false) lowers the zoom and stops at the 0.55 floor within six pinches, and six
        // inward pinches stop at the 1.0 ceiling.
        for (int i = 0; i < 6; i++) Player.Pinch(false);
        Assert.Equal(0.55f, camera.ZoomFactor, 3);
        Player.Pinch(true);
        Assert.True(camera.ZoomFactor > 0.55f);
        for (int i = 0; i < 6; i++) Player.Pinch(true);
        Assert.Equal(1f, camera.ZoomFactor, 3);

        // The first finger moving towards a still second one squeezes too.
        var still = new Touch { fingerId = 1, position = new Vector2(500, 480), phase = TouchPhase.Stationary };
        // Only finger 0 moves, from x 100 to 400 in steps of 20, while finger 1 stays still at x
        // 500.
        Engine.Frame(new Touch { position = new Vector2(100, 480), phase = TouchPhase.Began });
        for (int x = 100; x <= 400; x += 20) Engine.Frame(new Touch { position = new Vector2(x, 480), phase = TouchPhase.Moved }, still);
        Assert.True(camera.ZoomFactor < 1);
    }

    [Fact]
    public void HomeGoesBackToTheTitle()
    {
        Open();
        Taps("btn_home");
        Assert.Equal("Title", Application.loadedLevelName);
    }

    [Fact]
    public void BottomBarSitsAboveTheBannerByTheSavedToolOffset()
    {
        PlayerPrefs.SetInt("toolpos", 30);
        // With adEnable set to 2, a NendAdBanner is expected, and the bar's y must equal the
        // banner's top edge plus the toolpos of 30.
        PlayerPrefs.SetInt("adEnable", 2);
        Player.Start("StageSelect");
        Assert.Equal(Find("NendAdBanner").renderer.bounds.max.y + 30, Find("BottomBar").transform.position.y, 2);
    }
}
