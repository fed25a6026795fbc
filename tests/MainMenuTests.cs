/*
 * Taps the main menu's buttons through player commands and checks the scene reached, the saved
 * prefs and the volume, starting each time from MainMenu with nothing saved.
 */
using UnityEngine;
using Xunit;

public class MainMenuTests : PlayerTest
{
    [Fact]
    public void PlayFadesForAboutFiveSecondsThenOpensLevel1()
    {
        // 4.9 s is 245 frames and 5.1 s is 255, so the scene must change in between.
        Do("tap Play", "wait 4.9");
        Assert.Equal("MainMenu", Scene());
        Do("wait 0.2");
        Assert.Equal("Level1", Scene());
    }

    [Fact]
    public void ContinueOpensLevel1UnsavedAndTheLevelAfterTheLastSolved()
    {
        Do("tap Continue", "wait 5.1");
        Assert.Equal("Level1", Scene());
        PlayerPrefs.SetInt("levelReached", 4); // Level2 solved
        Do("tap Menu", "wait 5.1", "tap Continue", "wait 5.1");
        Assert.Equal("Level3", Scene());
    }

    [Fact]
    public void LevelsOpensLevelSelectWhoseButtonsOpenALevelOrGoBack()
    {
        Do("tap Levels", "wait 5.1");
        Assert.Equal("LevelSelect", Scene());
        Do("tap Back", "wait 5.1");
        Assert.Equal("MainMenu", Scene());
        Do("tap Levels", "wait 5.1", "tap Level2", "wait 5.1");
        Assert.Equal("Level2", Scene());
    }

    [Fact]
    public void InstagramAndStorePrintTheirAddresses()
    {
        string output = Do("tap Instagram", "tap Store");
        Assert.Contains("Opening https://www.instagram.com/example_account/", output);
        Assert.Contains("Opening https://play.google.com/store/apps/details?id=com.example.puzzleapp", output);
    }

    [Fact]
    public void ResetClearsProgressAndMuted()
    {
        PlayerPrefs.SetInt("levelReached", 3);
        // Sound is tapped first, so Muted is 1 before Reset and the zero check shows that Reset
        // cleared it.
        Do("tap Sound", "tap Reset");
        Assert.Equal(0, PlayerPrefs.GetInt("levelReached"));
        Assert.Equal(0, PlayerPrefs.GetInt("Muted"));
    }

    [Fact]
    public void SoundTurnsOffAndOnAndIsShownAgainInANewMainMenu()
    {
        // The return through LevelSelect builds a new Sound object, which must still show the
        // muted state.
        Do("tap Sound", "tap Levels", "wait 5.1", "tap Back", "wait 5.1");
        Assert.Equal(1, PlayerPrefs.GetInt("Muted"));
        Assert.Equal(0f, AudioListener.volume);
        Assert.Contains("Sound \"声音关\" image MusicOff", Do("look"));
        Do("tap Sound");
        Assert.Equal(0, PlayerPrefs.GetInt("Muted"));
        Assert.Equal(1f, AudioListener.volume);
        Assert.Contains("Sound \"声音开\" image MusicOn", Do("look"));
    }

    [Fact]
    public void OneSoundControllerAndGameSoundRemainInASecondMainMenu()
    {
        string screen = Do("tap Levels", "wait 5.1", "tap Back", "wait 5.1", "look");
        // The two leading spaces and the newline match only a look line that holds just that name,
        // so a second such object would count 2.
        Assert.Equal(1, Count(screen, "  SoundController\n"));
        Assert.Equal(1, Count(screen, "  GameSound\n"));
    }
}
