/*
 * Runs a level-select screen: on start it resets saved values and game speed, then unlocks buttons
 * up to the saved progress. Handlers store a chosen level, load scenes by build index behind a
 * loading overlay, and swap two button pages.
 */
using UnityEngine;
using UnityEngine.UI;

public class Exc_LevelSelection : MonoBehaviour {

    public GameObject Levelpage1;
    public GameObject Levelpage2;
    public int totalLevels;
    int unlockedLevels;
    public GameObject loading;
    public Sprite newImage;
    public Button[] levels;

    void Start () {
        PlayerPrefs.SetInt("Level", 1);
        PlayerPrefs.SetInt("GameOverAd", 1);
        Time.timeScale = 1;
        if (PlayerPrefs.GetInt("unlockedLevels") <= totalLevels)
        {
            unlockedLevels = PlayerPrefs.GetInt("unlockedLevels");
        }
        else
        {
            unlockedLevels = totalLevels;
        }
        Debug.Log(unlockedLevels);
        // Buttons with index up to and including the clamped count are enabled, so a saved value
        // of 2 opens buttons 0, 1 and 2, and an unset key reads as 0 and opens only the first.
        for (int i = 0; i < levels.Length; i++) {
            if (i <= unlockedLevels)
            {
                levels[i].GetComponent<Image>().sprite = newImage;
                levels[i].enabled = true;
            }
        }
    }

    void Update () {
		
	}
	public void OpenLevel(int i)
	{
        loading.SetActive(true);
		Application.LoadLevel(i);
	}
    public void OpenLevelb(int a)
    {
        PlayerPrefs.SetInt("Level", a);
    }

    public void ButtonBack()
    {
        Application.LoadLevel(2);
    }

    public void RightButton()
    {
        Levelpage2.SetActive(true);
        Levelpage1.SetActive(false);
    }

    public void LeftButton()
    {
        Levelpage1.SetActive(true);
        Levelpage2.SetActive(false);
    }
}
