/*
 * Plays the game through Program.Run with the same typed commands a player would enter, then reads
 * the engine's live objects, the active scene, Time.timeScale and PlayerPrefs to check the result.
 * The engine's state is static and shared, so parallel runs are turned off, and each test starts
 * from Program.Start, which clears that state and loads the Menu. The helpers read state back:
 * Shown finds objects by name, Car gives the first Rigidbody's position, and Label gives the first
 * Text. Play clicks a level button and runs five frames so that the level is loaded before the
 * test goes on.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

// The engine's state is static.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays each job through the console program's scenes and commands.
/// </summary>
public class GameTests
{
    /// <summary>
    /// xUnit builds a new instance for every test, so each test begins on a freshly started Menu.
    /// </summary>
    public GameTests() => Program.Start();

    static void Run(params string[] commands)
    {
        foreach (string command in commands)
            Program.Run(command);
    }

    /// <summary>
    /// An object that is missing and one that is hidden both give false.
    /// </summary>
    static bool Shown(string name) => Engine.objects.Any(o => o.name == name && o.activeSelf);

    static Vector3 Car => Object.FindObjectOfType<Rigidbody>().position;

    static Scene Active => SceneManager.GetActiveScene();

    /// <summary>
    /// In the Menu, the only Text is the skill counter created by Scenes.Menu.
    /// </summary>
    static string Label => Object.FindObjectOfType<Text>().text;

    static void Play(int level) => Run($"click playlevel.level_{level}", "frames 5");

    [Fact]
    public void MenuPanelsOpenAndClose()
    {
        Run("click navigation.controlls");
        Assert.True(Shown("controlspanel"));
        Run("click navigation.back");
        Assert.False(Shown("controlspanel"));
        Run("click navigation.platmenu", "click navigation.setmenu", "click navigation.offcredits");
        Assert.True(Shown("playpanel") && Shown("settingpanel"));
        Assert.False(Shown("credits"));
    }

    [Fact]
    public void MusicSwitchesOffAndOnAndQuitEndsTheProgram()
    {
        Run("click navigation.onmusic");
        Assert.Equal((false, false, true), (Shown("music"), Shown("musicoff"), Shown("musicon")));
        Run("click navigation.offmusic");
        Assert.Equal((true, true, false), (Shown("music"), Shown("musicoff"), Shown("musicon")));
        bool quit = false;
        // Program.Main's loop is not running here, so the test subscribes its own handler to see
        // the quit.
        Application.quitting += () => quit = true;
        Run("click navigation.Quit");
        Assert.True(quit);
    }

    [Fact]
    public void OneMusicObjectPlaysAfterReturningToTheMenu()
    {
        Play(1);
        Run("click manager.bmenu", "frames 1");
        Assert.Equal("Menu", Active.name);
        // Scenes.Menu creates a new music object every time the Menu loads, so after a round trip
        // exactly one tagged object must remain.
        Assert.Single(Engine.objects, o => o.tag == "music");
    }

    [Fact]
    public void LevelSelectShowsTheLoadingBarAndLoadsTheLevel()
    {
        Run("click playlevel.playbutton");
        Assert.True(Shown("levelpanel"));
        Run("click playlevel.back_play", "click playlevel.level_3");
        Assert.False(Shown("levelpanel"));
        Assert.True(Shown("loading"));
        Slider bar = Object.FindObjectOfType<Slider>();
        Run("frames 1");
        float first = bar.value;
        Run("frames 1");
        // The bar's value must rise between two frames while the async load is running.
        Assert.True(0 < first && first < bar.value);
        Run("frames 2");
        Assert.Equal(("Level3", 3), (Active.name, Active.buildIndex));
    }

    [Fact]
    public void CarDrivesForwardSteersAndStandsStillWhilePaused()
    {
        Play(1);
        // Even with Vertical at 0, the car must move forward, with -1 slower and 1 faster than
        // that.
        float cruise = Moved("0"), fast = Moved("1"), slow = Moved("-1");
        Assert.True(0 < slow && slow < cruise && cruise < fast);
        // Vertical is reset first, so that only steering moves the car sideways.
        Run("axis Vertical 0", "axis Horizontal 1", "frames 10");
        Assert.True(Car.x > 0);
        Run("click pausemenu.pause");
        Vector3 paused = Car;
        Run("frames 10");
        // A time scale of 0 adds nothing to the engine's physics time, so no fixed step runs and
        // the position cannot change.
        Assert.Equal(paused, Car);
    }

    static float Moved(string vertical)
    {
        Run("axis Vertical " + vertical);
        float start = Car.z;
        Run("frames 3");
        return Car.z - start;
    }

    [Fact]
    public void ObstacleHitEndsTheRunAfterTheDelay()
    {
        Play(1);
        Drive drive = Object.FindObjectOfType<Drive>();
        Run("hit wall");
        // A hit tagged wall leaves Drive enabled, while the obs hits disable it.
        Assert.True(drive.enabled);
        Run("hit obs", "hit obs");
        Assert.False(drive.enabled);
        float start = Car.z;
        Run("frames 30");
        // One push of 1000 over a fixed step moves the car about 20 units a second.
        Assert.InRange(Car.z - start, 15, 25);
        // At the stub's 60 frames a second, 130 frames after the hits (about 2.2 s) the game-over
        // panel is still hidden, and 160 (about 2.7 s) show it.
        Run("frames 100");
        Assert.False(Shown("gameover"));
        Run("frames 30");
        Assert.True(Shown("gameover") && Shown("gamecam"));
        Assert.False(Shown("controls"));
    }

    [Theory]
    [InlineData(80, 0, true)]
    [InlineData(-80, 0, true)]
    [InlineData(0, 80, true)]
    [InlineData(60, 0, false)]
    public void TippingOverEndsTheRun(int x, int z, bool ends)
    {
        Play(1);
        // An 80-degree tilt on x or z ends the run within 160 frames, while 60 degrees does not.
        Run($"tilt {x} {z}", "frames 160");
        Assert.Equal(ends, Shown("gameover"));
    }

    [Fact]
    public void DrivingBackTooFarEndsTheRun()
    {
        Play(1);
        // 180 fixed steps of one degree turn the car around.
        Run("axis Horizontal 1", "frames 108", "axis Horizontal 0", "axis Vertical 1", "frames 12");
        // Once the car is more than 15 units behind its starting z, Drive is disabled without any
        // hit.
        Assert.True(Car.z < -15);
        Assert.False(Object.FindObjectOfType<Drive>().enabled);
        Run("frames 160");
        Assert.True(Shown("gameover"));
    }

    [Fact]
    public void FinishWinsAndAddsSkillUpToMax()
    {
        Play(1);
        Run("finish");
        Assert.True(Shown("winscreen") && Shown("gamecam"));
        Assert.False(Shown("controls"));
        Run("click manager.bmenu", "frames 1");
        Assert.Equal("Skill : 1", Label);
        PlayerPrefs.SetInt("skill", 6);
        Play(1);
        // Two finish hits in one run, starting from skill 6, leave the skill at 7, and 7 is shown
        // as Max.
        Run("finish", "finish", "click manager.loadmenu", "frames 1");
        Assert.Equal(7, PlayerPrefs.GetInt("skill", 0));
        Assert.Equal("Skill : Max", Label);
    }

    [Fact]
    public void SkillGateFreezesLevelsAboveTheSkill()
    {
        // Level2's gate needs skill 1 (number - 1), so a fresh skill of 0 freezes time and shows
        // the skip panel.
        Play(2);
        Assert.Equal(0, Time.timeScale);
        Assert.True(Shown("skip"));
        PlayerPrefs.SetInt("skill", 1);
        Run("click manager.bmenu");
        Play(2);
        Assert.Equal(1, Time.timeScale);
        Assert.False(Shown("skip"));
    }

    [Fact]
    public void PauseAndResume()
    {
        Play(1);
        Run("click pausemenu.pause");
        Assert.Equal((0f, true, false), (Time.timeScale, Shown("pause"), Shown("controls")));
        Run("click pausemenu.resume");
        Assert.Equal((1f, false, true), (Time.timeScale, Shown("pause"), Shown("controls")));
    }

    [Fact]
    public void RestartMenusAndNextLevel()
    {
        Play(1);
        Run("click pausemenu.pause", "click manager.restart");
        // Restarting from the pause menu puts the car back at z 0 and the time scale back to 1.
        Assert.Equal(("Level1", 0f, 1f), (Active.name, Car.z, Time.timeScale));
        Run("click manager.bmenu");
        Assert.Equal("Menu", Active.name);
        Play(1);
        Run("click manager.loadmenu");
        Assert.Equal("Menu", Active.name);
        Play(1);
        Run("click manager.nextlevel");
        Assert.True(Shown("loading"));
        Run("frames 1");
        Assert.True(Object.FindObjectOfType<Slider>().value > 0);
        Run("frames 3");
        // From Level1, nextlevel loads build index 2, which is Level2, since the levels follow the
        // Menu.
        Assert.Equal(2, Active.buildIndex);
    }
}
