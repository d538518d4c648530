/*
 * These tests check replayGame's screen methods in a fresh Level. Pause stops time and audio,
 * shows the pause panel and hides the game UI and minimap, and Resume undoes all of it. GameFail
 * and GameComplete show their panel, hide the map and freeze time and audio until TouchToContinue.
 * Replay and MainMenu restore time and audio and load Level and Level Select. Scenes.Open resets
 * timeScale and the audio pause, so each test starts unpaused.
 */
using UnityEngine;
using Xunit;

public class replayGameTests
{
    static replayGame Open()
    {
        Scenes.Open("Level");
        return Object.FindObjectOfType<replayGame>();
    }

    [Fact]
    public void PauseThenResumeRestoresTimeAudioAndPanels()
    {
        var screens = Open();
        screens.pause();
        Assert.Equal(0, Time.timeScale);
        Assert.True(AudioListener.pause);
        Assert.True(screens.PausePanel.activeSelf);
        Assert.False(screens.gameUi.activeSelf);
        Assert.False(screens.map.activeSelf);
        screens.Resume();
        Assert.Equal(1, Time.timeScale);
        Assert.False(AudioListener.pause);
        Assert.False(screens.PausePanel.activeSelf);
        Assert.True(screens.gameUi.activeSelf);
        Assert.True(screens.map.activeSelf);
    }

    [Fact]
    public void FailAndCompleteFreezeTimeAndAudioUntilTouchToContinue()
    {
        var screens = Open();
        screens.GameFail();
        Assert.True(screens.GameOverpanel.activeSelf);
        Assert.False(screens.map.activeSelf);
        Assert.Equal(0, Time.timeScale);
        Assert.True(AudioListener.pause);
        // TouchToContinue restores time, audio, map and game UI but leaves the pause panel on.
        screens.pause();
        screens.TouchToContinue();
        Assert.Equal(1, Time.timeScale);
        Assert.False(AudioListener.pause);
        Assert.True(screens.map.activeSelf);
        Assert.True(screens.gameUi.activeSelf);
        Assert.True(screens.PausePanel.activeSelf);
        screens.GameComplete();
        Assert.True(screens.gameComplete.activeSelf);
        Assert.False(screens.map.activeSelf);
        Assert.Equal(0, Time.timeScale);
        Assert.True(AudioListener.pause);
    }

    [Fact]
    public void ReplayAndMainMenuRestoreTimeAndLoadTheirLevel()
    {
        var screens = Open();
        screens.pause();
        screens.replay();
        Assert.Equal(1, Time.timeScale);
        Assert.False(AudioListener.pause);
        Assert.Equal("Level", Application.loadedLevelName);
        // Replay reloads Level, so a new replayGame replaces the old one and must be looked up
        // again.
        Assert.NotSame(screens, Object.FindObjectOfType<replayGame>());
        Object.FindObjectOfType<replayGame>().pause();
        Object.FindObjectOfType<replayGame>().MainMenu();
        Assert.Equal(1, Time.timeScale);
        Assert.False(AudioListener.pause);
        // MainMenu loads Level Select rather than Main Menu.
        Assert.Equal("Level Select", Application.loadedLevelName);
    }
}
