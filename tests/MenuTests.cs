/*
 * Drives the menu scene's pages, buttons and keys through Player. It checks which pages are shown,
 * the Image sprites of buttons and level thumbs, printed sounds and PlayerPrefs values. Handlers
 * are pressed by name with an optional argument, and mode 0 opens Physics, 1 Chemistry and 2
 * Maths, as the titles show. Progress is written through GameUtils and reread with Player.Restart.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    static bool Shown(string name) => GameObject.Find(name) != null;

    static string Sprite(string name) => Player.Find<Image>(name).sprite.name;

    static string Title() => Player.Find<Text>("title")?.text;

    /// <summary>
    /// Physics levels 1 and 2 open, level 0's time star earned.
    /// </summary>
    static void SavePhysicsProgress()
    {
        // The subject is set first because unlocks and stars are kept per subject, as
        // ProgressIsKeptPerSubject shows.
        GameUtils.CurrentLevelType = GameUtils.PHYSICS;
        GameUtils.UnlockLevel(1);
        GameUtils.UnlockLevel(2);
        GameUtils.GotTimeStar(0);
    }

    [Fact]
    public void OpensOnTheMenuPageAloneWithTheSavedSoundIcon()
    {
        Player.Start("menuscreen");
        Assert.True(Shown("menuPage"));
        Assert.False(Shown("modePage") || Shown("levelSelectPage") || Shown("comingSoonPanel"));
        Assert.Equal("soundOn", Sprite("soundButton"));

        // The icon follows the saved sfxon value when the scene loads, so 0 gives soundOff.
        PlayerPrefs.SetInt("sfxon", 0);
        Player.Run("scene menuscreen");
        Assert.Equal("soundOff", Sprite("soundButton"));
    }

    [Fact]
    public void PlayOpensTheModePage()
    {
        Player.Start("menuscreen");
        Assert.Equal("sound click\n", Player.Run("press OnPlayClicked"));
        Assert.True(Shown("modePage"));
        Assert.False(Shown("menuPage"));
    }

    [Fact]
    public void SubjectWithLevelOneLockedStartsItsLevelZero()
    {
        Player.Start("menuscreen");
        // Even with CurrentLevel set to 1, a subject whose level 1 is locked starts at level 0.
        GameUtils.CurrentLevel = 1;
        Player.Run("press OnPlayClicked", "press OnModeClicked 1");
        Assert.Equal("Chemistry-1", Title());
        Assert.Equal(GameUtils.CHEMISTRY, GameUtils.CurrentLevelType);
    }

    [Fact]
    public void SubjectWithLevelOneOpenShowsItsThumbsFromSavedProgress()
    {
        Player.Start("menuscreen");
        SavePhysicsProgress();
        Player.Run("press OnPlayClicked", "press OnModeClicked 0");
        Assert.True(Shown("levelSelectPage"));
        for (int i = 1; i <= 6; i++)
        {
            // Thumbs count from 1 and levels from 0: with levels 0 to 2 open, thumbs 1 to 3 show
            // labels and 4 to 6 show locks, and thumb 1 carries level 0's time star.
            Assert.Equal(i <= 3, Shown("level" + i + "Label"));
            Assert.Equal(i > 3, Shown("level" + i + "Lock"));
        }
        Assert.Equal("3", Player.Find<Text>("level3Label").text);
        Assert.Equal("starOn", Sprite("level1TimeStar"));
        Assert.Equal("starOff", Sprite("level1MistakeStar"));
        Assert.Equal("starOff", Sprite("level2TimeStar"));
    }

    [Fact]
    public void ProgressIsKeptPerSubject()
    {
        Player.Start("menuscreen");
        SavePhysicsProgress();
        Player.Run("press OnPlayClicked", "press OnModeClicked 2");
        Assert.Equal("Maths-1", Title());
    }

    [Fact]
    public void LevelThumbsRefuseLockedLevelsAndShowComingSoonAboveLevelOne()
    {
        Player.Start("menuscreen");
        SavePhysicsProgress();
        Player.Run("press OnPlayClicked", "press OnModeClicked 0");

        // LoadLevel takes the zero-based level. Level 4 is locked and plays the error sound. Level
        // 2 is open but above 1, so it shows coming soon for between 1.4 s and 1.5 s. Level 1
        // loads Physics-2.
        Assert.StartsWith("sound error pitch ", Player.Run("press LoadLevel 4"));
        Assert.True(Shown("levelSelectPage"));
        Assert.False(Shown("comingSoonPanel"));

        Assert.StartsWith("sound click pitch ", Player.Run("press LoadLevel 2"));
        Assert.True(Shown("comingSoonPanel"));
        Player.Run("wait 1.4");
        Assert.True(Shown("comingSoonPanel"));
        Player.Run("wait 0.1");
        Assert.False(Shown("comingSoonPanel"));

        Player.Run("press LoadLevel 1");
        Assert.Equal("Physics-2", Title());
    }

    [Fact]
    public void LevelZeroIsAlwaysOpen()
    {
        Player.Start("menuscreen");
        GameUtils.CurrentLevel = 1;
        Player.Run("press LoadLevel 0");
        Assert.Equal("Physics-1", Title());
    }

    [Fact]
    public void BackButtonsAndEscapeStepBackAndEscapeOnTheMenuQuits()
    {
        Player.Start("menuscreen");
        SavePhysicsProgress();
        // Back buttons and Escape step back one page at a time, and Escape requests a quit only
        // from the menu page.
        Player.Run("press OnPlayClicked", "press OnBackToMenu");
        Assert.True(Shown("menuPage"));
        Player.Run("press OnPlayClicked", "press OnModeClicked 0", "press OnBackToModeMenu");
        Assert.True(Shown("modePage"));
        Player.Run("press OnModeClicked 0", "key Escape");
        Assert.True(Shown("modePage"));
        Player.Run("key Escape");
        Assert.True(Shown("menuPage"));
        Assert.False(Engine.quitRequested);
        Player.Run("key Escape");
        Assert.True(Engine.quitRequested);
    }

    [Fact]
    public void SoundButtonFlipsSavesAndSilencesAndClicksOnlyWhenTurnedOn()
    {
        Player.Start("menuscreen");
        // Both presses pass true yet the second turns sound back on, so the argument does not
        // choose the state; turning sound off is silent and also mutes the play click.
        Assert.Equal(string.Empty, Player.Run("press ToggleSFX true", "press OnPlayClicked"));
        Assert.Equal("soundOff", Sprite("soundButton"));
        // After the reread, 0 can only come from the saved file, since the fallback here is 1.
        Player.Restart();
        Assert.Equal(0, PlayerPrefs.GetInt("sfxon", 1));

        Assert.Equal("sound click\n", Player.Run("press ToggleSFX true"));
        Assert.Equal("soundOn", Sprite("soundButton"));
        Assert.Equal(1, PlayerPrefs.GetInt("sfxon", 0));
    }

    [Fact]
    public void RateClicksThenOpensTheStorePage()
    {
        Player.Start("menuscreen");
        Assert.Matches("^sound click\nopen https://play.google.com/store/apps/details\\?id=\\S+\n", Player.Run("press RateGame"));
    }

    [Fact]
    public void KeyEClearsAllSavedProgress()
    {
        Player.Start("menuscreen");
        SavePhysicsProgress();
        // The erase survives a reread of the saved file.
        Player.Run("key E");
        Player.Restart();
        Assert.False(GameUtils.IsLevelUnlocked(1) || GameUtils.IsTimeStarUnlocked(0));
    }

    [Fact]
    public void GameBackButtonOpensTheMenuOnLevelSelectOnlyWhenLevelOneIsOpen()
    {
        Player.Start("gamescreen");
        // With fresh progress the back button reaches the mode page, and once physics level 1 is
        // open it reaches level select with the saved stars.
        Player.Run("press GoBackToMenu");
        Assert.True(Shown("modePage"));

        SavePhysicsProgress();
        Player.Run("scene gamescreen", "press GoBackToMenu");
        Assert.True(Shown("levelSelectPage"));
        Assert.Equal("starOn", Sprite("level1TimeStar"));
    }
}
