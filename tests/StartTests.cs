/*
 * Checks a first start, from seeding saved values through the splash into the main menu, along
 * with the level file written to disk. It also checks that restarting keeps edited progress, that
 * the main menu buttons log their links and that Play loads the map. It ends with the settings
 * popup's pause and its music and sound toggles.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class StartTests
{
    [Fact]
    public void FirstRunSeedsProgressAndASecondStartKeepsIt()
    {
        // Game.Fresh seeds the starting coins, spoons, candy boosts and the on state of music and
        // sound.
        Game.Fresh();
        Assert.Equal(300, PlayerPrefs.GetInt("totalCoins"));
        Assert.Equal(10, PlayerPrefs.GetInt("totalSpoons"));
        Assert.Equal(3, PlayerPrefs.GetInt("AddCandyBoost"));
        Assert.True(MyUtils.GetBool("Music") && MyUtils.GetBool("Sound"));
        // The splash is still showing at 3.4 s and has moved to MainMenu by 3.6 s.
        Game.Run("wait 3.4");
        Assert.Equal("Splash", Game.Scene);
        Game.Run("wait 0.2");
        Assert.Equal("MainMenu", Game.Scene);
        Assert.NotNull(Game.Get<SoundController>());
        // Progress is saved as XML holding the category unlock, per-level tiers and recipe limits.
        var saved = File.ReadAllText("LevelUnlock.dat");
        Assert.Contains("<Category Unlock=\"2\" />", saved);
        Assert.Contains("<Level1 Tiers=\"1\" />", saved);
        Assert.Contains("<RecipesCategory1 Limit=\"2\" />", saved);

        PlayerPrefs.SetInt("totalCoins", 50);
        // Both the saved coins and a level tier are edited before restart, and the checks show a
        // second start reads them back without reseeding; level 2's tier lands at index 1.
        File.WriteAllText("LevelUnlock.dat", saved.Replace("<Level2 Tiers=\"0\" />", "<Level2 Tiers=\"3\" />"));
        Game.Restart();
        Game.Run("wait 0.1");
        Assert.Equal(50, PlayerPrefs.GetInt("totalCoins"));
        Assert.Equal(3, Game.Get<LevelTaskReadXml>().levelTiers[1]);
    }

    [Fact]
    public void MainMenuButtonsOpenTheirAddressesAndPlayLoadsTheLevelMap()
    {
        Game.Fresh();
        Game.Run("wait 3.6");
        Assert.True(Game.Get<SoundController>()._bgMusic.isPlaying);
        // The rate link is logged between 0.9 s and 1.1 s after the press.
        Assert.DoesNotContain("[url]", Game.Run("press SMS_MainmenuManager.RateUsButtonMethod", "wait 0.9"));
        Assert.Contains("details?id=", Game.Run("wait 0.2"));
        Assert.Contains("developer?id=", Game.Run("press SMS_MainmenuManager.MoreGamesButtonMethod", "wait 1.1"));
        Assert.Contains("privacy.html", Game.Run("press SMS_MainmenuManager.PrivacyClicked", "wait 0.4"));

        Game.Run("press SMS_MainmenuManager.PlayButtonMethod");
        Assert.True(Exit.stopAtLoading);
        Assert.True(Game.Get<LoadingScript>().isLoading);
        Assert.Contains("SelectionScene", Game.Run("wait 5.2"));
        Assert.Equal("SelectionScene", Game.Scene);
    }

    [Fact]
    public void SettingsPauseAndTheMusicAndSoundButtonsFlipTheirFlags()
    {
        Game.Fresh();
        Game.Run("wait 3.6", "press SettingButtonsScript.SettingPopupOpen");
        var settings = Game.Get<SettingButtonsScript>();
        // Settings stay closed until TutorialDone is 1.
        Assert.False(settings.SettingPanel.activeSelf);
        PlayerPrefs.SetInt("TutorialDone", 1);
        Game.Run("press SettingButtonsScript.SettingPopupOpen");
        Assert.True(settings.SettingPanel.activeSelf);
        // Opening settings pauses the game by setting timeScale to 0.
        Assert.Equal(0, Time.timeScale);

        var sound = Game.Get<SoundController>();
        Game.Run("press SettingButtonsScript.MusicBtnClick");
        Assert.False(MyUtils.GetBool("Music"));
        Assert.False(sound._bgMusic.isPlaying);
        Assert.Same(settings.musicOffSprite, settings.imgMusicBtn.sprite);
        Game.Run("press SettingButtonsScript.MusicBtnClick");
        Assert.True(MyUtils.GetBool("Music") && sound._bgMusic.isPlaying);

        Game.Run("press SettingButtonsScript.SoundBtnClick");
        Assert.False(MyUtils.GetBool("Sound"));
        // With sound off, the tap sound does not play even when called directly.
        sound.PlayButtonTap1Sound();
        Assert.False(sound._BtnButtonTap1.isPlaying);

        // Closing settings restores timeScale to 1 and hides the panel once the 0.4 s wait ends.
        Game.Run("press SettingButtonsScript.SettingPopupClose", "wait 0.4");
        Assert.Equal(1, Time.timeScale);
        Assert.False(settings.SettingPanel.activeSelf);
    }
}
