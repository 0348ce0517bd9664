/*
 * Drives the road-construction game through Driver: tests start MainMenu, then pick a level with a
 * typed levelselection click and a 0.1-second wait for GamePlay. They then fire enter, stay and
 * slide events and click PlayUI and PlayScreen buttons. They check shown objects, Animator bools,
 * Rigidbody kinematic flags, texts, AudioListener.volume, Time.timeScale, counted output lines and
 * values saved under level_number, lockCity and DIS. C7 fixes each level's vehicle and time limit,
 * and later tests pick levels by these.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The road-construction jobs C1 to C20, started from MainMenu.</summary>
public class RoadTests : Driver
{
    void Level(int level)
    {
        Start("MainMenu");
        Run("click PlayScreen.levelselection " + level, "wait 0.1");
    }

    [Fact]
    public void C1_MenuPanels()
    {
        Start("MainMenu");
        // OnPlay swaps playpanel for levelpanel and prints one chaping line; OnBack swaps them
        // back.
        Run("click PlayScreen.OnPlay");
        Assert.True(Shown("levelpanel"));
        Assert.False(Shown("playpanel"));
        Assert.Equal(1, Count("android chaping"));
        Run("click PlayScreen.OnBack");
        Assert.True(Shown("playpanel"));
        Assert.False(Shown("levelpanel"));
    }

    [Fact]
    public void C2_SoundTogglesOnEachPress()
    {
        Start("MainMenu");
        // Volume is forced to 0 so the toggle starts from a known value; each press flips it
        // between 0 and 1, showing soundoff while sound is on.
        AudioListener.volume = 0;
        Run("click PlayScreen.OnSound");
        Assert.Equal(1, AudioListener.volume);
        Assert.True(Shown("soundoff"));
        Assert.False(Shown("soundon"));
        Run("click PlayScreen.OnSound");
        Assert.Equal(0, AudioListener.volume);
        Assert.True(Shown("soundon"));
        Assert.False(Shown("soundoff"));
    }

    [Fact]
    public void C3_Disclaimer()
    {
        Start("MainMenu");
        Run("click PlayScreen.disoff");
        Assert.False(Shown("img"));
        Assert.Equal(1, Saved("DIS"));
        Run("click PlayScreen.dison");
        Assert.True(Shown("img"));
    }

    [Fact]
    public void C4_Links()
    {
        Start("MainMenu");
        Run("click PlayScreen.policy", "click PlayScreen.OnRate", "click PlayScreen.moregames",
            "click PlayScreen.levelselection 1", "click PlayUI.OnRateUs");
        // OnRate and PlayUI.OnRateUs both open the store page for Application.identifier, so that
        // line counts 2, while the policy and developer pages count 1 each.
        Assert.Equal(1, Count("url https://studio.example/privacy-policy.html"));
        Assert.Equal(1, Count("url https://play.google.com/store/apps/developer?id=Example%20Studio&hl=en"));
        Assert.Equal(2, Count("url market://details?id=" + Application.identifier));
    }

    [Fact]
    public void C5_LevelSelectSavesAndLoads()
    {
        Start("MainMenu");
        GameObject loading = Get("loadingpanel");
        Run("click PlayScreen.levelselection 3");
        Assert.True(loading.activeSelf);
        Assert.Equal(3, Saved("level_number"));
        // The chaping line must come right before the scene load; carriage returns are removed so
        // the match holds where WriteLine ends lines with CR LF.
        Assert.Contains("android chaping\nscene GamePlay", Out.Replace("\r", ""));
    }

    [Fact]
    public void C6_UnlockedLevelsOnlyGrow()
    {
        Start("MainMenu");
        Run("click PlayScreen.levelselection 4", "click PlayUI.OnHome", "wait 0.1");
        for (int i = 0; i < 12; i++)
        {
            // After level 4 is selected, the first three buttons are interactable and the other
            // nine show locks; a later, lower selection keeps lockCity at 4.
            Assert.Equal(i < 3, Get<Button>("levelbtn" + i).interactable);
            Assert.Equal(i >= 3, Shown("lockbtn" + i));
        }
        Run("click PlayScreen.levelselection 2", "click PlayUI.OnHome", "wait 0.1");
        Assert.Equal(4, Saved("lockCity"));
        Assert.True(Get<Button>("levelbtn2").interactable);
    }

    [Theory]
    [InlineData(1, "Truck", 135)]
    [InlineData(2, "roller", 75)]
    [InlineData(3, "water_tanker", 100)]
    [InlineData(4, "road_painter", 80)]
    [InlineData(5, "Truck", 110)]
    [InlineData(6, "roller", 60)]
    [InlineData(7, "water_tanker", 110)]
    [InlineData(8, "road_painter", 70)]
    [InlineData(9, "Truck", 150)]
    [InlineData(10, "roller", 100)]
    [InlineData(11, "water_tanker", 150)]
    [InlineData(12, "road_painter", 100)]
    public void C7_LevelSetUp(int level, string vehicle, int seconds)
    {
        Level(level);
        // Level n shows levels(n-1) and hides the next index, wrapped with % 12, so level 12
        // checks that levels0 is hidden.
        Assert.True(Shown("levels" + (level - 1)));
        Assert.False(Shown("levels" + (level % 12)));
        Assert.True(Shown(vehicle));
        Assert.True(Shown("instructionpanel"));
        Assert.NotEqual("", Get<Text>("message").text);
        Run("wait 1.5");
        // With the 0.1 seconds from Level, 1.6 seconds show one second gone, e.g. 134 of level 1's
        // 135, and 3.6 seconds show three, so the timer drops in whole seconds.
        Assert.Equal((seconds - 1).ToString(), Get<Text>("Timetext").text);
        Run("wait 2");
        Assert.False(Shown("instructionpanel"));
        Assert.Equal((seconds - 3).ToString(), Get<Text>("Timetext").text);
    }

    [Fact]
    public void C8_TimeOut()
    {
        Level(6);
        // Level 6 allows 60 seconds: at 59.1 it has not failed; at 61.1 the text reads 0, sound is
        // muted and the fail panel is up. OnReplay then restores volume 1.
        Run("wait 59");
        Assert.False(Shown("levelfail"));
        Run("wait 2");
        Assert.Equal("0", Get<Text>("Timetext").text);
        Assert.True(Shown("levelfail"));
        Assert.Equal(0, AudioListener.volume);
        Assert.Equal(0.0001f, Time.timeScale);
        Run("click PlayUI.OnReplay", "wait 0.1");
        Assert.Equal(1, AudioListener.volume);
    }

    [Fact]
    public void C9_PauseAndResume()
    {
        Level(1);
        Run("click PlayUI.OnPause");
        Assert.True(Shown("levelpause"));
        Assert.False(Shown("playpanel"));
        // The second chaping line comes from the pause; the first came from the level selection.
        Assert.Equal(2, Count("android chaping"));
        Assert.Equal(0.0001f, Time.timeScale);
        Run("click PlayUI.OnResume");
        Assert.Equal(1, Time.timeScale);
        Assert.True(Shown("playpanel"));
        Assert.False(Shown("levelpause"));
    }

    [Fact]
    public void C10_NextReplayAndHome()
    {
        Level(1);
        Run("click PlayUI.OnPause", "click PlayUI.OnNextLevel", "wait 0.1");
        // OnNextLevel from the pause menu returns to MainMenu with the level panel open and time
        // scale reset to 1.
        Assert.Equal("MainMenu", Engine.sceneName);
        Assert.True(Shown("levelpanel"));
        Assert.False(Shown("playpanel"));
        Assert.Equal(1, Time.timeScale);
        Run("click PlayScreen.levelselection 2", "click PlayUI.OnReplay", "wait 0.1");
        // Three GamePlay loads so far: level 1, level 2 and the replay, which keeps level 2's
        // roller.
        Assert.Equal(3, Count("scene GamePlay"));
        Assert.True(Shown("roller"));
        Run("click PlayUI.OnLEvelCompleteReplay", "wait 0.1");
        Assert.Equal(1, Saved("level_number"));
        Assert.True(Shown("Truck"));
        Assert.Equal(5, Count("android chaping"));
        // OnHome, unlike OnNextLevel, opens the play panel rather than the level panel.
        Run("click PlayUI.OnHome", "wait 0.1");
        Assert.Equal("MainMenu", Engine.sceneName);
        Assert.True(Shown("playpanel"));
        Assert.False(Shown("levelpanel"));
    }

    [Fact]
    public void C11_PaintToggles()
    {
        Level(4);
        // Level 4 uses the road_painter; each OnPaint flips the start bool on both painter
        // animators together.
        Run("click PlayUI.OnPaint");
        Assert.True(Get<Animator>("left_painter").GetBool("start"));
        Assert.True(Get<Animator>("right_painter").GetBool("start"));
        Run("click PlayUI.OnPaint");
        Assert.False(Get<Animator>("left_painter").GetBool("start"));
        Assert.False(Get<Animator>("right_painter").GetBool("start"));
    }

    [Fact]
    public void C12_WaterToggles()
    {
        Level(3);
        // Level 3 uses the water_tanker; each onwater press flips the spray.
        Run("click PlayUI.onwater");
        Assert.True(Shown("waterspary"));
        Run("click PlayUI.onwater");
        Assert.False(Shown("waterspary"));
    }

    [Fact]
    public void C13_CameraToggles()
    {
        Level(1);
        // Each press swaps which of rcc_camera and camera is active.
        Run("click PlayUI.OnCahngeCamera");
        Assert.False(Shown("rcc_camera"));
        Assert.True(Shown("camera"));
        Run("click PlayUI.OnCahngeCamera");
        Assert.True(Shown("rcc_camera"));
        Assert.False(Shown("camera"));
    }

    [Fact]
    public void C14_LevelComplete()
    {
        Level(1);
        // Reaching win freezes the Truck and starts the camera animation at once, but the complete
        // panel waits; by 9.1 seconds the animation stops, the Truck is free and level_number has
        // gone from 1 to 2.
        Run("enter win");
        Assert.True(Get<Rigidbody>("Truck").isKinematic);
        Assert.True(Shown("camera"));
        Assert.True(Get<Animator>("camera").GetBool("camera_anim"));
        Assert.True(Shown("OnCompleteimg"));
        Assert.False(Shown("lvlcomplete"));
        Run("wait 9");
        Assert.False(Get<Animator>("camera").GetBool("camera_anim"));
        Assert.False(Get<Rigidbody>("Truck").isKinematic);
        Assert.True(Shown("lvlcomplete"));
        Assert.Equal(2, Saved("level_number"));
        Assert.Equal(0.0001f, Time.timeScale);
    }

    [Fact]
    public void C15_PaintHintOnlyOnPaintLevels()
    {
        Level(8);
        // The first 3.6 seconds let the opening instruction close, so the panel seen after the
        // trigger is the paint hint; on level 2, with the roller, the same trigger shows nothing.
        Run("wait 3.5", "enter instruction");
        Assert.True(Shown("instructionpanel"));
        Assert.True(Shown("paint"));
        Assert.Equal("Press The Paint Button and Paint the newely Constructed Road", Get<Text>("message").text);
        Run("wait 3.5");
        Assert.False(Shown("instructionpanel"));

        Level(2);
        Run("wait 3.5", "enter instruction");
        Assert.False(Shown("instructionpanel"));
        Assert.False(Shown("paint"));
    }

    [Theory]
    [InlineData(1)]
    [InlineData(5)]
    public void C16_GravelDrop(int level)
    {
        Level(level);
        // Each stop freezes the Truck and shows the hand until the dumper tips far enough: -20
        // drops nothing, while -30 drops the stone, frees the Truck and hides one, or two at the
        // second stop.
        Run("enter stop1");
        Assert.True(Get<Rigidbody>("Truck").isKinematic);
        Assert.True(Shown("hand"));
        Assert.False(Shown("cube1"));
        Run("slide dumper_slider -30");
        Assert.InRange(Get("Dumper_Trolly").transform.rotation.eulerAngles.x, -31f, -29f);
        Assert.True(Shown("ston1"));
        Assert.False(Get<Rigidbody>("Truck").isKinematic);
        Assert.False(Shown("hand"));
        Assert.False(Shown("one"));
        Run("slide dumper_slider 0", "enter stop2", "slide dumper_slider -20");
        Assert.False(Shown("ston2"));
        Assert.True(Shown("hand"));
        Run("slide dumper_slider -30");
        Assert.True(Shown("ston2"));
        Assert.False(Shown("two"));
    }

    [Fact]
    public void C16_GravelDropLevel9()
    {
        Level(9);
        // Level 9 has ten stops; stones 1 to 5 are named ston and 6 to 10 stone, and one stays
        // shown only until the third stop.
        for (int stop = 1; stop <= 10; stop++)
        {
            Run("enter stop" + stop, "slide dumper_slider -30", "slide dumper_slider 0");
            Assert.True(Shown(stop <= 5 ? "ston" + stop : "stone" + stop));
            Assert.False(Get<Rigidbody>("Truck").isKinematic);
            Assert.Equal(stop < 3, Shown("one"));
        }
    }

    [Fact]
    public void C17_LoadingPoint()
    {
        Level(1);
        // The first stay freezes the Truck without the crane camera; the second switches to
        // camera, hides the play panel and cube, and shows the four crane sliders.
        Run("stay point 2");
        Assert.True(Get<Rigidbody>("Truck").isKinematic);
        Assert.False(Shown("camera"));
        Run("stay point 2");
        Assert.False(Shown("rcc_camera"));
        Assert.True(Shown("camera"));
        Assert.False(Shown("playpanel"));
        Assert.False(Shown("cube"));
        for (int i = 1; i <= 4; i++)
            Assert.True(Shown("crane_slider" + i));
    }

    [Fact]
    public void C18_Crane()
    {
        Start("MainMenu");
        // No wait follows the selection here. The hand slider leaves handvalue false at -20 and
        // sets it true at -5, and each other slider sets its part's angle to the value within one
        // degree.
        Run("click PlayScreen.levelselection 1", "slide crane_slider4 -20");
        Assert.False(crane_control.handvalue);
        Run("slide crane_slider1 30", "slide crane_slider2 20", "slide crane_slider3 15", "slide crane_slider4 -5");
        Assert.InRange(Get("crane_base").transform.rotation.eulerAngles.y, 29f, 31f);
        Assert.InRange(Get("lowerarm").transform.rotation.eulerAngles.x, 19f, 21f);
        Assert.InRange(Get("toparm").transform.rotation.eulerAngles.x, 14f, 16f);
        Assert.InRange(Get("crane_hand").transform.rotation.eulerAngles.x, -6f, -4f);
        Assert.True(crane_control.handvalue);
    }

    [Fact]
    public void C19_RollerFlattensStones()
    {
        Level(2);
        // Level 2 uses the roller; entering a gravel trigger hides it and shows the next, so
        // gravel1 leads to gravel2 and gravel2 to gravel3, while stop1 stays shown.
        Run("enter gravel1");
        Assert.False(Shown("gravel1"));
        Assert.True(Shown("gravel2"));
        Run("enter gravel2", "enter gravel1", "enter stop1");
        Assert.False(Shown("gravel2"));
        Assert.True(Shown("gravel3"));
        Assert.True(Shown("stop1"));
    }

    [Fact]
    public void C20_GateOpensAndCloses()
    {
        Level(1);
        // The gate opens on entry and closes between 7.5 and 9 seconds later.
        Run("enter gate");
        Assert.True(Get<Animator>("gate").GetBool("open"));
        Run("wait 7.5");
        Assert.True(Get<Animator>("gate").GetBool("open"));
        Run("wait 1.5");
        Assert.False(Get<Animator>("gate").GetBool("open"));
    }
}
