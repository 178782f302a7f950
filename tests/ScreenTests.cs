/*
 * Clicks buttons by their handler names through Scenes.Click and checks the scene loaded
 * afterwards, or that quitting was requested. MainMenu is loaded again before each menu click,
 * since a click leaves it.
 */
using UnityEngine;
using Xunit;

public class ScreenTests
{
    [Fact]
    public void MainMenuPlayOpensLevelTutorialOpensInstructionsExitQuits()
    {
        Play.Load("MainMenu");
        Scenes.Click("OnPlayButton");
        Assert.Equal("Level", Application.loadedLevelName);
        Play.Load("MainMenu");
        Scenes.Click("OnTutorialButton");
        Assert.Equal("Instructions", Application.loadedLevelName);
        Play.Load("MainMenu");
        Scenes.Click("OnExit");
        Assert.True(Engine.QuitRequested);
    }

    [Fact]
    public void InstructionsBackReturnsToMainMenu()
    {
        Play.Load("Instructions");
        Scenes.Click("OnBack");
        Assert.Equal("MainMenu", Application.loadedLevelName);
    }

    [Fact]
    public void GameplaySoundTogglesTheListenerAndBackReturnsToMainMenu()
    {
        Play.Load("Level");
        AudioListener listener = Camera.main.GetComponent<AudioListener>();
        // The Level scene starts with the camera's AudioListener off, and each OnSound click flips
        // it.
        Assert.False(listener.enabled);
        Scenes.Click("OnSound");
        Assert.True(listener.enabled);
        Scenes.Click("OnSound");
        Assert.False(listener.enabled);
        Scenes.Click("OnBackMenu");
        Assert.Equal("MainMenu", Application.loadedLevelName);
    }
}
