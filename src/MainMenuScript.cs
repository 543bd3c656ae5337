/*
 * Drives the main menu: Start caches and then shows a Chartboost interstitial, and the public
 * methods act as button handlers that load scene 1 behind a loading overlay, open store pages, or
 * run an exit confirmation.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using ChartboostSDK;

public class MainMenuScript : MonoBehaviour {

    public GameObject ExitDia;
    public GameObject[] buttons;
    public GameObject loading;


    // Use this for initialization
    void Start () {

        Chartboost.cacheInterstitial (CBLocation.MainMenu);
        Chartboost.showInterstitial(CBLocation.MainMenu);
    }
	
	// Update is called once per frame
	void Update () {
		
	}


    public void RacButton()
    {
        loading.SetActive(true);
        Application.LoadLevel(1);
    }


    public void moreGames()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=ExampleGameStudio");
    }

    public void RateUs()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.racing.game");
    }


    public void Exit()
    {
        // Hides every entry of buttons so only the exit dialog stays clickable; exitNoButton
        // reactivates the same array to undo this.
        for (int i = 0; i < buttons.Length; i++)
        {
            buttons[i].SetActive(false);
        }

        PlayerPrefs.SetInt("Pause", 1);
        ExitDia.SetActive(true);
    }

    public void exitYesButton()
    {
        Application.Quit();
    }

    public void exitNoButton()
    {
        for (int i = 0; i < buttons.Length; i++)
        {
            buttons[i].SetActive(true);
        }
        ExitDia.SetActive(false);
    }
}
