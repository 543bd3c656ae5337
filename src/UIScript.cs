/*
 * Runs the in-race UI: Start shows a Chartboost interstitial, and Update polls the Success and
 * failed preferences each frame, clearing the flag and setting GameOverAd before opening the
 * matching dialog. PauseButton sets timeScale to 0, and ResumeButton, RestartButton and HomeButton
 * set it back to 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using ChartboostSDK;

public class UIScript : MonoBehaviour {

    public GameObject PauseDialogue;
    public GameObject SuccessDia;
    public GameObject FailedDia;
    public GameObject Controlls;

    // Use this for initialization
    void Start () {

        Chartboost.cacheInterstitial(CBLocation.Default);
        Chartboost.showInterstitial(CBLocation.Default);


    }
	
	// Update is called once per frame
	void Update () {
        if (PlayerPrefs.GetInt("Success") == 1)
        {
            PlayerPrefs.SetInt("GameOverAd", 1);
            // Resetting the flag to 0 here keeps the dialog from being reopened on the next frame.
            PlayerPrefs.SetInt("Success",0);
            Dia_Success();
        }

        if (PlayerPrefs.GetInt("failed") == 1)
        {
            PlayerPrefs.SetInt("GameOverAd", 1);
            PlayerPrefs.SetInt("failed", 0);
            Dia_Failed();
        }
        
	}

    public void PauseButton()
    {
        PlayerPrefs.SetInt("Pause", 1);
        // Freezing timeScale stops time-scaled movement until another handler restores it to 1.
        Time.timeScale = 0;
        PauseDialogue.SetActive(true);
    }

    public void ResumeButton()
    {
        
            Time.timeScale = 1;
            PauseDialogue.SetActive(false);
    }

    public void RestartButton()
    {
        Time.timeScale = 1;
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }

    public void HomeButton()
    {
        Time.timeScale = 1;
        SceneManager.LoadScene(0);
    }

    public void NextButton()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
    }

    public void Dia_Success()
    {
        // Takes the unlock count as the loaded build index minus 4, so scene 7 gives 3; the stored
        // value is only raised, never lowered.
        if(PlayerPrefs.GetInt("unlockedLevels") < (Application.loadedLevel - 4))
        {
            PlayerPrefs.SetInt("unlockedLevels", Application.loadedLevel - 4);
        }

        PlayerPrefs.SetInt("TotalEarning", PlayerPrefs.GetInt("TotalEarning") + 2000);

        Controlls.SetActive(false);

        SuccessDia.SetActive(true);
    }

    public void Dia_Failed()
    {
        Controlls.SetActive(false);
        FailedDia.SetActive(true);
    }
}
