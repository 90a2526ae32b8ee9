/*
 * Plays a level's heads-up display through clicks on its handler methods. It checks the time
 * scale, audio volume, which overlays are visible, stored values and scene changes. Run returns
 * what was printed, which lets the tests see ad and link requests, and the static flags on Hud are
 * read or set directly.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

public class HudTests
{
    [Fact]
    public void ObjectiveTypesOneLetterEveryFifthOfASecond()
    {
        Start("Level4");
        Assert.Equal("", Get<Text>("Objective").text);
        // At one letter per fifth of a second, 1.1 seconds shows five letters, and not the sixth,
        // which is due at 1.2.
        Run("wait 1.1");
        Assert.Equal("Drive", Get<Text>("Objective").text);
        Run("wait 6");
        // The full line is 30 characters with spaces, which take 6 seconds, so by 7.1 seconds it
        // is complete and must not grow.
        Assert.Equal("Drive the crane to the parking", Get<Text>("Objective").text);
    }

    [Fact]
    public void PauseStopsTimeAndShowsTheOverlaysAndResumeUndoesIt()
    {
        Start("Level4");
        Run("click SceneOneHoodShript.pauseFunction");
        Assert.Equal(0.001f, Time.timeScale);
        Assert.Equal(0, AudioListener.volume);
        Assert.True(Active("Pause Menu") && Hud.isPause);
        Assert.Equal(0, Get<CanvasGroup>("Controls").alpha);
        Assert.Equal(0, Get<CanvasGroup>("Map View").alpha);
        Assert.True(Get<GUITexture>("IAS").enabled && Get<GUITexture>("New(Clone)").enabled);
        // On Level4 the clone sits at this point, while on Level3 it must be at the origin, as
        // checked at the end.
        Assert.Equal(new Vector3(0.86f, 0.62f, 10f), At("New(Clone)").position);

        Run("click SceneOneHoodShript.ResumeFun");
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(1, AudioListener.volume);
        Assert.False(Active("Pause Menu") || Hud.isPause);
        Assert.Equal(1, Get<CanvasGroup>("Controls").alpha);
        Assert.Equal(1, Get<CanvasGroup>("Map View").alpha);
        Assert.False(Get<GUITexture>("IAS").enabled || Get<GUITexture>("New(Clone)").enabled);

        Start("Level3");
        Run("click SceneOneHoodShript.pauseFunction");
        Assert.Equal(new Vector3(0, 0, 0), At("New(Clone)").position);
    }

    [Fact]
    public void RestartReloadsTheLevelAndMenuLeavesIt()
    {
        Start("Level4");
        // The crane is moved first so that the reload shows: after the restart it is back at x =
        // 0.
        Run("move Crane 5 0 0", "click SceneOneHoodShript.Pause_RestartFun", "wait 1.9");
        // At 1.9 seconds the loading screen is up but the scene has not yet changed, and by 2.1
        // seconds the reload has happened.
        Assert.True(Active("Loading"));
        Run("wait 0.2");
        Assert.Equal("Level4", Scene);
        Assert.Equal(0, At("Crane").position.x);

        Run("click SceneOneHoodShript.pauseFunction", "click SceneOneHoodShript.MenuFun", "wait 1.9");
        Assert.Equal("Level4", Scene);
        // Before the menu loads, the clone must already be hidden again.
        Assert.False(Get<GUITexture>("New(Clone)").enabled);
        Run("wait 0.2");
        Assert.Equal("Mission Selection", Scene);
    }

    [Fact]
    public void SkipOpensItsPanelAndSkipsToTheNextLevel()
    {
        Start("Level4");
        Run("click SceneOneHoodShript.skipfun");
        Assert.True(Active("Skip Panel"));
        Assert.Equal(0.001f, Time.timeScale);
        Run("click SceneOneHoodShript.skipNo");
        Assert.False(Active("Skip Panel"));
        Assert.Equal(1, Time.timeScale);

        // Skipping from Level4 sets both stored level numbers to 5, one past the level that was
        // left.
        string printed = Run("click SceneOneHoodShript.skipfun", "click SceneOneHoodShript.skipYes");
        Assert.Equal("Level5", Scene);
        Assert.Equal(5, PlayerPrefs.GetInt("Level"));
        Assert.Equal(5, PlayerPrefs.GetInt("UnlockedLevel"));
        Assert.Equal(1, Time.timeScale);
        Assert.Contains("ads: show rewardedVideo", printed);
    }

    [Fact]
    public void BrightnessFollowsTheSliderAndSteeringModesSetTheFlags()
    {
        Start("Level4");
        Run("click Slider.set_value 0");
        Assert.Equal(0, Camera.main.GetComponent<Brightness>().brightness);
        Run("click SceneOneHoodShript.Steering");
        Assert.True(RCC_Settings.instance.useSteeringWheelForSteering);
        Assert.False(RCC_Settings.instance.useAccelerometerForSteering);
        Run("click SceneOneHoodShript.Buttons");
        Assert.False(RCC_Settings.instance.useSteeringWheelForSteering || RCC_Settings.instance.useAccelerometerForSteering);
    }

    [Fact]
    public void EndOfLevelAsksForARatingThenShowsTheResultScreen()
    {
        Start("Level4");
        // Moving the crane 20 along x ends the level. The rating prompt shows first and slows time
        // to 0.001.
        Run("move Crane 20 0 0", "wait 0.1");
        Assert.True(Active("Rate 1"));
        Assert.Equal(0.001f, Time.timeScale);
        Run("click SceneOneHoodShript.RateUS1OK");
        Assert.True(Active("Rate 2"));
        string printed = Run("click SceneOneHoodShript.RateUS2OK");
        Assert.Contains("open https://play.google.com/store/apps/details?id=com.example.constructionsim", printed);
        Assert.Equal(1, PlayerPrefs.GetInt("RateDone"));
        Assert.Equal("GameOver", Scene);
        Assert.Equal("LevelCompleted", PlayerPrefs.GetString("GameOver"));
        Run("wait 1.6");
        Assert.True(Active("Next Button"));
    }

    [Fact]
    public void RatingPromptBranches()
    {
        Start("Level4");
        // Declining the first prompt goes to the third and skips the second. Declining the third
        // then leaves RateDone at 0.
        Run("move Crane 20 0 0", "wait 0.1", "click SceneOneHoodShript.RateUS1NO");
        Assert.True(Active("Rate 3") && !Active("Rate 2"));
        Run("click SceneOneHoodShript.RateUS3NO");
        Assert.Equal("GameOver", Scene);
        Assert.Equal(0, PlayerPrefs.GetInt("RateDone"));

        Start("Level1");
        // Setting gameOver directly makes the level end as failed, which the stored GameOver value
        // of Failed confirms.
        Hud.gameOver = true;
        Run("wait 0.1", "click SceneOneHoodShript.RateUS1OK", "click SceneOneHoodShript.RateUS2NO");
        Assert.True(Active("Rate 3") && !Active("Rate 2"));
        Run("click SceneOneHoodShript.RateUS3OK");
        Assert.Equal("GameOver", Scene);
        Assert.Equal("Failed", PlayerPrefs.GetString("GameOver"));
        Assert.Equal(1, PlayerPrefs.GetInt("RateDone"));
    }
}
