/*
 * Drives the host from a rebuilt scene with the same words a typed session would use, then asserts
 * on objects' visibility, locks, clip speeds, colours and positions, and on the static screen,
 * scene, pause and quit state. Start rebuilds and runs one 0.1 s frame before its lines, as Main
 * does, and Play feeds further lines. Many checks sit one frame on either side of a time boundary,
 * so they pin down when a change happens and not only that it does.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;
using UnityEngine.SceneManagement;
using Xunit;

// Each test plays through the host from a fresh scene; the engine's state is static, so one class.
public class ScriptTests
{
    /// <summary>
    /// Insert, then each speed button with its wait. The 3.8 s wait after Insert lands just as
    /// ButtonX1 unlocks, and each 2 s wait after a speed click reaches the next unlock.
    /// </summary>
    static readonly string[] ToDress = { "InsertButton", "3.8", "ButtonX1", "2", "ButtonX2", "2" };

    static void Play(params string[] lines)
    {
        foreach (var line in lines)
        {
            Program.Command(line);
        }
    }

    static void Start(params string[] lines)
    {
        Program.Build();
        Play("0.1");
        Play(lines);
    }

    /// <summary>
    /// These read state straight from Program.scene by object name. An unknown name throws
    /// KeyNotFoundException rather than failing as false.
    /// </summary>
    static bool Shown(string name) => Program.scene[name].activeSelf;
    static bool Unlocked(string name) => Program.scene[name].GetComponent<Selectable>().interactable;
    static float Speed(string name) => Program.scene[name].GetComponent<VideoPlayer>().playbackSpeed;

    /// <summary>
    /// Raw_02 is shown 1.7 s after Insert and Raw_03 0.1 s later. ButtonX1 is still locked 3.7 s
    /// after Insert and unlocked at 3.8 s, and a later Insert leaves Raw_03 shown.
    /// </summary>
    [Fact]
    public void InsertPlaysClip2ThenClip3AndUnlocksX1()
    {
        Start("InsertButton", "1.7");
        Assert.True(Shown("Raw_02") && !Shown("Raw_01"));
        Play("0.1");
        Assert.True(Shown("Raw_03") && !Shown("Raw_02"));
        Play("1.9");
        Assert.False(Unlocked("ButtonX1"));
        Play("0.1", "ButtonX1", "InsertButton");
        Assert.True(Unlocked("ButtonX1") && Shown("Raw_03"));
        Assert.Equal(1, Speed("Clip_03"));
    }

    [Fact]
    public void SpeedButtonsSetTheClipsOfEachPath()
    {
        Start(ToDress);
        Assert.Equal(2.5f, Speed("Clip_03"));
        Assert.False(Unlocked("NextButton"));
        Play("DressButton", "ButtonX1");
        Assert.Equal(1.8f, Speed("Clip_04"));
        Play("ButtonX2");
        Assert.True(Shown("Raw_05") && !Shown("Raw_04") && Unlocked("NextButton"));
        Assert.Equal(2.5f, Speed("Clip_05"));
    }

    /// <summary>
    /// 1.9 s after a speed click the next button is still locked; for DressButton the test also
    /// shows it unlocked 0.1 s later.
    /// </summary>
    [Fact]
    public void EachSpeedButtonUnlocksTheNextTwoSecondsAfterItsClick()
    {
        Start("InsertButton", "3.8", "ButtonX1", "1.9");
        Assert.False(Unlocked("ButtonX2"));
        Assert.Equal(1.8f, Speed("Clip_03"));
        Play("0.1", "ButtonX2", "1.9");
        Assert.False(Unlocked("DressButton"));
        Play("0.1");
        Assert.True(Unlocked("DressButton"));
    }

    [Fact]
    public void DressSwapsClipAndColourBackAndForth()
    {
        Start(ToDress);
        Play("DressButton", "ButtonX1");
        Assert.True(Shown("Raw_04") && !Shown("Raw_03"));
        Assert.Equal(Color.magenta, Program.scene["DressButton"].GetComponent<Image>().color);
        Play("DressButton");
        Assert.True(Shown("Raw_03") && !Shown("Raw_04"));
        Assert.Equal(Color.white, Program.scene["DressButton"].GetComponent<Image>().color);
        Play("DressButton");
        Assert.Equal(1, Speed("Clip_04"));
    }

    [Fact]
    public void HideTogglesTheHudAndMovesTheButton()
    {
        Start("Hide");
        Assert.False(Shown("HUDContainer"));
        Assert.Equal(1.2f, Program.scene["Hide"].transform.position.x);
        Play("Hide");
        Assert.True(Shown("HUDContainer"));
        Assert.Equal(0, Program.scene["Hide"].transform.position.x);
    }

    [Fact]
    public void DemoStartsWindowedAt1280x720()
    {
        Start();
        Assert.Equal((1280, 720, false), (Screen.width, Screen.height, Screen.fullScreen));
    }

    [Fact]
    public void NextHidesTheIntroImage()
    {
        Start("Image");
        Assert.False(Shown("Image"));
    }

    [Fact]
    public void EachLanguageShowsItsOwnFiveObjects()
    {
        // Start rebuilds for each language, so the first language's shown objects don't carry into
        // the second.
        foreach (var language in new[] { "English", "Japanese" })
        {
            Start(language);
            Assert.False(Shown("LenguajeContainer"));
            Assert.All(new[] { "", "1", "2", "3", "4" }, n => Assert.True(Shown(language + n)));
        }
    }

    [Fact]
    public void FinishSwapsTheVideoForTheEndPanel()
    {
        Start("Finish");
        Assert.True(!Shown("Raw") && Shown("FinishDemo"));
    }

    [Fact]
    public void NextButtonFadesThenLoadsTheSceneASecondLater()
    {
        // Console output goes to a StringWriter so the load message can be checked. The transition
        // trigger is already set and the scene still unloaded 0.9 s after the click, and the load
        // lands at 1.0 s.
        var log = new StringWriter();
        Console.SetOut(log);
        Start(ToDress);
        Play("DressButton", "ButtonX2", "NextButton Scene8", "0.9");
        Assert.Equal("Start", Program.scene["transition"].GetComponent<Animator>().trigger);
        Assert.Null(SceneManager.loadedScene);
        Play("0.1");
        Assert.Equal("Scene8", SceneManager.loadedScene);
        Assert.Contains("Scene8 load sucefull", log.ToString());
    }

    /// <summary>
    /// Escape toggles pause both ways, one frame each, and the Pause and Resume buttons reach the
    /// same flag and the vpause player.
    /// </summary>
    [Fact]
    public void EscapeAndTheMenuButtonsPauseAndResume()
    {
        Start();
        var vpause = Program.scene["vpause"].GetComponent<VideoPlayer>();
        Assert.True(!Shown("pauseMenuUI") && vpause.isPlaying);
        Play("escape");
        Assert.True(Shown("pauseMenuUI") && !vpause.isPlaying && PauseMenu.GameIsPaused);
        Play("escape");
        Assert.True(!Shown("pauseMenuUI") && vpause.isPlaying && !PauseMenu.GameIsPaused);
        Play("Pause");
        Assert.True(PauseMenu.GameIsPaused && !vpause.isPlaying);
        Play("Resume");
        Assert.True(!PauseMenu.GameIsPaused && vpause.isPlaying);
    }

    [Fact]
    public void ExitQuitsThePlayer()
    {
        Start("Exit");
        Assert.True(Application.hasQuit);
    }
}
