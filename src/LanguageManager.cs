/*
 * Fills UI Text labels with localized strings from the LanguageSystem on the same GameObject,
 * which Awake caches. Start fills the level labels in every scene but 0. In scene 0, ChangeTexts
 * has to be called from elsewhere.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
public class LanguageManager : MonoBehaviour {
	
	LanguageSystem languageSystem;
	/// <summary>
	/// Holds the main-menu labels. Each array holds several Texts that all get the same key.
	/// </summary>
	[System.Serializable]
	public class MainMenu
	{
		public Text MissionsCompletedT,GarageT,ShareFacebookT,WatchVideoT,LanguageT,PriceT,LoadingT;
		public Text[] Back,FreeMoneyT,MoneyT,MissionsT,SettingsT;
	}
	[System.Serializable]
	public class Level
	{
		public Text PausedT,RestartT,ResumeT,MissionCompletedT,TimeT,EarningsT,NextT,LoadingT;
		public Text[] MainMenuT;
	}
	public MainMenu mainMenu;
	public Level level;

	void Awake ()
	{
		languageSystem = this.gameObject.GetComponent<LanguageSystem> ();	
	}

	void Start () 
	{
		if (Application.loadedLevel != 0) {
			ChangeTexts ();
		} 
	}

	/// <summary>
	/// The scene index picks which group to fill. Every field of that group must be assigned, or
	/// the assignment throws. Each takeData call re-reads the saved language, so a language change
	/// shows on the next call.
	/// </summary>
	public void ChangeTexts()
	{
		if (Application.loadedLevel == 0) {
			// Only this label gets " :" appended, so the count that follows reads as a value.
			mainMenu.MissionsCompletedT.text = languageSystem.takeData ("MISSIONS_COMPLETED")+" :";
			mainMenu.GarageT.text = languageSystem.takeData ("GARAGE");
			mainMenu.ShareFacebookT.text = languageSystem.takeData ("SHARE_ON_FACEBOOK");
			mainMenu.WatchVideoT.text = languageSystem.takeData ("WATCH_VIDEO");
			mainMenu.LanguageT.text = languageSystem.takeData ("LANGUAGE");
			mainMenu.PriceT.text = languageSystem.takeData ("PRICE");
			mainMenu.LoadingT.text = languageSystem.takeData ("LOADING");

			foreach (Text backT in mainMenu.Back) {
				backT.text = languageSystem.takeData ("BACK");
			}
			foreach (Text freeMoneyT in mainMenu.FreeMoneyT) {
				freeMoneyT.text = languageSystem.takeData ("FREE_MONEY");
			}
			foreach (Text moneyT in mainMenu.MoneyT) {
				moneyT.text = languageSystem.takeData ("MONEY");
			}
			foreach (Text missionT in mainMenu.MissionsT) {
				missionT.text = languageSystem.takeData ("MISSIONS");
			}
			foreach (Text settingsT in mainMenu.SettingsT) {
				settingsT.text = languageSystem.takeData ("SETTINGS");
			}
		} else {
			level.PausedT.text = languageSystem.takeData ("PAUSED");
			level.RestartT.text = languageSystem.takeData ("RESTART");
			level.ResumeT.text = languageSystem.takeData ("RESUME");
			level.MissionCompletedT.text = languageSystem.takeData ("MISSION_COMPLETED");
			level.TimeT.text = languageSystem.takeData ("TIME");
			level.EarningsT.text = languageSystem.takeData ("EARNINGS");
			level.NextT.text = languageSystem.takeData ("NEXT");
			level.LoadingT.text = languageSystem.takeData ("LOADING");

			foreach (Text mainMenuT in level.MainMenuT) {
				mainMenuT.text = languageSystem.takeData ("MAIN_MENU");
			}

		}
	}
}
