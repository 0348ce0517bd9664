/*
 * Drives the parking game through Driver: each test starts the Garage scene, picks a level with a
 * typed click, moves time on with wait, and fires hit, stay and exit events. It then checks shown
 * objects, UI texts and colours, Time.timeScale, counted output lines and values read back from
 * PlayerPrefs.txt. Driver.Start resets statics but keeps the saved file, so a second Start or
 * Level call in one test acts as a fresh launch that remembers progress; P3 and P8 rely on this.
 */
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The parking jobs P1 to P11, started from Garage.</summary>
public class ParkingTests : Driver
{
    /// <summary>Picks the level in the garage; the intro takes 13.5 real seconds.</summary>
    void Level(int level, bool skipIntro = true)
    {
        Start("Garage");
        // With skipIntro, the 14-second wait clears the intro so play runs at full speed; the
        // 0.1-second wait leaves the intro running for tests that inspect it.
        Run("click MeneLevelHandler.Levels " + level, skipIntro ? "wait 14" : "wait 0.1");
    }

    [Fact]
    public void P1_Garage()
    {
        // Written before Start so the garage reads it as saved progress: with two levels unlocked,
        // images1 is gone and images2 is shown.
        File.WriteAllText("PlayerPrefs.txt", "levelUnlocked=2\n");
        Start("Garage");
        Assert.Null(Get("images1"));
        Assert.True(Shown("images2"));
        Run("click MainMenuButtonHandler.MenuButtonHandler LevelPostion", "wait 1");
        Transform camera = Get("Main Camera").transform;
        // Ranges rather than equality absorb float error in the camera move that finishes during
        // the one-second wait.
        Assert.InRange(camera.position.x, 9.9f, 10f);
        Assert.InRange(camera.rotation.eulerAngles.y, 89f, 90f);
        Run("click MainMenuButtonHandler.QuitBtn");
        Assert.Equal(1, Count("quit"));
        Assert.True(Engine.quit);
    }

    [Fact]
    public void P2_LevelSelect()
    {
        Start("Garage");
        GameObject loading = Get("loading");
        Run("click MeneLevelHandler.Levels 3");
        Assert.Equal(3, Saved("SelectedLevel"));
        Assert.True(loading.activeSelf);
        Assert.Equal(1, Count("scene GamePlay"));
    }

    [Fact]
    public void P3_LevelSetUp()
    {
        Level(3, false);
        Assert.True(Shown("LevelArray2"));
        Assert.True(Shown("Cars3"));
        Assert.False(Shown("Cars2"));
        Assert.Equal("60", Get<Text>("timerText").text);
        Assert.Equal("(30, 4, 30)", Get("DestinationPoint").transform.position.ToString());
        Level(5, false);
        Assert.True(Shown("Cars1"));
        Assert.Equal(Color.black, Scenes.materials["CarMaterialcolor1"].color);
    }

    [Fact]
    public void P4_Intro()
    {
        Level(1, false);
        Assert.Equal(0.2f, Time.timeScale);
        Assert.True(Shown("instruction"));
        // With the 0.1 seconds from Level this makes 13.4, still inside the 13.5-second intro, so
        // slow motion holds; the next 0.4 reaches 13.8 and restores full speed.
        Run("wait 13.3");
        Assert.Equal(0.2f, Time.timeScale);
        Run("wait 0.4");
        Assert.Equal(1, Time.timeScale);
        Assert.False(Shown("instruction"));
    }

    [Fact]
    public void P5_TimeOut()
    {
        Level(1);
        Run("wait 45");
        // The colour turns between 45 and 46.5 seconds after the intro, and the red text shows two
        // decimals; each later sound is counted once although the low-time phase spans many
        // frames.
        Assert.Equal(Color.white, Get<Text>("timerText").color);
        Run("wait 1.5");
        Assert.Equal(Color.red, Get<Text>("timerText").color);
        Assert.Matches(@"^\d+\.\d\d$", Get<Text>("timerText").text);
        Run("wait 10");
        Assert.Equal(1, Count("sound hurry"));
        Assert.Equal("Timer's Up", Get<Text>("timerText").text);
        Assert.Equal(1, Count("sound timesup"));
        Assert.True(Shown("levelfailedPanel"));
        Assert.Null(Get("LevelComplete"));
        Assert.False(Shown("stayTimer"));
        Assert.Equal(0.0001f, Time.timeScale);
    }

    [Fact]
    public void P6_ThirdObstacleHitFails()
    {
        Level(1);
        Run("hit obstacle");
        // Each obstacle hit turns the next HitImages entry red and runs a slow-motion crash view
        // that ends within 3.8 seconds; only the third hit opens the failed panel.
        Assert.Equal(Color.red, Get<Image>("HitImages0").color);
        Assert.Equal(Color.white, Get<Image>("HitImages1").color);
        Assert.Equal(1, Count("sound hit"));
        Assert.True(Shown("CrashCamera"));
        Assert.Equal(0.2f, Time.timeScale);
        Run("wait 3.8");
        Assert.Equal(1, Time.timeScale);
        Assert.False(Shown("CrashCamera"));
        Run("wait 2", "hit obstacle", "wait 6");
        Assert.Equal(Color.red, Get<Image>("HitImages1").color);
        Assert.False(Shown("levelfailedPanel"));
        Run("hit obstacle");
        Assert.True(Shown("levelfailedPanel"));
        Assert.False(Shown("timerText"));
        Assert.False(Shown("stayTimer"));
        Assert.Equal(1, Count("sound crash"));
        Run("wait 4");
        Assert.Equal(0.0001f, Time.timeScale);
    }

