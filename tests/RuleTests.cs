/*
 * Each test sets up ownership, selection and unlocks by writing PlayerPrefs directly, then taps
 * through Host.Command. It then checks the menu's texts, the loaded level, Time.timeScale or
 * LanguageSystem.takeData. Calls made without Command, followed by a chosen number of frames,
 * catch the garage camera while it is still moving.
 */
using UnityEngine;
using Xunit;

/// <summary>The rules that the jobs rest on: bands, gates, the garage's arrows, the language file, rewards, pause.</summary>
public class RuleTests : GameTest
{
    [Fact]
    public void ClickLevelAsksForEachBandsTruckToBeBoughtThenSelected()
    {
        for (int band = 2; band <= 5; band++)
        {
            // The first level of each band: 7, 13, 19 and 25.
            int level = 6 * (band - 1) + 1;
            PlayerPrefs.SetInt("Level" + level, 1);
            Tap("ClickLevel " + level);
            Assert.Equal("You must buy truck " + band, Menu.MissionsStatus.text);
            PlayerPrefs.SetInt("Truck" + band + "Purc", 1);
            Tap("ClickLevel " + level);
            Assert.Equal("You must select truck " + band, Menu.MissionsStatus.text);
            // The status message clears within three seconds.
            Tap("wait 3");
            Assert.Equal("", Menu.MissionsStatus.text);
        }
        Assert.Equal(0, Application.loadedLevel);

        // Owning and selecting only truck 5 still opens level 7 of band 2.
        Select(5);
        Tap("ClickLevel 7");
        Assert.Equal(7, Application.loadedLevel);
    }

    [Fact]
    public void NextPassesEachGateOnlyWithTheTruckItNeeds()
    {
        foreach ((int gate, int truck) in new[] { (6, 2), (12, 3), (20, 4), (25, 5) })
        {
            // Next from a gate level goes back to the menu while the previous truck is selected.
            // With the truck it needs, Next moves on to gate + 1.
            Enter(gate, truck);
            Select(truck - 1);
            Tap("NextButton");
            Assert.Equal(0, Application.loadedLevel);
            Enter(gate, truck);
            Tap("NextButton");
            Assert.Equal(gate + 1, Application.loadedLevel);
            Tap("MainMenuButton");
        }
    }

    [Fact]
    public void GarageArrowsStopAtTheEndsAndWaitForTheCamera()
    {
        Tap("GarageButton");
        Tap("DirectionButtons Left");
        // After a single frame the camera is still moving, so the Right tap below is ignored and
        // the garage stays on truck 2 at $2000. The Left before it does nothing on truck 1.
        Menu.DirectionButtons("Right");
        Host.Run(Engine.FrameTime);
        Tap("DirectionButtons Right");
        Assert.Equal("$2000", Menu.PriceT.text);
        Assert.True(Menu.Camera.position == Menu.CameraPositions[1].position);

        // Four more taps from truck 2 stop at truck 5.
        for (int i = 0; i < 4; i++) Tap("DirectionButtons Right");
        Assert.Equal("$8000", Menu.PriceT.text);
        Assert.True(Menu.Camera.position == Menu.CameraPositions[4].position);
    }

    [Fact]
    public void LanguageSystemReadsTheFirstAndLastWordOfEachLanguage()
    {
        foreach ((string code, string first, string last) in new[]
        {
            ("EN", "Missions Completed", "You must select truck 5"),
            ("TR", "Tamamlanan Görevler", "5. tırı seçmelisin"),
            ("FR", "Missions terminées", "Vous devez choisir le camion 5"),
            ("RU", "Выполненные миссии", "Нужно выбрать грузовик 5"),
        })
        {
            // Changing the stored language is enough; takeData follows it without a reload.
            PlayerPrefs.SetString("selectedLang", code);
            LanguageSystem language = Find<LanguageSystem>();
            Assert.Equal(first, language.takeData("MISSIONS_COMPLETED"));
            Assert.Equal(last, language.takeData("YOU_MUST_PİCK5"));
        }
    }

    [Fact]
    public void OneTimeRewardsStayTakenAfterARestart()
    {
        Tap("InstallAppButton");
        Tap("ShareFacebookButton");
        // Restarting on the same prefs file keeps both rewards taken. The repeated taps pay
        // nothing, leaving 2500 + FaceMoneyAmount.
        Host.Start(prefs);
        Assert.Equal(Color.grey, Menu.InstallApp.color);
        Assert.Equal(Menu.PressFace, Menu.FacebookButton2.color);
        Tap("InstallAppButton");
        Tap("ShareFacebookButton");
        Assert.Equal("$" + (2500 + Menu.FaceMoneyAmount), Money);
    }

    [Fact]
    public void PauseRestartAndLeavingSetTimeBackToOne()
    {
        Enter(5, 1);
        GameManager before = Game;
        Tap("PauseB open");
        Tap("PauseB restart");
        Assert.Equal(5, Application.loadedLevel);
        // Restart builds a new GameManager.
        Assert.NotSame(before, Game);
        Assert.Equal(1, Time.timeScale);
        Tap("PauseB open");
        Tap("PauseB menu");
        Assert.Equal(0, Application.loadedLevel);
        Assert.Equal(1, Time.timeScale);
    }
}
