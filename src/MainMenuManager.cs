/*
 * Runs the main menu scene: fading panels for missions, settings, earn-money offers and the
 * garage, a garage camera that glides between truck positions, truck buying and selection, mission
 * launching gated by the selected truck, and language switching. Progress is kept in PlayerPrefs
 * under keys such as "TruckNPurc", "TruckNisSelected", "LevelN", "SharedFace", "ClickedApp" and
 * "selectedLang", so most methods share state through those keys rather than through fields. Start
 * forces mission 1 open, paints the mission grid and runs first-launch setup. Button handlers then
 * change keys and call RefreshGarageButtons or EarnMoneyControl to repaint. Most opening buttons
 * show an interstitial ad and at once request the next one.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MainMenuManager : MonoBehaviour, IFlyMobInterstitialListener
{

    /// <summary>
    /// Interstitial ad built and first loaded in Start; every Show in this class is followed by
    /// Load, so a fresh ad is requested each time one is shown.
    /// </summary>
    FlyMobInterstitial flyMobInterstitial;
    // to go MISSIONS SCREEN
    public GameObject Missions;
    // to go SETTINGS SCREEN
    public GameObject Settings;
    // Missions Screen;
    public GameObject[] Levels;
    /// <summary>
    /// Unlocked missions get unlockSprite and LevelTextColor1 on their child named "Text"; locked
    /// ones get lockSprite and LevelTextColor2.
    /// </summary>
    public Sprite lockSprite, unlockSprite;
    public Color LevelTextColor1, LevelTextColor2;
    /// <summary>
    /// Message line under the mission grid; ClickLevel writes refusals here and CleanStatus empties
    /// it 3.6 seconds later.
    /// </summary>
    public Text MissionsStatus;
    /// <summary>
    /// Loading overlay, switched on by OpenScene just before the mission scene is loaded.
    /// </summary>
    public GameObject Loading;
    // Languages Buttons
    public GameObject EngButton, TrButton, FrButton, RusButton;
    // Languages Colors
    public Color SelectedLangColor;
    public Color UnSelectedLangColor;
    // Missions Completed;
    public Text CompletedMissionsT;
    /// <summary>
    /// Only LevelControl adds to this and only Start calls LevelControl, so it is filled once per
    /// menu load.
    /// </summary>
    private int completedMissions;
    /// <summary>
    /// Started after the share page is opened: waits 0.01 seconds, pays FaceMoneyAmount, sets
    /// "SharedFace" so ShareFacebookButton will not pay again, then repaints the share buttons
    /// through EarnMoneyControl.
    /// </summary>
    IEnumerator LoadFacebookMoney()
    {
        yield return new WaitForSeconds(0.01f);
        MoneySystem.MoneyAddRemove(FaceMoneyAmount);
        PlayerPrefs.SetInt("SharedFace", 1);
        EarnMoneyControl();
        Debug.Log("Para Yüklendi");
    }

    #region Earn Money Buttons variables
    public GameObject earnMoneyMenu;
    /// <summary>
    /// FaceMoneyAmount is paid by LoadFacebookMoney; VideoMoneyAmount is paid by AddVideoEarnings.
    /// </summary>
    public int FaceMoneyAmount;
    public int VideoMoneyAmount;
    // FACEBOOK BUTTONS
    public Image FacebookButton1, FacebookButton2, FacebookButtonI;
    public Image WatchVideoButton, WatchVideoButtonI;
    /// <summary>
    /// EarnMoneyControl uses the NotPress colours until "SharedFace" is 1 and the Press colours
    /// after.
    /// </summary>
    public Color NotPressFace, PressFace;
    public Color NotPressWatchVideo, PressWatchVideo;
    // game on pause
    public Color PressI, NotPressI;
    #endregion
    #region  Variable of Number of Video Earn Pressing and randomize video
    /// <summary>
    /// / Kaç Kere 
    /// </summary>
    public static int CountOfWatchVideo;
    #endregion
    #region Install App Button 
    /// <summary>
    /// Greyed once the one-time install reward is taken, both by InstallAppButton and on every
    /// RefreshGarageButtons.
    /// </summary>
    public Image InstallApp;
    #endregion
    #region Garage Screen
    /// <summary>
    /// Garage camera that Update moves toward CameraPositions[TruckOrder - 1]; CameraMoveSpeed is
    /// in world units per second.
    /// </summary>
    public Transform Camera;
    public GameObject Menu, Garage;
    /// <summary>
    /// Set by RefreshGarageButtons to the truck whose "isSelected" key is 1.
    /// </summary>
    int selectedTruckCode;
    public float CameraMoveSpeed;
    /// <summary>
    /// One position per truck, index 0 for truck 1; Update reads indices 0 to 4.
    /// </summary>
    public Transform[] CameraPositions;
    public Color BuyedColor, BuyColor, SelectedColor;
    /// <summary>
    /// Indexed by truck number minus one, so truck 3 costs TrucksPrice[2].
    /// </summary>
    public int[] TrucksPrice;
    // Camera Positions
    bool
    CamPos1, CamPos2, CamPos3, CamPos4, CamPos5;
    // truck status
    public Text GarageStatus;
    /// <summary>
    /// Truck now shown in the garage, counted from 1; it is 0 only before the first
    /// DirectionButtons call, a case RefreshGarageButtons handles by leaving the price text alone.
    /// </summary>
    int TruckOrder;
    // When Camera Moving you cannot move truck
    bool cameraMoving; 
    // Buy button and other texts
    public Image BuyButton;
    public Text BuyButtonText, PriceT;
    #endregion

    // Languages System Class
    LanguageSystem languageSystem;
    void Awake()
    {
        // Fetched in Awake, before Start, because Start already reaches takeData through
        // LanguageControl and RefreshGarageButtons; the LanguageSystem must sit on this same
        // GameObject.
        languageSystem = gameObject.GetComponent<LanguageSystem>();
    }
    public GameObject GarageFreeMoneyMenu;

    #region Reklam Parametreleri

    #region  ADSManager
    public ADSManager ADS;
    #endregion

    #endregion

    public int zoneId = 0;
    /// <summary>
    /// Bounds the garage loops and the Right arrow; the camera flags, the switch cases and the
    /// ClickLevel checks cover trucks 1 to 5.
    /// </summary>
    public int TruckCount = 5;
    // Use this for initialization
    void Start()
    {
        // Creates the bottom banner, then builds the interstitial, registers this class for its
        // callbacks and loads the first ad before any button can call Show.
        AdmobPlugin.CreateBanner(AdsPosition.Bottom, "ADMOB_BANNER_AD_UNIT_ID", true);
        flyMobInterstitial = new FlyMobInterstitial(zoneId);
        flyMobInterstitial.AddListener(this);
        flyMobInterstitial.Load();

        // Mission 1 is unlocked before LevelControl runs, so it is always drawn open and counted;
        // LevelControl subtracts it back out of the completed count.
        PlayerPrefs.SetInt("Level1", 1);
        LevelControl();
        // Runs after LevelControl and performs first-launch setup, which includes granting truck
        // 1.
        LanguageControl();

    }

    #region Update Methods
    void Update()
    {

        // On Android the back key arrives as Escape; it shows an ad and leaves for the "freegame"
        // scene.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            flyMobInterstitial.Show();
            flyMobInterstitial.Load();
            Application.LoadLevel("freegame");
        }

      

        //Pozitions

        if (CamPos1)
        {
            // Each CamPosN flag moves the camera toward CameraPositions[N - 1]; cameraMoving stays
            // true until arrival so DirectionButtons ignores presses meanwhile. At speed 10 and a
            // 0.02 second frame the camera steps 0.2 units; MoveTowards never overshoots and
            // returns the target itself once within reach, so the equality test does end the move.
            cameraMoving = true;
            Camera.position = Vector3.MoveTowards(Camera.position, CameraPositions[0].position, Time.deltaTime * CameraMoveSpeed);

            if (Camera.position == CameraPositions[0].position)
            {
                CamPos1 = false;
                cameraMoving = false;
            }
        }

        if (CamPos2)
        {
            cameraMoving = true;
            Camera.position = Vector3.MoveTowards(Camera.position, CameraPositions[1].position, Time.deltaTime * CameraMoveSpeed);

            if (Camera.position == CameraPositions[1].position)
            {
                CamPos2 = false;
                cameraMoving = false;
            }
        }
        if (CamPos3)
        {
            cameraMoving = true;
            Camera.position = Vector3.MoveTowards(Camera.position, CameraPositions[2].position, Time.deltaTime * CameraMoveSpeed);

            if (Camera.position == CameraPositions[2].position)
            {
                CamPos3 = false;
                cameraMoving = false;
            }
        }
        if (CamPos4)
        {
            cameraMoving = true;
            Camera.position = Vector3.MoveTowards(Camera.position, CameraPositions[3].position, Time.deltaTime * CameraMoveSpeed);

            if (Camera.position == CameraPositions[3].position)
            {
                CamPos4 = false;
                cameraMoving = false;
            }
        }
        if (CamPos5)
        {
            cameraMoving = true;
            Camera.position = Vector3.MoveTowards(Camera.position, CameraPositions[4].position, Time.deltaTime * CameraMoveSpeed);

            if (Camera.position == CameraPositions[4].position)
            {

                CamPos5 = false;
                cameraMoving = false;
            }


        }
    }
    #endregion
   
    /// <summary>
    /// Opening a panel shows an ad first; the matching back buttons only fade the panel out.
    /// </summary>
    public void MissionsButton()
    {
        flyMobInterstitial.Show();
        flyMobInterstitial.Load();
        StartCoroutine(FadeWindow("Open", Missions.GetComponent<CanvasGroup>()));

    }
    public void MissionsBackButton()
    {

        StartCoroutine(FadeWindow("Close", Missions.GetComponent<CanvasGroup>()));
    }
    public void SettingsButton()
    {
        flyMobInterstitial.Show();
        flyMobInterstitial.Load();
        StartCoroutine(FadeWindow("Open", Settings.GetComponent<CanvasGroup>()));



    }
    public void SettingsBackButton()
    {

        StartCoroutine(FadeWindow("Close", Settings.GetComponent<CanvasGroup>()));


    }
    public void GarageButton()
    {
        flyMobInterstitial.Show();
        flyMobInterstitial.Load();
        // Both fades run side by side: the menu fades out while the garage fades in.
        StartCoroutine(FadeWindow("Close", Menu.GetComponent<CanvasGroup>()));
        StartCoroutine(FadeWindow("Open", Garage.GetComponent<CanvasGroup>()));
       


        // Reset to 0 and stop any camera move so the "Right" call below steps to truck 1 and starts
        // its camera move; a "Left" call here would clamp to 1 without moving.
        TruckOrder = 0;
        CamPos2 = CamPos3 = CamPos4 = CamPos5 = cameraMoving = false;

        DirectionButtons("Right");
        RefreshGarageButtons();

        CamPos1 = true;

    }
    /// <summary>
    /// Acts on the truck now shown: an owned truck becomes the only selected one; an unowned one is
    /// bought if MainMoney covers TrucksPrice[TruckOrder - 1]; otherwise a not-enough-money message
    /// stays for 3.6 seconds.
    /// </summary>
    public void BuySelectedButton()
    { //if truck is purchased
        if (PlayerPrefs.GetInt("Truck" + TruckOrder + "Purc") == 1)
        {
            flyMobInterstitial.Show();
            flyMobInterstitial.Load();
            // Clears every truck's selection first so at most one "isSelected" key is 1, which
            // ClickLevel reads to decide which missions open.
            for (int i = 1; i <= TruckCount; i++)
            {
                PlayerPrefs.SetInt("Truck" + i + "isSelected", 0);

            }

            //select it
            PlayerPrefs.SetInt("Truck" + TruckOrder + "isSelected", 1);
            //refresh buttons
            RefreshGarageButtons();

            // if money is enough
        }
        else if (MoneySystem.MainMoney >= TrucksPrice[TruckOrder - 1])
        {
            //purchase this truck
            PlayerPrefs.SetInt("Truck" + TruckOrder + "Purc", 1);
            GarageStatus.text = languageSystem.takeData("PURCHASED");
            // A negative amount spends; with MainMoney 7000 and a price of 5000, 2000 is left.
            // Buying does not select the truck; the next press of this button does.
            MoneySystem.MoneyAddRemove(-TrucksPrice[TruckOrder - 1]);
            StartCoroutine(CleanStatus());
            //refresh buttons
            RefreshGarageButtons();


        }
        else
        {
            GarageStatus.text = languageSystem.takeData("NOT_ENOUGH_MONEY");
            StartCoroutine(CleanStatus());

        }



    }
    public void FreeMoneyButton()
    {

        flyMobInterstitial.Show();
        flyMobInterstitial.Load();
        StartCoroutine(FadeWindow("Open", earnMoneyMenu.GetComponent<CanvasGroup>()));


    }
    public void InstallAppButton()
    {
        // Pays 2500 only the first time; "ClickedApp" is written before the store page opens, so
        // later taps pay nothing.
        if (PlayerPrefs.GetInt("ClickedApp") != 1)
        {
            MoneySystem.MoneyAddRemove(2500);
            PlayerPrefs.SetInt("ClickedApp", 1);
            Application.OpenURL("market://details?id=com.example.taxisim");
            InstallApp.color = Color.grey;
        }
    }
    public void FreeMoneyBackButton()
    {
        StartCoroutine(FadeWindow("Close", earnMoneyMenu.GetComponent<CanvasGroup>()));
    }
    #region Share Button Methods


    /// <summary>
    /// Does nothing once "SharedFace" is 1; otherwise opens the share page and starts
    /// LoadFacebookMoney, which credits the reward 0.01 seconds later.
    /// </summary>
    public void ShareFacebookButton()
    {

        if (PlayerPrefs.GetInt("SharedFace") != 1)
        {
            string fb_link = "https://www.facebook.com/sharer/sharer.php?u=https://play.google.com/store/apps/details?id=com.example.trucksim";
            Application.OpenURL(fb_link);

            StartCoroutine(LoadFacebookMoney());
        }
    }
    #endregion
    #region watchVideo Method

    public void watchVideoButton()
    {
        flyMobInterstitial.Show();
        flyMobInterstitial.Load();

        // CountOfWatchVideo is static and not saved, so it counts requests for the current run
        // only; values 0 through 5 pass, giving six video requests, after which only
        // EarnMoneyControl runs.
        if (CountOfWatchVideo <= 5)
        {
            CountOfWatchVideo++;
            // This method credits nothing itself; AddVideoEarnings is the method that adds
            // VideoMoneyAmount.
            ADS.wantVideo = true;
        }
        else
        {

            EarnMoneyControl();
        }
        Debug.Log("Boşta");


    }


    #endregion
    #region Refresh Garage Buttons

    /// <summary>
    /// Repaints the garage for TruckOrder from PlayerPrefs: an owned truck shows SELECT in
    /// BuyedColor with the price label reading PURCHASED, upgraded to SELECTED in SelectedColor
    /// when it is the chosen one; an unowned truck shows BUY in BuyColor with its price.
    /// </summary>
    void RefreshGarageButtons()
    {

        if (PlayerPrefs.GetInt("ClickedApp") == 1)
        {
            InstallApp.color = Color.grey;
        }


        // If more than one key were 1, the highest truck number would win.
        for (int i = 1; i <= TruckCount; i++)
        {

            if (PlayerPrefs.GetInt("Truck" + i + "isSelected") == 1)
            {
                selectedTruckCode = i;

            }
        }
        if (PlayerPrefs.GetInt("Truck" + TruckOrder + "Purc") == 1)
        {
            BuyButtonText.text = languageSystem.takeData("SELECT");
            BuyButton.color = BuyedColor;
            PriceT.text = languageSystem.takeData("PURCHASED");
            if (PlayerPrefs.GetInt("Truck" + TruckOrder + "isSelected") == 1)
            {

                selectedTruckCode = TruckOrder;
                BuyButtonText.text = languageSystem.takeData("SELECTED");
                BuyButton.color = SelectedColor;

            }
        }
        else
        {
            BuyButtonText.text = languageSystem.takeData("BUY");

            BuyButton.color = BuyColor;
            // TruckOrder is 0 when this runs from Start, so the price lookup is skipped instead of
            // reading index -1.
            if (TruckOrder != 0)
            {
                PriceT.text = "$" + TrucksPrice[TruckOrder - 1];
            }
        }






    }



    #endregion
    #region Garage Free Money
    public void GarageFreeMoneyButton()
    {
        StartCoroutine(FadeWindow("Open", GarageFreeMoneyMenu.GetComponent<CanvasGroup>()));
        flyMobInterstitial.Show();
        flyMobInterstitial.Load();


    }
    public void GarageFreeMoneyBackButton()
    {
        StartCoroutine(FadeWindow("Close", GarageFreeMoneyMenu.GetComponent<CanvasGroup>()));
    }
    #endregion

    /// <summary>
    /// Reverse of GarageButton; the camera and TruckOrder stay where they are until GarageButton
    /// resets them.
    /// </summary>
    public void GarageBackButton()
    {
        StartCoroutine(FadeWindow("Open", Menu.GetComponent<CanvasGroup>()));
        StartCoroutine(FadeWindow("Close", Garage.GetComponent<CanvasGroup>()));

    }
    /// <summary>
    /// Any value other than "Right" steps left, and presses are ignored while cameraMoving.
    /// Stepping past either end clamps without a refresh or camera move: with TruckCount 5, Right
    /// from 5 goes to 6, is set back to 5, and nothing else happens; Left from 1 goes to 0 and is
    /// set back to 1.
    /// </summary>
    public void DirectionButtons(string type)
    {
        if (type == "Right")
        {
            if (!cameraMoving)
            {
                TruckOrder++;
                if (TruckOrder > TruckCount)
                {
                    TruckOrder = TruckCount;
                }
                else
                {
                    RefreshGarageButtons();
                    // Starts the camera flag for the new truck; case N matches CameraPositions[N -
                    // 1] in Update.
                    switch (TruckOrder)
                    {

                        case 1:
                            CamPos1 = true;
                            break;
                        case 2:
                            CamPos2 = true;
                            break;
                        case 3:
                            CamPos3 = true;
                            break;
                        case 4:
                            CamPos4 = true;
                            break;
                        case 5:
                            CamPos5 = true;
                            break;


                    }

                }
            }

        }
        else
        {
            if (!cameraMoving)
            {

                TruckOrder--;
                if (TruckOrder <= 0)
                {
                    TruckOrder = 1;

                }
                else
                {
                    RefreshGarageButtons();
                    // Same mapping as the Right branch.
                    switch (TruckOrder)
                    {

                        case 1:
                            CamPos1 = true;
                            break;
                        case 2:
                            CamPos2 = true;
                            break;
                        case 3:
                            CamPos3 = true;
                            break;
                        case 4:
                            CamPos4 = true;
                            break;
                        case 5:
                            CamPos5 = true;
                            break;


                    }
                }
            }

        }


    }
    /// <summary>
    /// Opens a mission only if its "LevelN" key is 1 and the selected truck is good enough:
    /// missions 1-6 accept trucks 1-5, 7-12 trucks 2-5, 13-18 trucks 3-5, 19-24 trucks 4-5, and
    /// 25-30 truck 5. E.g. mission 10 with truck 3 owned but truck 1 selected shows YOU_MUST_PİCK2;
    /// with only truck 1 owned it shows YOU_MUST_BUY2. Missions above 30 open nothing.
    /// </summary>
    public void ClickLevel(int Level)
    {

        if (PlayerPrefs.GetInt("Level" + Level) == 1)
        {
            if (Level <= 6)
            {
                // The 1-6 tier writes no status message when either check fails.
                if (PlayerPrefs.GetInt("Truck" + 1 + "Purc") == 1 || PlayerPrefs.GetInt("Truck" + 2 + "Purc") == 1 || PlayerPrefs.GetInt("Truck" + 3 + "Purc") == 1 || PlayerPrefs.GetInt("Truck" + 4 + "Purc") == 1 || PlayerPrefs.GetInt("Truck" + 5 + "Purc") == 1)
                {
                    if (PlayerPrefs.GetInt("Truck" + 1 + "isSelected") == 1 || PlayerPrefs.GetInt("Truck" + 2 + "isSelected") == 1 || PlayerPrefs.GetInt("Truck" + 3 + "isSelected") == 1 || PlayerPrefs.GetInt("Truck" + 4 + "isSelected") == 1 || PlayerPrefs.GetInt("Truck" + 5 + "isSelected") == 1)
                    {

                        // transition screen and open scene
                        OpenScene(Level);

                    }

                }

            }
            if (Level > 6 && Level <= 12)
            {

                if (PlayerPrefs.GetInt("Truck" + 2 + "Purc") == 1 || PlayerPrefs.GetInt("Truck" + 3 + "Purc") == 1 || PlayerPrefs.GetInt("Truck" + 4 + "Purc") == 1 || PlayerPrefs.GetInt("Truck" + 5 + "Purc") == 1)
                {
                    if (PlayerPrefs.GetInt("Truck" + 2 + "isSelected") == 1 || PlayerPrefs.GetInt("Truck" + 3 + "isSelected") == 1 || PlayerPrefs.GetInt("Truck" + 4 + "isSelected") == 1 || PlayerPrefs.GetInt("Truck" + 5 + "isSelected") == 1)
                    {

                        // transition screen and open scene
                        OpenScene(Level);

                    }
                    else
                    {
                        MissionsStatus.text = languageSystem.takeData("YOU_MUST_PİCK2");
                        StartCoroutine(CleanStatus());

                    }


                }
                else
                {
                    MissionsStatus.text = languageSystem.takeData("YOU_MUST_BUY2");
                    StartCoroutine(CleanStatus());
                }



            }
            if (Level > 12 && Level <= 18)
            {

                if (PlayerPrefs.GetInt("Truck" + 3 + "Purc") == 1 || PlayerPrefs.GetInt("Truck" + 4 + "Purc") == 1 || PlayerPrefs.GetInt("Truck" + 5 + "Purc") == 1)
                {
                    if (PlayerPrefs.GetInt("Truck" + 3 + "isSelected") == 1 || PlayerPrefs.GetInt("Truck" + 4 + "isSelected") == 1 || PlayerPrefs.GetInt("Truck" + 5 + "isSelected") == 1)
                    {

                        // transition screen and open scene
                        OpenScene(Level);

                    }
                    else
                    {
                        MissionsStatus.text = languageSystem.takeData("YOU_MUST_PİCK3");
                        StartCoroutine(CleanStatus());

                    }


                }
                else
                {
                    MissionsStatus.text = languageSystem.takeData("YOU_MUST_BUY3");
                    StartCoroutine(CleanStatus());
                }



            }
            if (Level > 18 && Level <= 24)
            {

                if (PlayerPrefs.GetInt("Truck" + 4 + "Purc") == 1 || PlayerPrefs.GetInt("Truck" + 5 + "Purc") == 1)
                {
                    if (PlayerPrefs.GetInt("Truck" + 4 + "isSelected") == 1 || PlayerPrefs.GetInt("Truck" + 5 + "isSelected") == 1)
                    {

                        // transition screen and open scene
                        OpenScene(Level);

                    }
                    else
                    {
                        MissionsStatus.text = languageSystem.takeData("YOU_MUST_PİCK4");
                        StartCoroutine(CleanStatus());

                    }


                }
                else
                {
                    MissionsStatus.text = languageSystem.takeData("YOU_MUST_BUY4");
                    StartCoroutine(CleanStatus());
                }



            }

            if (Level > 24 && Level <= 30)
            {

                if (PlayerPrefs.GetInt("Truck" + 5 + "Purc") == 1)
                {
                    if (PlayerPrefs.GetInt("Truck" + 5 + "isSelected") == 1)
                    {

                        // transition screen and open scene
                        OpenScene(Level);

                    }
                    else
                    {
                        MissionsStatus.text = languageSystem.takeData("YOU_MUST_PİCK5");
                        StartCoroutine(CleanStatus());

                    }


                }
                else
                {
                    MissionsStatus.text = languageSystem.takeData("YOU_MUST_BUY5");
                    StartCoroutine(CleanStatus());
                }



            }
        }
        else
        {
            Debug.Log("Kapalı");
        }



    }
    /// <summary>
    /// Shows the loading overlay and an ad, then loads the scene whose build index equals the
    /// mission number.
    /// </summary>
    public void OpenScene(int level)
    {
        //transfotion Screen Open
        Loading.SetActive(true);

        flyMobInterstitial.Show();
        flyMobInterstitial.Load();
      
		Application.LoadLevel(level);
    }

    #region LanguageButtons
    /// <summary>
    /// The code must be stored first because prepareLang reads it back from PlayerPrefs rather than
    /// taking it as an argument.
    /// </summary>
    public void ClickLanguage(string LangCode)
    {
        PlayerPrefs.SetString("selectedLang", LangCode);
        prepareLang();

    }
    #endregion

    public void AddVideoEarnings()
    {
        // MoneySystem saves the new total to PlayerPrefs as part of this call.
        MoneySystem.MoneyAddRemove(VideoMoneyAmount);
    }



    // Earning Money Things
    void EarnMoneyControl()
    {
        // Facebook
        if (PlayerPrefs.GetInt("SharedFace") != 1)
        {
            // Both share buttons and their icon follow the "SharedFace" key together.
            FacebookButton1.color = NotPressFace;
            FacebookButton2.color = NotPressFace;
            FacebookButtonI.color = NotPressI;
        }
        else
        {
            FacebookButton1.color = PressFace;
            FacebookButton2.color = PressFace;
            FacebookButtonI.color = PressI;
        }

    }
    //Language Control System
    void LanguageControl()
    {
        //BUYED TRUCK 1
        if (PlayerPrefs.GetInt("FirstEnter") == 1)
        {
            // Returning launch: repaints the language buttons, garage and share buttons from
            // stored keys.
            prepareLang();
            RefreshGarageButtons();
            EarnMoneyControl();

        }
        else
        {
            // First launch, when "FirstEnter" still reads 0: truck 1 is granted owned and selected
            // so missions 1-6 can open at once.
            PlayerPrefs.SetInt("Truck" + 1 + "isSelected", 1);
            PlayerPrefs.SetInt("Truck" + 1 + "Purc", 1);
            RefreshGarageButtons();

            // language control
            string lang = Application.systemLanguage.ToString();
            // Unity's SystemLanguage enum names are matched as strings; any language without a
            // button falls back to EN.
            switch (lang)
            {
                case "English":
                    PlayerPrefs.SetString("selectedLang", "EN");
                    break;
                case "Turkish":
                    PlayerPrefs.SetString("selectedLang", "TR");
                    break;
                case "French":
                    PlayerPrefs.SetString("selectedLang", "FR");
                    break;
                case "Russian":
                    PlayerPrefs.SetString("selectedLang", "RU");
                    break;
                default:
                    PlayerPrefs.SetString("selectedLang", "EN");
                    break;

            }

            //set already entered 
            PlayerPrefs.SetInt("FirstEnter", 1);
            // "FirstEnter" is set just before this call, so this branch runs only on the first
            // launch.
            prepareLang();
        }
    }
    /// <summary>
    /// Highlights the button for the stored code, treating an empty or unknown code as English,
    /// then calls ChangeTexts so the LanguageManager updates the visible text.
    /// </summary>
    void prepareLang()
    {
        string lang = PlayerPrefs.GetString("selectedLang");

        switch (lang)
        {
            case "EN":
                EngButton.GetComponent<Image>().color = SelectedLangColor;
                TrButton.GetComponent<Image>().color = UnSelectedLangColor;
                FrButton.GetComponent<Image>().color = UnSelectedLangColor;
                RusButton.GetComponent<Image>().color = UnSelectedLangColor;
                break;

            case "TR":
                EngButton.GetComponent<Image>().color = UnSelectedLangColor;
                TrButton.GetComponent<Image>().color = SelectedLangColor;
                FrButton.GetComponent<Image>().color = UnSelectedLangColor;
                RusButton.GetComponent<Image>().color = UnSelectedLangColor;
                break;

            case "FR":
                EngButton.GetComponent<Image>().color = UnSelectedLangColor;
                TrButton.GetComponent<Image>().color = UnSelectedLangColor;
                FrButton.GetComponent<Image>().color = SelectedLangColor;
                RusButton.GetComponent<Image>().color = UnSelectedLangColor;
                break;

            case "RU":
                EngButton.GetComponent<Image>().color = UnSelectedLangColor;
                TrButton.GetComponent<Image>().color = UnSelectedLangColor;
                FrButton.GetComponent<Image>().color = UnSelectedLangColor;
                RusButton.GetComponent<Image>().color = SelectedLangColor;
                break;
            default:
                EngButton.GetComponent<Image>().color = SelectedLangColor;
                TrButton.GetComponent<Image>().color = UnSelectedLangColor;
                FrButton.GetComponent<Image>().color = UnSelectedLangColor;
                RusButton.GetComponent<Image>().color = UnSelectedLangColor;
                break;


        }

        ChangeTexts();
    }
    void LevelControl()
    {
        // Keys count from 1 and Levels from 0, so key "Level3" paints Levels[2]; only direct
        // children named "Text" are recoloured.
        for (int i = 1; i <= Levels.Length; i++)
        {
            if (PlayerPrefs.GetInt("Level" + i) == 1)
            {
                completedMissions++;
                Levels[i - 1].GetComponent<Image>().sprite = unlockSprite;

                foreach (Transform Lev in Levels[i - 1].transform)
                {
                    if (Lev.name == "Text")
                    {
                        Lev.GetComponent<Text>().color = LevelTextColor1;

                    }
                }

            }
            else
            {
                Levels[i - 1].GetComponent<Image>().sprite = lockSprite;
                foreach (Transform Lev in Levels[i - 1].transform)
                {
                    if (Lev.name == "Text")
                    {
                        Lev.GetComponent<Text>().color = LevelTextColor2;

                    }
                }

            }
        }
        // Mission 1 is forced open in Start and counted here, so one is subtracted; with keys
        // Level1 to Level4 set the label reads 3.
        CompletedMissionsT.text = (completedMissions - 1).ToString();
    }
    /// <summary>
    /// Clears both status lines after 3.6 seconds, whichever one was written; each call clears at
    /// its own time.
    /// </summary>
    IEnumerator CleanStatus()
    {
        yield return new WaitForSeconds(3.6f);
        GarageStatus.text = string.Empty;
        MissionsStatus.text = string.Empty;


    }

    /// <summary>
    /// Fades over 20 steps of 0.05 alpha. "Close" lowers alpha from its current value and
    /// deactivates the object once alpha is at or below 0 (from 1 that is the last step); any other
    /// type resets alpha to 0, activates the object and raises alpha toward 1. Each step waits at
    /// least one frame, so a fade lasts at least 20 frames.
    /// </summary>
    IEnumerator FadeWindow(string type, CanvasGroup canvasGroup)
    {


        if (type == "Close")
        {

            int waiter = 0;
            while (waiter < 20)
            {
                yield return new WaitForSeconds(0.005f);
                canvasGroup.alpha -= 0.05f;
                if (canvasGroup.alpha <= 0)
                {
                    canvasGroup.gameObject.SetActive(false);


                }
                waiter++;
            }
        }
        else
        { canvasGroup.alpha = 0; canvasGroup.gameObject.SetActive(true); int waiter = 0;
            while (waiter < 20)
            {
                yield return new WaitForSeconds(0.01f);
                canvasGroup.alpha += 0.05f;

                waiter++;
            }
        }



    }
    #region Fly Mob Intertestital




    /// <summary>
    /// Callbacks required by IFlyMobInterstitialListener; each one only logs.
    /// </summary>
    public void Loaded(FlyMobInterstitial interstitial)
    {
        Debug.Log("Loaded");
    }

    public void Failed(FlyMobInterstitial interstitial)
    {
        Debug.Log("Failed");
    }

    public void Shown(FlyMobInterstitial interstitial)
    {
        Debug.Log("Shown");
    }

    public void Clicked(FlyMobInterstitial interstitial)
    {
        Debug.Log("Clicked");
    }

    public void Closed(FlyMobInterstitial interstitial)
    {
        Debug.Log("Closed");
    }

    public void Expired(FlyMobInterstitial interstitial)
    {
        Debug.Log("Expired");
    }

    #endregion


    void ChangeTexts(){
        // LanguageManager must be on the same GameObject as this component.
        gameObject.GetComponent<LanguageManager>().ChangeTexts();
    }
}
