/*
 * Handles mode selection: each button turns on the Loading overlay, then loads a scene by build
 * index (4 endless, 5 single lap, 3 levels, 1 back), and Start caches then shows a Chartboost
 * interstitial.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using ChartboostSDK;

public class ModeSelection : MonoBehaviour {

    public GameObject Loading;

	// Use this for initialization
	void Start () {

        Chartboost.cacheInterstitial(CBLocation.Default);
        Chartboost.showInterstitial(CBLocation.Default);

    }
	
	// Update is called once per frame
	void Update () {
		
	}

    public void EndlessButton()
    {
        Loading.SetActive(true);
        Application.LoadLevel(4);
    }

    public void SingleLap()
    {
        Loading.SetActive(true);
        Application.LoadLevel(5);
    }

    public void GoToLevels()
    {
        Loading.SetActive(true);
        Application.LoadLevel(3);
    }


    public void BackButton()
    {
        Loading.SetActive(true);
        Application.LoadLevel(1);
    }
}
