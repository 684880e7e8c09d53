/*
 * Drives the game through Host.Command, with one test for each feature. Each test starts fresh
 * from GameTest on its own empty prefs file, taps public methods by name, then reads the scene's
 * objects, PlayerPrefs, the console output or the engine log. Menu and Game search the scene on
 * each use, so after a load they return the new scene's scripts. A reference taken before a load
 * still points at the old objects.
 */
using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>One short test for each job of the game, through the host's scenes.</summary>
public class JobTests : GameTest
{
    [Fact]
    public void FirstStartOwnsTruckOneTakesTheSystemLanguageAndALaterStartKeepsAll()
    {
        // Deleting the file makes this a first start. Under fr-FR the labels come up in French, so
        // the first language follows the system culture.
        File.Delete(prefs);
        CultureInfo.CurrentUICulture = new CultureInfo("fr-FR");
        Host.Start(prefs);
        Assert.Equal(1, PlayerPrefs.GetInt("Truck1Purc"));
        Assert.Equal(1, PlayerPrefs.GetInt("Truck1isSelected"));
        Assert.Equal("Langue", Find<LanguageManager>().mainMenu.LanguageT.text);
        // A first start has no money and no completed missions, and only level 1 is unlocked.
        Assert.Equal("$0", Money);
        Assert.Equal("0", Menu.CompletedMissionsT.text);
        Assert.Equal(Menu.unlockSprite, Menu.Levels[0].GetComponent<Image>().sprite);
        Assert.All(Menu.Levels[1..], level => Assert.Equal(Menu.lockSprite, level.GetComponent<Image>().sprite));

        // The install reward is stored first. The second start under en-US stays in French and
        // keeps the $2500, so the stored choice outweighs the culture.
        Tap("InstallAppButton");
        CultureInfo.CurrentUICulture = new CultureInfo("en-US");
        Host.Start(prefs);
        Assert.Equal("Langue", Find<LanguageManager>().mainMenu.LanguageT.text);
        Assert.Equal("$2500", Find<MoneySystem>().MainMoneyT2.text);
        Assert.Equal(1, PlayerPrefs.GetInt("Truck1isSelected"));
    }

    [Fact]
    public void LanguageButtonTranslatesEveryLabel()
    {
        Tap("ClickLanguage RU");
        Assert.Equal(Menu.SelectedLangColor, Menu.RusButton.GetComponent<Image>().color);
        Assert.Equal(Menu.UnSelectedLangColor, Menu.EngButton.GetComponent<Image>().color);
        // SettingsT[1] is the second label, SettingsT2.
        Assert.Equal("Настройки", Find<LanguageManager>().mainMenu.SettingsT[1].text);
        Assert.Equal("Выполненные миссии :", Find<LanguageManager>().mainMenu.MissionsCompletedT.text);
    }

    [Fact]
    public void MissionsPanelOpensAndCloses()
    {
        Tap("MissionsButton");
        Assert.True(Menu.Missions.activeSelf);
        // Alpha reaches 1, to three places, within the second of frames that Command runs.
        Assert.Equal(1, Menu.Missions.GetComponent<CanvasGroup>().alpha, 3);
        Tap("MissionsBackButton");
        Assert.False(Menu.Missions.activeSelf);
    }

    [Fact]
    public void SettingsPanelOpensAndCloses()
    {
        Tap("SettingsButton");
        Assert.True(Menu.Settings.activeSelf);
        Tap("SettingsBackButton");
        Assert.False(Menu.Settings.activeSelf);
    }

    [Fact]
    public void ChoosingAnOpenMissionShowsLoadingAndLoadsIt()
    {
        // Level 2 is still locked on a first start, so the menu stays loaded.
        Tap("ClickLevel 2");
        Assert.Equal(0, Application.loadedLevel);
        // Taken before the load so that the old menu's Loading object can be checked afterwards.
        MainMenuManager menu = Menu;
        Tap("ClickLevel 1");
        Assert.True(menu.Loading.activeSelf);
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void GarageBrowsesBuysAndSelectsTrucks()
    {
        Tap("GarageButton");
        Assert.True(Menu.Garage.activeSelf);
        Assert.False(Menu.Menu.activeSelf);
        Assert.True(Menu.Camera.position == Menu.CameraPositions[0].position);
        // Truck 1 is owned and selected on a first start, so the garage opens on it as "Selected".
        Assert.Equal("Selected", Menu.BuyButtonText.text);

        Tap("DirectionButtons Right");
        Assert.True(Menu.Camera.position == Menu.CameraPositions[1].position);
        Assert.Equal("$2000", Menu.PriceT.text);
        Tap("BuySelectedButton");
        Assert.Equal("Not enough money", Menu.GarageStatus.text);

        // The 2500 install reward pays for truck 2's 2000, leaving $500.
        Tap("InstallAppButton");
        Tap("BuySelectedButton");
        Assert.Equal("Purchased", Menu.GarageStatus.text);
        Assert.Equal("$500", Money);
        Assert.Equal("Select", Menu.BuyButtonText.text);

        Tap("BuySelectedButton");
        Assert.Equal("Selected", Menu.BuyButtonText.text);
        Assert.Equal(1, PlayerPrefs.GetInt("Truck2isSelected"));
        Assert.Equal(0, PlayerPrefs.GetInt("Truck1isSelected"));

        Tap("GarageBackButton");
        Assert.True(Menu.Menu.activeSelf);
        Assert.False(Menu.Garage.activeSelf);

        // Reopened while the camera still travels to truck 2: it returns to truck 1 and the arrows work.
        Tap("GarageButton");
        // Called directly, without Command's one second of frames, so only two frames run and the
        // camera is still moving when the garage closes.
        Menu.DirectionButtons("Right");
        Host.Run(2 * Engine.FrameTime);
        Menu.GarageBackButton();
        Tap("GarageButton");
        Assert.True(Menu.Camera.position == Menu.CameraPositions[0].position);
        Tap("DirectionButtons Right");
        Assert.True(Menu.Camera.position == Menu.CameraPositions[1].position);
    }

    [Fact]
    public void FreeMoneyPanelsOpenAndClose()
    {
        Tap("FreeMoneyButton");
        Assert.True(Menu.earnMoneyMenu.activeSelf);
        Tap("FreeMoneyBackButton");
        Assert.False(Menu.earnMoneyMenu.activeSelf);
        Tap("GarageFreeMoneyButton");
        Assert.True(Menu.GarageFreeMoneyMenu.activeSelf);
        Tap("GarageFreeMoneyBackButton");
        Assert.False(Menu.GarageFreeMoneyMenu.activeSelf);
    }

    [Fact]
    public void InstallAppPaysOnceOpensTheStoreAndGreysTheButton()
    {
        // The second tap pays nothing, so the total stays at 2500.
        Tap("InstallAppButton");
        Tap("InstallAppButton");
        Assert.Equal("$2500", Money);
        // Tests discard Command's return value, so output holds only what the game itself writes
        // to the console.
        Assert.Contains("open URL market://", output.ToString());
        Assert.Equal(Color.grey, Menu.InstallApp.color);
    }

    [Fact]
    public void SharePaysOnceOpensTheLinkAndChangesTheButtons()
    {
        Tap("ShareFacebookButton");
        Tap("ShareFacebookButton");
        Assert.Equal("$" + Menu.FaceMoneyAmount, Find<MoneySystem>().MainMoneyT2.text);
        // Exactly one line, so the link opens only on the first tap.
        string opened = Assert.Single(output.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries));
        Assert.StartsWith("open URL https://www.facebook.com/sharer", opened);
        Assert.Equal(Menu.PressFace, Menu.FacebookButton1.color);
        Assert.Equal(Menu.PressI, Menu.FacebookButtonI.color);
    }

