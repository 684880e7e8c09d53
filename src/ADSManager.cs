/*
 * Keeps one object alive across scenes that initializes Unity Ads each time scene 0 loads. Once
 * wantVideo is set, it polls every frame until an ad is ready, shows it, credits MMM through
 * AddVideoEarnings and clears the flag.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class ADSManager : MonoBehaviour {
	
	[HideInInspector]
	public bool wantVideo;
	public MainMenuManager MMM;

	void Start () 
	{
		DontDestroyOnLoad(transform.gameObject);
		if (Application.loadedLevel == 0) {
			InitializeAds ();
		}
	}

	public void OnLevelWasLoaded(int level)
	{
		if (Application.loadedLevel == 0) {
			InitializeAds ();
		} 
	}

	void InitializeAds()
	{
		Debug.Log ("ww");
		Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID", false);
	}

	public void CreateInterstital()
	{
	}

	void Update()
	{

		if (wantVideo == true) {
			Debug.Log ("a");
			if (Advertisement.isReady ()) {
				Debug.Log ("b");
				Advertisement.Show ();
				MMM.AddVideoEarnings ();

				InitializeAds ();
				Debug.Log ("c");
				// Clearing the flag here stops later frames from showing another ad and crediting
				// the earnings again.
				wantVideo = false;
			}
		}
	}
}
