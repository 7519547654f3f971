/*
 * Handles the in-race buttons and scene setup for the single race, tournament and knockout scenes.
 * On Start it shows the car picked by the saved "CarSelected" value and applies the saved
 * "Control" steering mode to RCC_Settings. The next, retry and home buttons reset state and load
 * another scene; the tournament and knockout paths clear "CompetitatorCars" to 0. The next buttons
 * also set a static flag that outlives the scene load. Pause and resume slow down or restore
 * Time.timeScale, hide or show the PlayUI child of MainCanvas, and mute or restore sound.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;


public class playUI : MonoBehaviour
{ 
    /// <summary>
    /// Static flags keep their values across scene loads. The next buttons set them just before
    /// loading MainMenu, and nothing in this class clears them.
    /// </summary>
    public static bool IsNextLevel = false;
    public static bool IsNextLevelTornament;
    public static bool IsNextLevelKnockOut;
    public static bool IsTenLevelComleted;
    public static bool IsFiveKnockComleted;

    public GameObject LevelCompletePanel, LevelPausePanel,LevelFailedPanel;
    public GameObject MainCanvas;
    public GameObject Monster, AvengerRace, Bullet350, Forcez, Dfire;

   public static playUI Instance { get; set; }
    void Awake()
    {
        // Requests the top banner as soon as the scene wakes, so AdsManager.Instance must already
        // exist here.
        AdsManager.Instance.ShowBannerAtTop();

    }

    void Start()
    {
        CheckPlayer();
        ChangeCont();
    }

    void ChangeCont()
    {
        // Control 1 selects the on-screen steering wheel, 2 the accelerometer and 0 neither. Any
        // other value leaves RCC_Settings unchanged.
        if (PlayerPrefs.GetInt("Control") == 1)
        {
            RCC_Settings.Instance.useSteeringWheelForSteering = true;
            RCC_Settings.Instance.useAccelerometerForSteering = false;
        }
        else if (PlayerPrefs.GetInt("Control") == 0)
        {
            RCC_Settings.Instance.useSteeringWheelForSteering = false;
            RCC_Settings.Instance.useAccelerometerForSteering = false;
        }
        else if (PlayerPrefs.GetInt("Control") == 2)
        {
            RCC_Settings.Instance.useAccelerometerForSteering = true;
            RCC_Settings.Instance.useSteeringWheelForSteering = false;
        }
    }

    void CheckPlayer()
    {
        // CarSelected 0 to 4 maps to AvengerRace, Dfire, Forcez, Bullet350 and Monster, and each
        // case leaves exactly one of the five active. Other values keep the scene's own setup.
        if (PlayerPrefs.GetInt("CarSelected") == 0)
        {
            Monster.SetActive(false);
            AvengerRace.SetActive(true);
            Dfire.SetActive(false);
            Bullet350.SetActive(false);
            Forcez.SetActive(false);
        }
        else if (PlayerPrefs.GetInt("CarSelected") == 1)
        {
            Monster.SetActive(false);
            AvengerRace.SetActive(false);
            Dfire.SetActive(true);
            Bullet350.SetActive(false);
            Forcez.SetActive(false);
        }
        else if (PlayerPrefs.GetInt("CarSelected") == 2)
        {
            Monster.SetActive(false);
            AvengerRace.SetActive(false);
            Dfire.SetActive(false);
            Bullet350.SetActive(false);
            Forcez.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("CarSelected") == 3)
        {
            Monster.SetActive(false);
            AvengerRace.SetActive(false);
            Dfire.SetActive(false);
            Bullet350.SetActive(true);
            Forcez.SetActive(false);
        }
        else if (PlayerPrefs.GetInt("CarSelected") == 4)
        {


            Monster.SetActive(true);
            AvengerRace.SetActive(false);
            Dfire.SetActive(false);
            Bullet350.SetActive(false);
            Forcez.SetActive(false);

        }
    }

    public void OnClickNextFive()
    {
        IsFiveKnockComleted = true;
        AdsManager.Instance.ShowBannerAtTop();
        AdsManager.Instance.nativeadddestroy();
        SceneManager.LoadScene("MainMenu");
    }

    public void OnClickNext()
    {
        IsNextLevel = true;
        AdsManager.Instance.ShowBannerAtTop();
        AdsManager.Instance.nativeadddestroy();
        SceneManager.LoadScene("MainMenu");
    }

    public void OnClickNextTen()
    {
        IsTenLevelComleted = true;
        AdsManager.Instance.ShowBannerAtTop();
        AdsManager.Instance.nativeadddestroy();
        SceneManager.LoadScene("MainMenu");
    }

    public void OnClickNextTornament()
    {
        // Cleared so that the next tournament's level 5 check in PlayerControllerTornament starts
        // from 0 instead of a previous result.
        PlayerPrefs.SetInt("CompetitatorCars", 0);
        IsNextLevelTornament = true;
        AdsManager.Instance.ShowBannerAtTop();
        AdsManager.Instance.nativeadddestroy();
        SceneManager.LoadScene("MainMenu");

    }
    public void OnClickNextKnockOut()
    {
        PlayerPrefs.SetInt("CompetitatorCars", 0);
        IsNextLevelKnockOut = true;
        AdsManager.Instance.ShowBannerAtTop();
        AdsManager.Instance.nativeadddestroy();
        SceneManager.LoadScene("MainMenu");

    }

    public void OnRetryButton()
    {
        // Time.timeScale survives a scene load, so it is reset here in case retry is pressed while
        // the game is paused.
        Time.timeScale = 1f;
        AdsManager.Instance.ShowBannerAtTop();
        AdsManager.Instance.nativeadddestroy();
        SceneManager.LoadScene("SingleRace");
    }

    public void OnRetryButtonTornament()
    {
        PlayerPrefs.SetInt("CompetitatorCars", 0);
        Time.timeScale = 1f;
        AdsManager.Instance.ShowBannerAtTop();
        AdsManager.Instance.nativeadddestroy();
        SceneManager.LoadScene("TornamentScene");
    }
    public void OnRetryButtonKnockOut()
    {
        PlayerPrefs.SetInt("CompetitatorCars", 0);
        Time.timeScale = 1f;
        AdsManager.Instance.ShowBannerAtTop();
        AdsManager.Instance.nativeadddestroy();
        SceneManager.LoadScene("KnockOut");
    }

    public void OnBackButtonTornament()
    {

        Time.timeScale = 1f;
        // Opens the failed panel without taking a life; the tournament's Floor trigger is what
        // costs one.
        LevelFailedPanel.SetActive(true);
    }

    public void OnBackButtonKnockOut()
    {

        Time.timeScale = 1f;
        LevelFailedPanel.SetActive(true);
    }

    public void OnPauseButton()
    {
        // A scale of 0.001 nearly stops the race. OnResumeButton restores it to 1 and brings back
        // the sound.
        Time.timeScale = 0.001f;
        LevelPausePanel.SetActive(true);
        MainCanvas.transform.Find("PlayUI").gameObject.SetActive(false);
        AudioListener.volume = 0;

    }

    public void OnResumeButton()
    {
        LevelPausePanel.SetActive(false);
        MainCanvas.transform.Find("PlayUI").gameObject.SetActive(true);
        Time.timeScale = 1f;
        AdsManager.Instance.ShowBannerAtTop();
        AdsManager.Instance.nativeadddestroy();
        AudioListener.volume = 1;
    }

    public void OnHomeButton()
    {
        PlayerPrefs.SetInt("CompetitatorCars", 0);
        Time.timeScale = 1f;
        // Goes to the Loading scene and, unlike the other exits, makes no AdsManager calls.
        SceneManager.LoadScene("Loading");
    }

}
