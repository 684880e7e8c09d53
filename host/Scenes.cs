// The scenes, built in code where Unity would load scene files: each object is named after the
// field it fills, and the fields are set as the inspector would set them. Values are plain and
// chosen once; sprites are blank placeholders.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Marks selected, unselected, bought and buyable states on buttons.
    /// </summary>
    static readonly Color White = new Color(1, 1, 1), Green = new Color(0, 1, 0), Yellow = new Color(1, 1, 0);

    /// <summary>Scene 0 is the main menu, 1-30 the levels, 31 the free drive.</summary>
    public static void Register()
    {
        // Registration order sets the indexes. Level1 to Level30 and freegame all share the Level
        // builder, so they differ only in index and name.
        Engine.AddScene("MainMenu", MainMenu);
        for (int level = 1; level <= 30; level++) Engine.AddScene("Level" + level, Level);
        Engine.AddScene("freegame", Level);
    }

    /// <summary>
    /// The parent is set before activation. An inactive object is still created and placed in the
    /// hierarchy.
    /// </summary>
    static GameObject New(string name, Transform parent = null, bool active = true)
    {
        GameObject gameObject = new GameObject(name);
        gameObject.transform.parent = parent;
        gameObject.SetActive(active);
        return gameObject;
    }

    /// <summary>
    /// Each component gets a fresh object of its own, named after the field it fills.
    /// </summary>
    static T Add<T>(string name, Transform parent = null) where T : Component, new() => New(name, parent).AddComponent<T>();

    /// <summary>
    /// Each panel carries a CanvasGroup, so the screen line and the tests can read its alpha.
    /// </summary>
    static GameObject Panel(string name, bool active)
    {
        GameObject panel = New(name, null, active);
        panel.AddComponent<CanvasGroup>();
        return panel;
    }

    /// <summary>A label that repeats on two panels.</summary>
    static Text[] Labels(string name) => new[] { Add<Text>(name + 1), Add<Text>(name + 2) };

    static void MainMenu()
    {
        // One object carries the menu, language and money scripts. The ads manager sits on its own
        // object, with MMM pointing back at the menu.
        GameObject managers = New("MainMenu");
        MainMenuManager menu = managers.AddComponent<MainMenuManager>();
        managers.AddComponent<LanguageSystem>();
        LanguageManager language = managers.AddComponent<LanguageManager>();
        MoneySystem money = managers.AddComponent<MoneySystem>();
        menu.ADS = Add<ADSManager>("ADSManager");
        menu.ADS.MMM = menu;

        // Only Menu starts active. The other panels and Loading stay hidden until something opens
        // them.
        menu.Menu = Panel("Menu", true);
        menu.Missions = Panel("Missions", false);
        menu.Settings = Panel("Settings", false);
        menu.Garage = Panel("Garage", false);
        menu.earnMoneyMenu = Panel("earnMoneyMenu", false);
        menu.GarageFreeMoneyMenu = Panel("GarageFreeMoneyMenu", false);
        menu.Loading = New("Loading", null, false);

        menu.lockSprite = new Sprite { name = "lock" };
        menu.unlockSprite = new Sprite { name = "unlock" };
        menu.LevelTextColor1 = White;
        menu.LevelTextColor2 = Color.grey;
        // Thirty buttons, where Levels[i] is level i + 1. Each has an Image for the lock or unlock
        // sprite and a child Text showing its number, keyed "LevelN/Text".
        menu.Levels = Enumerable.Range(1, 30).Select(number =>
        {
            GameObject button = New("Level" + number);
            button.AddComponent<Image>();
            Add<Text>("Text", button.transform).text = number.ToString();
            return button;
        }).ToArray();
        menu.MissionsStatus = Add<Text>("MissionsStatus");
        menu.CompletedMissionsT = Add<Text>("CompletedMissionsT");

        // Language buttons are kept as objects with an Image, whose color shows the current
        // choice.
        menu.EngButton = Add<Image>("EngButton").gameObject;
        menu.TrButton = Add<Image>("TrButton").gameObject;
        menu.FrButton = Add<Image>("FrButton").gameObject;
        menu.RusButton = Add<Image>("RusButton").gameObject;
        menu.SelectedLangColor = Green;
        menu.UnSelectedLangColor = White;

        menu.FaceMoneyAmount = 1000;
        menu.VideoMoneyAmount = 500;
        menu.FacebookButton1 = Add<Image>("FacebookButton1");
        menu.FacebookButton2 = Add<Image>("FacebookButton2");
        menu.FacebookButtonI = Add<Image>("FacebookButtonI");
        menu.WatchVideoButton = Add<Image>("WatchVideoButton");
        menu.WatchVideoButtonI = Add<Image>("WatchVideoButtonI");
        menu.NotPressFace = menu.NotPressWatchVideo = menu.NotPressI = White;
        menu.PressFace = menu.PressWatchVideo = menu.PressI = Color.grey;
        menu.InstallApp = Add<Image>("InstallApp");

        // The camera starts at (0, 2, -10), which is off every garage position.
        menu.Camera = New("Camera").transform;
        menu.Camera.position = new Vector3(0, 2, -10);
        menu.CameraMoveSpeed = 20;
        // Five positions at x = 0, 10, 20, 30 and 40, all with y 2 and z -5. CameraPositions[i]
        // belongs to truck i + 1.
        menu.CameraPositions = Enumerable.Range(0, 5).Select(index =>
        {
            Transform position = New("CameraPosition" + (index + 1)).transform;
            position.position = new Vector3(10 * index, 2, -5);
            return position;
        }).ToArray();
        // TrucksPrice[i] is the price of truck i + 1. Truck 1 is free, and truck 2 costs 2000.
        menu.TrucksPrice = new[] { 0, 2000, 4000, 6000, 8000 };
        menu.BuyedColor = White;
        menu.BuyColor = Yellow;
        menu.SelectedColor = Green;
        menu.GarageStatus = Add<Text>("GarageStatus");
        menu.BuyButton = Add<Image>("BuyButton");
        menu.BuyButtonText = Add<Text>("BuyButtonText");
        menu.PriceT = Add<Text>("PriceT");

        // The price label is named PriceLabelT because Screen keys objects by name, and the name
        // PriceT would clash with menu.PriceT. LoadingT sits under Loading, so it is hidden along
        // with it.
        language.mainMenu = new LanguageManager.MainMenu
        {
            MissionsCompletedT = Add<Text>("MissionsCompletedT"),
            GarageT = Add<Text>("GarageT"),
            ShareFacebookT = Add<Text>("ShareFacebookT"),
            WatchVideoT = Add<Text>("WatchVideoT"),
            LanguageT = Add<Text>("LanguageT"),
            PriceT = Add<Text>("PriceLabelT"),
            LoadingT = Add<Text>("LoadingT", menu.Loading.transform),
            Back = Labels("Back"),
            FreeMoneyT = Labels("FreeMoneyT"),
            MoneyT = Labels("MoneyT"),
            MissionsT = Labels("MissionsT"),
            SettingsT = Labels("SettingsT"),
        };
        money.MainMoneyT1 = Add<Text>("MainMoneyT1");
        money.MainMoneyT2 = Add<Text>("MainMoneyT2");
    }

    /// <summary>A level, or the free drive: five trucks, of which GameManager shows the selected one.</summary>
    static void Level()
    {
        // The same builder serves all 31 levels and the free drive.
        GameObject managers = New("Game");
        GameManager game = managers.AddComponent<GameManager>();
        managers.AddComponent<LanguageSystem>();
        LanguageManager language = managers.AddComponent<LanguageManager>();

        // The horn button is the controller that the host's "horn down" and "horn up" commands
        // press and release.
        game.HornButton = Add<RCCUIController>("HornButton");
        game.Camera = Add<RCCCarCamera>("Camera");
        game.Loading = New("Loading", null, false);
        game.Pause = New("Pause", null, false);
        game.PlayerUI = New("PlayerUI");
        // Five inactive trucks, each with a child HornAudio. They are added in order, so Trucks[i]
        // is truck i + 1.
        for (int number = 1; number <= 5; number++)
        {
            GameObject truck = New("Truck" + number, null, false);
            Add<AudioSource>("HornAudio", truck.transform);
            game.Trucks.Add(truck);
        }

        // LoadingT is again a child of Loading. Its key "Loading/LoadingT" keeps it apart from the
        // menu scene's.
        language.level = new LanguageManager.Level
        {
            PausedT = Add<Text>("PausedT"),
            RestartT = Add<Text>("RestartT"),
            ResumeT = Add<Text>("ResumeT"),
            MissionCompletedT = Add<Text>("MissionCompletedT"),
            TimeT = Add<Text>("TimeT"),
            EarningsT = Add<Text>("EarningsT"),
            NextT = Add<Text>("NextT"),
            LoadingT = Add<Text>("LoadingT", game.Loading.transform),
            MainMenuT = Labels("MainMenuT"),
        };
    }
}