    [Fact]
    public void WatchVideoShowsTheAdAndPaysSixTimesARun()
    {
        // Seven taps, but only six pay: 6 * VideoMoneyAmount, which is "$3000" with the scene's
        // 500.
        for (int i = 0; i < 7; i++) Tap("watchVideoButton");
        Assert.Contains("video ad shown", log.ToString());
        Assert.Equal("$" + 6 * Menu.VideoMoneyAmount, Money);
    }

    [Fact]
    public void EscapeGoesToTheFreeDriveFromMenuAndLevel()
    {
        // From the menu, escape loads freegame. From a paused level it loads scene 31 and leaves
        // time running at 1.
        Tap("escape");
        Assert.Equal("freegame", Application.loadedLevelName);
        Tap("PauseB menu");
        Enter(3, 1);
        Tap("PauseB open");
        Tap("escape");
        Assert.Equal(31, Application.loadedLevel);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void LevelStartShowsTheSelectedTruckWithCameraHornAndLabels()
    {
        // Truck 3 is Trucks[2]. The camera follows it, and the horn source used is its own child.
        Enter(13, 3);
        Assert.True(Game.Trucks[2].activeSelf);
        Assert.False(Game.Trucks[0].activeSelf);
        Assert.Same(Game.Trucks[2].transform, Game.Camera.playerCar);
        Assert.Same(Game.Trucks[2].transform, Game.HornAudioSorce.transform.parent);
        Assert.Equal("Next", Find<LanguageManager>().level.NextT.text);
    }

    [Fact]
    public void PauseOpensAndResumes()
    {
        Enter(1, 1);
        Tap("PauseB open");
        Assert.True(Game.Pause.activeSelf);
        Assert.False(Game.PlayerUI.activeSelf);
        Assert.Equal(0, Time.timeScale);
        Tap("PauseB resume");
        Assert.False(Game.Pause.activeSelf);
        Assert.True(Game.PlayerUI.activeSelf);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void HornPlaysInALoopWhileHeldAndFadesOutWhenLetGo()
    {
        Enter(1, 1);
        AudioSource horn = Game.HornAudioSorce;
        Tap("horn down");
        Assert.True(horn.isPlaying);
        Assert.True(horn.loop);
        // Within the second after release the horn has stopped, and its volume is back at 1.
        Tap("horn up");
        Assert.False(horn.isPlaying);
        Assert.Equal(1, horn.volume, 3);
    }

    [Fact]
    public void NextLoadsTheFollowingLevelAndMainMenuReturns()
    {
        Enter(4, 1);
        Tap("NextButton");
        Assert.Equal(5, Application.loadedLevel);
        Tap("MainMenuButton");
        Assert.Equal(0, Application.loadedLevel);
        // Next on level 30 returns to scene 0 rather than moving on to scene 31.
        Enter(30, 5);
        Tap("NextButton");
        Assert.Equal(0, Application.loadedLevel);
    }

    [Fact]
    public void AdsShowBannerInterstitialsAndInitializeVideoWheneverTheMenuLoads()
    {
        // The log holds the banner and at least one "ww" entry from the first menu load.
        Assert.Contains("AdMob: banner", log.ToString());
        Assert.Contains("ww", log.ToString());
        Tap("MissionsButton");
        Assert.Contains("Shown", log.ToString());
        Enter(1, 1);
        // Cleared so that only the entries from the menu's reload are counted.
        log.GetStringBuilder().Clear();
        Tap("MainMenuButton");
        // Split gives one more piece than there are matches: "x ww y ww" splits into three pieces,
        // so two entries.
        Assert.Equal(2, log.ToString().Split("ww").Length - 1);
    }
}
