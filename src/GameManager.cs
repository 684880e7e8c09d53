/*
 * Runs one level scene. It activates the truck chosen in PlayerPrefs, points the camera at it and
 * finds that truck's horn audio. It also handles pause, resume, restart and exit, and moves on to
 * the next level. Start creates a FlyMob interstitial with this object as listener, and the
 * navigation paths and the start of the horn call Show then Load on it. The listener callbacks
 * only print. Whether the player may go past certain scenes depends on which truck keys are set.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class GameManager : MonoBehaviour, IFlyMobInterstitialListener
{
    FlyMobInterstitial flyMobInterstitial;
	public AudioSource HornAudioSorce;
	public RCCUIController HornButton;
	public RCCCarCamera Camera;
	public GameObject Loading,Pause,PlayerUI;
	/// <summary>
	/// Passed to the FlyMobInterstitial constructor in Start, so a change after Start has no
	/// effect.
	/// </summary>
	public int zoneId = 0;
	/// <summary>
	/// True means no fade is pending. Update starts muteHornAudio only when this is false and the
	/// button is up, and the coroutine sets it true at once, so one release starts one fade.
	/// </summary>
	bool hornReleased = true;
	public List<GameObject> Trucks = new List<GameObject>();

	void Start()
	{
        flyMobInterstitial = new FlyMobInterstitial(zoneId);
        flyMobInterstitial.AddListener(this);
        flyMobInterstitial.Load();
        
		// Key i maps to Trucks[i - 1], so "Truck3isSelected" = 1 activates Trucks[2]. If several
		// keys are 1, the last one becomes the camera target.
		for (int i = 0; i < 6; i++) {
			if (PlayerPrefs.GetInt ("Truck" + i + "isSelected") == 1) {
				Trucks [i - 1].SetActive (true);
				Camera.playerCar = Trucks [i - 1].transform;
				ChangeVehicle ();
			}
		}
	}


    // Called when an ad request has successfully loaded.
    public void Loaded(FlyMobInterstitial interstitial)
    {
        MonoBehaviour.print("Loaded");
    }

    // Called when an ad request failed to load.
    public void Failed(FlyMobInterstitial interstitial)
    {
        MonoBehaviour.print("Failed");
    }

    // Called when the interstitial ad is clicked.
    public void Clicked(FlyMobInterstitial interstitial)
    {
        MonoBehaviour.print("Clicked");
    }

    // Called when the interstitial ad is shown.
    public void Shown(FlyMobInterstitial interstitial)
    {
        MonoBehaviour.print("Shown");
    }

    // Called when the interstitial ad is closed.
    public void Closed(FlyMobInterstitial interstitial)
    {
        MonoBehaviour.print("Closed");
    }

    public void Expired(FlyMobInterstitial interstitial)
    {
        MonoBehaviour.print("Expired");
    }

	public void ChangeVehicle()
	{
		// Only direct children of the camera target are searched for "HornAudio". If none matches,
		// HornAudioSorce keeps its earlier value.
		foreach (Transform child in Camera.playerCar) {
			if (child.name == "HornAudio") {
				HornAudioSorce = child.GetComponent<AudioSource> ();
			}
		}
	}

	/// <summary>
	/// "open" freezes time and shows the pause panel, "resume" undoes that, "restart" reloads the
	/// current scene, and any other string loads scene 0. Time.timeScale is global, so it is set
	/// back to 1 before each load.
	/// </summary>
	public void PauseB(string type)
	{
        flyMobInterstitial.Show();
        flyMobInterstitial.Load();
        if (type == "open")
        {
			PlayerUI.SetActive (false);
			Pause.SetActive (true);
			// muteHornAudio waits in scaled time, so a fade running when the game pauses holds
			// until resume.
			Time.timeScale = 0;

        } else if (type == "resume")
        {
            flyMobInterstitial.Show();
            flyMobInterstitial.Load();
            PlayerUI.SetActive (true);
			Pause.SetActive (false);
			Time.timeScale = 1;

        } else if (type == "restart")
        {
            flyMobInterstitial.Show();
            flyMobInterstitial.Load();
            Time.timeScale = 1;
			Application.LoadLevel (Application.loadedLevel);

        } else
        {
			Time.timeScale = 1;
			Application.LoadLevel (0);
		}
	}

	void Update()
	{
		// Escape loads the scene named "freegame" from any state, with timeScale reset first so
		// that scene does not start frozen.
		if (Input.GetKeyUp (KeyCode.Escape)) {
            flyMobInterstitial.Show();
            flyMobInterstitial.Load();
            Time.timeScale = 1;
            Application.LoadLevel("freegame");
		}



		if (HornButton) {
			if (HornButton.pressing) {
				// Setting volume back to 1 on every held frame undoes a fade that had partly run.
				HornAudioSorce.volume = 1;
				if (!HornAudioSorce.isPlaying) {
                    flyMobInterstitial.Show();
                    flyMobInterstitial.Load();
                    HornAudioSorce.loop = true;
					HornAudioSorce.Play ();
				}
				// While the button is held, hornReleased is false; on release a fade is started.
				hornReleased = false;
			} else {
				if (hornReleased == false) {
					StartCoroutine (muteHornAudio ());
				}
			}
		}
	}

	public void MainMenuButton()
	{
		Loading.SetActive (true);
		Time.timeScale = 1;
        Application.LoadLevel(0);
        flyMobInterstitial.Show();
        flyMobInterstitial.Load();

    }

	public void NextButton()
	{		
		Loading.SetActive (true);
		Time.timeScale = 1;
        flyMobInterstitial.Show();
        flyMobInterstitial.Load();

        // Scenes 6, 12, 20 and 25 are gates: going on needs truck key 2–5, 3–5, 4–5 or 5 set. For
        // example, at scene 12 with only Truck2 set, scene 0 loads. Scene 30 always returns to 0,
        // and any other scene loads index + 1.
        if (Application.loadedLevel == 6) {
			if (PlayerPrefs.GetInt ("Truck" + 2 + "isSelected") == 1||PlayerPrefs.GetInt ("Truck" + 3 + "isSelected") == 1||PlayerPrefs.GetInt ("Truck" + 4 + "isSelected") == 1||PlayerPrefs.GetInt ("Truck" + 5 + "isSelected") == 1) {
				Application.LoadLevel (Application.loadedLevel + 1);
			} else {
				Application.LoadLevel (0);

			}
		} else if (Application.loadedLevel == 12 ) {
			if (PlayerPrefs.GetInt ("Truck" + 3 + "isSelected") == 1||PlayerPrefs.GetInt ("Truck" + 4 + "isSelected") == 1||PlayerPrefs.GetInt ("Truck" + 5 + "isSelected") == 1) {
				Application.LoadLevel (Application.loadedLevel + 1);
			} else {
				Application.LoadLevel (0);

			}
		} else if (Application.loadedLevel == 20 ) {
			if (PlayerPrefs.GetInt ("Truck" + 4 + "isSelected") == 1||PlayerPrefs.GetInt ("Truck" + 5 + "isSelected") == 1) {
				Application.LoadLevel (Application.loadedLevel + 1);
			} else {
				Application.LoadLevel (0);

			}

		} else if (Application.loadedLevel == 25) {
			if ( PlayerPrefs.GetInt ("Truck" + 5 + "isSelected") == 1) {
				Application.LoadLevel (Application.loadedLevel + 1);
			} else {
				Application.LoadLevel (0);

			}
		} else if (Application.loadedLevel == 30) {
			Application.LoadLevel (0);
		}else
			Application.LoadLevel (Application.loadedLevel + 1);
	}

	IEnumerator muteHornAudio()
	{
		// Ten steps of 0.1 take the volume from 1 to 0 over about 0.09 s of scaled time. The last
		// step stops the loop and restores volume 1 for the next press. A press during the fade
		// clears hornReleased and ends the fade.
		hornReleased = true;
		for (int i = 0; i < 10; i++) {
			yield return new WaitForSeconds (0.0089f);
			if (!hornReleased) yield break;
			HornAudioSorce.volume -= 0.1f;
			if (i == 9) {
				HornAudioSorce.loop = false;
				HornAudioSorce.Stop ();
				HornAudioSorce.volume = 1;
			}
		}
	}
}
