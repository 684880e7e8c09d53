/*
 * Keeps the player's money in a static total saved under the "MainMoney" key; Start loads it and
 * hands its two labels to static fields so the static MoneyAddRemove can refresh them when scene
 * index 0 is loaded.
 */
using UnityEngine;
using UnityEngine.UI;

public class MoneySystem : MonoBehaviour {
	    public static int MainMoney;
	    public Text MainMoneyT1;
	    public Text MainMoneyT2;

	    public static Text MainMoneyTS1, MainMoneyTS2;

	    void Start()
	    {
	        MainMoney = PlayerPrefs.GetInt("MainMoney");
	        MainMoneyT1.text = "$" + MainMoney;
	        MainMoneyTS1 = MainMoneyT1;
	        MainMoneyT2.text = "$" + MainMoney;
	        MainMoneyTS2 = MainMoneyT2;
	    }
	    public static void MoneyAddRemove(int Amount)
	    {
	        // Rereads the saved value before adding, so a negative Amount spends: 3000 plus -2000
	        // stores 1000.
	        MainMoney = PlayerPrefs.GetInt("MainMoney") + Amount;
	        PlayerPrefs.SetInt("MainMoney", MainMoney);
	        if (Application.loadedLevel == 0)
	        {

	            MainMoneyTS1.text = "$" + MainMoney;
	            MainMoneyTS2.text = "$" + MainMoney;


	        }
	    }
	}