    [Fact]
    public void P7_PersonHit()
    {
        Level(1);
        // A single person hit fails the level at once, unlike obstacles, which need three.
        Run("hit person");
        Assert.True(Shown("levelfailedPanel"));
        Assert.Equal(0.0001f, Time.timeScale);
        Assert.Equal(1, Count("sound person"));
    }

    [Fact]
    public void P8_ParkingCompletesAndUnlockOnlyGrows()
    {
        Level(3);
        // A stay of 2 leaves 3 on StayText, a countdown from 5; leaving resets stayTimer to 5 and
        // hides the text, so the next stay must last the full 5 again, which 6 does.
        Run("stay parking 2");
        Assert.True(Shown("StayText"));
        Assert.Equal("3", Get<Text>("StayText").text);
        Run("exit parking");
        Assert.False(Shown("StayText"));
        Assert.Equal(5, Get<CarCollider>("Cars3").stayTimer);
        Run("stay parking 6");
        Assert.True(Shown("LevelComplete"));
        Assert.False(Shown("stayTimer"));
        Assert.False(Shown("timerText"));
        Assert.Null(Get("parking"));
        Assert.Equal(0.0001f, Time.timeScale);
        Assert.Equal(1, Count("sound complete"));
        Assert.Equal(3, Saved("levelUnlocked"));

        // A fresh launch with the saved file: the garage now shows images3, and finishing the
        // lower level 2 leaves levelUnlocked at 3.
        Start("Garage");
        Assert.Null(Get("images2"));
        Assert.True(Shown("images3"));
        Run("click MeneLevelHandler.Levels 2", "wait 14", "stay parking 6");
        Assert.True(Shown("LevelComplete"));
        Assert.Equal(3, Saved("levelUnlocked"));
    }

    [Fact]
    public void P9_ArrowFacesDestination()
    {
        Level(1, false);
        Assert.InRange(Get("Arrow").transform.rotation.eulerAngles.y, 44f, 46f);
        // Nothing drives here: the car is put where a drive would take it.
        Get("Cars0").transform.position = new Vector3(5, 0, 2);
        // One 0.1-second wait is enough for ITManager to take the car's new position exactly.
        Run("wait 0.1");
        Assert.Equal("(5, 0, 2)", Get("ITManager").transform.position.ToString());
    }

    [Fact]
    public void P10_PauseRetryNextHomeQuit()
    {
        Level(1);
        Run("click GameHandler.PauseBtn");
        Assert.True(Shown("PauseMenuPanel"));
        // Pause uses a time scale of 0.00001, distinct from the 0.0001 that the failed and
        // complete states set.
        Assert.Equal(0.00001f, Time.timeScale);
        Run("click GameHandler.OnResumeBtn");
        Assert.False(Shown("PauseMenuPanel"));
        Assert.Equal(1, Time.timeScale);
        Run("click GameHandler.OnRetry");
        Assert.True(Shown("LoadingPenel"));
        // The retry reload lands between 0.9 and 1.1 seconds after the click; the first GamePlay
        // line came from the level selection.
        Run("wait 0.9");
        Assert.Equal(1, Count("scene GamePlay"));
        Run("wait 0.2");
        Assert.Equal(2, Count("scene GamePlay"));

        // NextLevel returns to Garage with the camera at the P1 level-select position, while
        // OnHome returns it to its default spot.
        Run("click GameHandler.NextLevel", "wait 0.5", "wait 1");
        Assert.Equal(2, Count("scene Garage"));
        Assert.InRange(Get("Main Camera").transform.position.x, 9.9f, 10f);
        Run("click MeneLevelHandler.Levels 1", "wait 14", "click GameHandler.OnHome", "wait 1.1", "wait 1");
        Assert.Equal(3, Count("scene Garage"));
        Assert.Equal("(0, 1, -10)", Get("Main Camera").transform.position.ToString());
        Run("click MeneLevelHandler.Levels 1", "click GameHandler.OnQuit");
        Assert.Equal(1, Count("quit"));
    }

    [Fact]
    public void P11_SteeringModesCycle()
    {
        Level(1, false);
        // Each click moves one step along the cycle of accelerometer on, then both accelerometer
        // and wheel off, then wheel on, hiding its own button and showing the next one.
        Run("click GameHandler.Onsteeting");
        Assert.True(RCC_Settings.instance.useAccelerometerForSteering);
        Assert.False(RCC_Settings.instance.useSteeringWheelForSteering);
        Assert.True(Shown("tlte"));
        Assert.False(Shown("steering"));
        Run("click GameHandler.Ontlte");
        Assert.False(RCC_Settings.instance.useAccelerometerForSteering);
        Assert.False(RCC_Settings.instance.useSteeringWheelForSteering);
        Assert.True(Shown("acceration"));
        Assert.False(Shown("tlte"));
        Run("click GameHandler.Onacceration");
        Assert.True(RCC_Settings.instance.useSteeringWheelForSteering);
        Assert.True(Shown("steering"));
        Assert.False(Shown("acceration"));
    }
}
