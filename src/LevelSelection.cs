using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
#if UNITY_EDITOR
using UnityEditor;
#endif
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class LevelSelection : MonoBehaviour
{

    public GameObject MainPanel;
    public GameObject LevelPanelSingleRace;
    public GameObject LoadingPanel;
    public GameObject NoEnoughLives;
    public GameObject BessPanel;
    public GameObject PachasPanel;
    public GameObject SettingPanel;
    public GameObject ModePanel;
    public GameObject QuitPanel;
    public GameObject CarSelectionPanel;
    public GameObject AcchivementsPanel;
    public GameObject LevelPanelTournament;
    public GameObject LevelPanelKnockOut;
    public GameObject FreeCoinPanel;
    public GameObject PaidCoinPanel;
    public GameObject NoCoinsPanel;
    public GameObject LivesPanel;
    public GameObject NextButton;
    public GameObject LockImage;
    public GameObject BessHazar;
    public GameObject TeesHazar;
    public GameObject ChaleesHazar;
    public GameObject PachasHazar;
    public GameObject TeesBuyButton;
    public GameObject ChaleesBuyButton;
    public GameObject BeesBuyButton;
    public GameObject PachasBuyButton;
    public Button TornamentButton;
    public Button KnockOutbutton;
    public Button[] b;
    public Button[] TornamentButtons;
    public Button[] KnockOutButtons;
    public GameObject Touch;
    public GameObject Tilt;
    public GameObject Steering;
    public GameObject Monster;
    public GameObject AvengerRace;
    public GameObject Bullet350;
    public GameObject ForceZ;
    public GameObject DfireCar;
    public Text CashText;
    public Text LivesText;
    public GameObject LivesWindow;
    public GameObject CashWindow;
    public Text Counter1;
    public Text Counter2;
    public Text Counter3;
    public Text Counter4;
    public Text Counter5;
    public Text Counter6;
   
    public static LevelSelection Instance { get; set; }

    private void Awake()
	{
		Time.timeScale = 1;
		MainPanel.SetActive(true);
		AdsManager.Instance.nativeadd();
		if (playUI.IsTenLevelComleted == true)
		{
			MainPanel.SetActive(false);
			CashWindow.SetActive(true);
			LivesWindow.SetActive(true);
			ModePanel.SetActive(true);
			AdsManager.Instance.ShowBannerAtTop();
			AdsManager.Instance.nativeadddestroy();
		}
		if (playUI.IsFiveKnockComleted == true)
		{
			MainPanel.SetActive(false);
			CashWindow.SetActive(true);
			LivesWindow.SetActive(true);
			ModePanel.SetActive(true);
			AdsManager.Instance.ShowBannerAtTop();
			AdsManager.Instance.nativeadddestroy();
		}
		if (playUI.IsNextLevel == true)
        {
            MainPanel.SetActive(false);
            CashWindow.SetActive(true);
            LivesWindow.SetActive(true);
            LevelPanelSingleRace.SetActive(true);
            playUI.IsNextLevel = false;
			AdsManager.Instance.ShowBannerAtTop();
			AdsManager.Instance.nativeadddestroy();

		}
		if (PlayerPrefs.GetInt("Level") == 1 && PlayerPrefs.GetInt("MissionCheck") == 0)
        {
            PlayerPrefs.SetInt("MissionCheck", 1);
        }
        for (int a = 1; a < b.Length; a++)
        {
            if (a < PlayerPrefs.GetInt("MissionCheck"))
            {
                b[a].transform.Find("lockimage").gameObject.SetActive(false);
                b[a].interactable = true;

            }
            else
            {
                b[a].interactable = false;
            }
        }
       

        if (playUI.IsNextLevelKnockOut == true)
        {
            MainPanel.SetActive(false);
            CashWindow.SetActive(true);
            LivesWindow.SetActive(true);
            LevelPanelKnockOut.SetActive(true);
            playUI.IsNextLevelKnockOut = false;
			AdsManager.Instance.ShowBannerAtTop();
			AdsManager.Instance.nativeadddestroy();
		}
		if (PlayerPrefs.GetInt("LevelKnockOut") == 1 && PlayerPrefs.GetInt("MissionCheckKnockOut") == 0)
		{
			PlayerPrefs.SetInt("MissionCheckKnockOut", 1);
		}
		for (int a = 1; a < KnockOutButtons.Length; a++)
        {
            if (a < PlayerPrefs.GetInt("MissionCheckKnockOut"))
            {
                KnockOutButtons[a].transform.Find("lockimage").gameObject.SetActive(false);
                KnockOutButtons[a].interactable = true;
                
            }
            else
            {
                KnockOutButtons[a].interactable = false;
            }
        }
		if (PlayerPrefs.GetInt("LevelTornament") == 1 && PlayerPrefs.GetInt("MissionCheckTornament") == 0)
		{
			PlayerPrefs.SetInt("MissionCheckTornament", 1);
		}
		if (playUI.IsNextLevelTornament == true)
        {
            MainPanel.SetActive(false);
            CashWindow.SetActive(true);
            LivesWindow.SetActive(true);
            LevelPanelTournament.SetActive(true);
            playUI.IsNextLevelTornament = false;
			AdsManager.Instance.ShowBannerAtTop();
			AdsManager.Instance.nativeadddestroy();
		}
		for (int a = 1; a < TornamentButtons.Length; a++)
        {
            if (a < PlayerPrefs.GetInt("MissionCheckTornament"))
            {
                TornamentButtons[a].transform.Find("lockimage").gameObject.SetActive(false);
                TornamentButtons[a].interactable = true;

            }
            else
            {
                TornamentButtons[a].interactable = false;
            }
        }
       

    }
    

#region FirstTime
    void FirstTime()
    {
        if (PlayerPrefs.GetInt("F") == 0)
        {
            PlayerPrefs.SetInt("Cash", 250);
            PlayerPrefs.SetInt("Live", 5);
            PlayerPrefs.SetInt("F", 1);
        }

    }
	#endregion


	void Start()
	{
		FirstTime();
		CashText.text = PlayerPrefs.GetInt("Cash", 0).ToString();
		LivesText.text = PlayerPrefs.GetInt("Live", 0).ToString();
	}

#region OnPlayButton
	public void OnPlaybutton()
    {
        MainPanel.SetActive(false);
        CarSelectionPanel.SetActive(true);
        CashWindow.SetActive(true);
        LivesWindow.SetActive(true);
		AdsManager.Instance.ShowBannerAtTop();
		AdsManager.Instance.nativeadddestroy();
	}
	#endregion

	#region RateUsMoreByDEv
	public void OnMoreByDev()
	{
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example%20Studio");

	}
        
    public void RateUs()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.racinggame");
    }
    #endregion

    #region Exitbutton
    public void OnExitbutton()
    {
        MainPanel.SetActive(false);
        QuitPanel.SetActive(true);
		AdsManager.Instance.ShowBannerAtTop();
		AdsManager.Instance.nativeadddestroy();
        AdsManager.Instance.ShowInterstitial();
	}
    #endregion

    #region Settingbutton
    public void OnSettingPanelOnbutton()
    {
        SettingPanel.SetActive(true);
        MainPanel.SetActive(false);
		AdsManager.Instance.ShowBannerAtTop();
		AdsManager.Instance.nativeadddestroy();
    }
    #endregion

    #region CarSelection
    public void OnBikeSelect()
    {
        if (GameObject.Find("Monster"))
        {
            Monster.SetActive(false);
            AvengerRace.SetActive(true);
            DfireCar.SetActive(false);
            ForceZ.SetActive(false);
            Bullet350.SetActive(false);
            PlayerPrefs.SetInt("CarSelected", 0);

            NextButton.SetActive(true);
            ChaleesHazar.SetActive(false);
            ChaleesBuyButton.SetActive(false);
            PachasHazar.SetActive(false);
            PachasBuyButton.SetActive(false);
            LockImage.SetActive(false);

        }
        else if (GameObject.Find("AvengerRace"))
        {
            Monster.SetActive(false);
            AvengerRace.SetActive(false);
            DfireCar.SetActive(true);
            ForceZ.SetActive(false);
            Bullet350.SetActive(false);
            PlayerPrefs.SetInt("CarSelected", 1);

            if (PlayerPrefs.GetInt("Bees") == 0)
            {
                NextButton.SetActive(false);
                BeesBuyButton.SetActive(true);
                BessHazar.SetActive(true);
                LockImage.SetActive(true);

            }
            else if (PlayerPrefs.GetInt("Bees") == 1)
            {
                NextButton.SetActive(true);

            }

        }
        else if (GameObject.Find("DfireCar"))
        {
            Monster.SetActive(false);
            AvengerRace.SetActive(false);
            DfireCar.SetActive(false);
            ForceZ.SetActive(true);
            Bullet350.SetActive(false);
            PlayerPrefs.SetInt("CarSelected", 2);

            if (PlayerPrefs.GetInt("Tees") == 0)
            {
                TeesHazar.SetActive(true);
                TeesBuyButton.SetActive(true);
                LockImage.SetActive(true);
                NextButton.SetActive(false);
                BeesBuyButton.SetActive(false);
                BessHazar.SetActive(false);

            }
            else if (PlayerPrefs.GetInt("Tees") == 1)
            {
                NextButton.SetActive(true);
                LockImage.SetActive(false);
                BeesBuyButton.SetActive(false);
                BessHazar.SetActive(false);

            }

        }
        else if (GameObject.Find("ForceZ"))
        {
            Monster.SetActive(false);
            AvengerRace.SetActive(false);
            DfireCar.SetActive(false);
            ForceZ.SetActive(false);
            Bullet350.SetActive(true);
            PlayerPrefs.SetInt("CarSelected", 3);

            if (PlayerPrefs.GetInt("Chalees") == 0)
            {
                ChaleesHazar.SetActive(true);
                ChaleesBuyButton.SetActive(true);
                LockImage.SetActive(true);
                NextButton.SetActive(false);
                TeesBuyButton.SetActive(false);
                TeesHazar.SetActive(false);

            }
            else if (PlayerPrefs.GetInt("Chalees") == 1)
            {
                NextButton.SetActive(true);
                LockImage.SetActive(false);
                TeesBuyButton.SetActive(false);
                TeesHazar.SetActive(false);

            }

        }
        else if (GameObject.Find("Bullet350"))
        {
            Monster.SetActive(true);
            AvengerRace.SetActive(false);
            DfireCar.SetActive(false);
            ForceZ.SetActive(false);
            Bullet350.SetActive(false);
            PlayerPrefs.SetInt("CarSelected", 4);

            if (PlayerPrefs.GetInt("Pachas") == 0)
            {
                PachasHazar.SetActive(true);
                PachasBuyButton.SetActive(true);
                LockImage.SetActive(true);
                NextButton.SetActive(false);
                ChaleesHazar.SetActive(false);
                ChaleesBuyButton.SetActive(false);

            }
            else if (PlayerPrefs.GetInt("Pachas") == 1)
            {
                NextButton.SetActive(true);
                LockImage.SetActive(false);
                ChaleesHazar.SetActive(false);
                ChaleesBuyButton.SetActive(false);

            }

        }
    }

    public void OnBuyClick20000()
    {
        if (PlayerPrefs.GetInt("Cash") >= 500)
        {
            int Coins = PlayerPrefs.GetInt("Cash");
            Coins = Coins - 500;
            PlayerPrefs.SetInt("Cash", Coins);
            CashText.text = PlayerPrefs.GetInt("Cash").ToString();
            PlayerPrefs.SetInt("Bees", 1);
            BessHazar.SetActive(false);
            BeesBuyButton.SetActive(false);
            LockImage.SetActive(false);
            NextButton.SetActive(true);
        }
        else
        {
            StartCoroutine(nameof(NoEnoughCoins));

        }
    }
    public void OnBuyClick30000()
    {
        if (PlayerPrefs.GetInt("Cash") >= 700)
        {
            int Coins = PlayerPrefs.GetInt("Cash");
            Coins = Coins - 700;
            PlayerPrefs.SetInt("Cash", Coins);
            CashText.text = PlayerPrefs.GetInt("Cash").ToString();
            PlayerPrefs.SetInt("Tees", 1);
            TeesHazar.SetActive(false);
            TeesBuyButton.SetActive(false);
            LockImage.SetActive(false);
            NextButton.SetActive(true);
        }
        else
        {
            StartCoroutine(nameof(NoEnoughCoins));

        }
    }
    public void OnBuyClick40000()
    {
        if (PlayerPrefs.GetInt("Cash") >= 1000)
        {
            int Coins = PlayerPrefs.GetInt("Cash");
            Coins = Coins - 1000;
            PlayerPrefs.SetInt("Cash", Coins);
            CashText.text = PlayerPrefs.GetInt("Cash").ToString();
            PlayerPrefs.SetInt("Chalees", 1);
            ChaleesHazar.SetActive(false);
            ChaleesBuyButton.SetActive(false);
            LockImage.SetActive(false);
            NextButton.SetActive(true);
        }
        else
        {
            StartCoroutine(nameof(NoEnoughCoins));

        }
    }
    public void OnBuyClick50000()
    {
        if (PlayerPrefs.GetInt("Cash") >= 1500)
        {
            int Coins = PlayerPrefs.GetInt("Cash");
            Coins = Coins - 1500;
            PlayerPrefs.SetInt("Cash", Coins);
            CashText.text = PlayerPrefs.GetInt("Cash").ToString();
            PlayerPrefs.SetInt("Pachas", 1);
            PachasHazar.SetActive(false);
            PachasBuyButton.SetActive(false);
            LockImage.SetActive(false);
            NextButton.SetActive(true);
        }
        else
        {
            StartCoroutine(nameof(NoEnoughCoins));

        }
    }
    #endregion

    public void OnClickCarSelect()
    {
        CarSelectionPanel.SetActive(false);
        ModePanel.SetActive(true);

    }

    public void OnClickCarSelectionBack()
    {
        CarSelectionPanel.SetActive(false);
        MainPanel.SetActive(true);
        CashWindow.SetActive(false);
        LivesWindow.SetActive(false);
		AdsManager.Instance.HideBanner();
		AdsManager.Instance.nativeadd();
	}

    public void OnClickSingleRace()
    {
        ModePanel.SetActive(false);
        LevelPanelSingleRace.SetActive(true);
       
    }

    public void OnClickTornamentMode()
    {
        ModePanel.SetActive(false);
        LevelPanelTournament.SetActive(true);

    }

    public void OnClickKnockOut()
    {
        ModePanel.SetActive(false);
        LevelPanelKnockOut.SetActive(true);
     
    }

    public void OnClickModeBack()
    {
        ModePanel.SetActive(false);
        CarSelectionPanel.SetActive(true);
       
    }

    IEnumerator NoEnoughCoinsForBees()
    {
        
        NoCoinsPanel.SetActive(true);
        yield return new WaitForSeconds(2);
        NoCoinsPanel.SetActive(false);
        BessPanel.SetActive(true);
        yield return new WaitForSeconds(2);
        BessPanel.SetActive(false);
        
    }
    IEnumerator NoEnoughCoinsForPachas()
    {

        NoCoinsPanel.SetActive(true);
        yield return new WaitForSeconds(2);
        NoCoinsPanel.SetActive(false);
        PachasPanel.SetActive(true);
        yield return new WaitForSeconds(2);
        PachasPanel.SetActive(false);
    }

    IEnumerator NoEnoughCoins()
    {

        NoCoinsPanel.SetActive(true);
        yield return new WaitForSeconds(2);
        NoCoinsPanel.SetActive(false);

    }

    public void OnLevelSelect(int l)
    {
        PlayerPrefs.SetInt("Level", l);
        StartCoroutine(nameof(Loadding));
        
    }
    public void OnLevelSelectTournamentButtons(int t)
    {
        PlayerPrefs.SetInt("LevelTornament", t);
        StartCoroutine(nameof(LoaddingTornament));

    }

    public void OnLevelSelectKnockOutButtons(int k)
    {
        PlayerPrefs.SetInt("LevelKnockOut", k);
        StartCoroutine(nameof(LoaddingKnockOut));

    }

 

    IEnumerator Loadding()
    {
        if(PlayerPrefs.GetInt("Live") > 0)
        {
            CashWindow.SetActive(false);
            LivesWindow.SetActive(false);
            LevelPanelSingleRace.SetActive(false);
            LoadingPanel.SetActive(true);
			AdsManager.Instance.HideBanner();
			AdsManager.Instance.nativeadd();
			yield return new WaitForSeconds(8f);

			AdsManager.Instance.nativeadddestroy();
			AdsManager.Instance.ShowInterstitial();
			SceneManager.LoadScene("SingleRace");
        }
        else if(PlayerPrefs.GetInt("Live") == 0)
        {
            NoEnoughLives.SetActive(true);
            yield return new WaitForSeconds(2);
            NoEnoughLives.SetActive(false);
        }

    }


    IEnumerator LoaddingTornament()
    {
        if (PlayerPrefs.GetInt("Live") > 0)
        {
            CashWindow.SetActive(false);
            LivesWindow.SetActive(false);
            LevelPanelTournament.SetActive(false);
            LoadingPanel.SetActive(true);
			AdsManager.Instance.HideBanner();
			AdsManager.Instance.nativeadd();
			yield return new WaitForSeconds(8f);

			AdsManager.Instance.nativeadddestroy();
			AdsManager.Instance.ShowInterstitial();
			SceneManager.LoadScene("TornamentScene");
        }
        else if (PlayerPrefs.GetInt("Live") == 0)
        {
            NoEnoughLives.SetActive(true);
            yield return new WaitForSeconds(2);
            NoEnoughLives.SetActive(false);
        }

    }



    IEnumerator LoaddingKnockOut()
    {
        if (PlayerPrefs.GetInt("Live") > 0)
        {
            CashWindow.SetActive(false);
            LivesWindow.SetActive(false);
            LevelPanelKnockOut.SetActive(false);
            LoadingPanel.SetActive(true);
			AdsManager.Instance.HideBanner();
			AdsManager.Instance.nativeadd();
			yield return new WaitForSeconds(8f);

			AdsManager.Instance.nativeadddestroy();
			AdsManager.Instance.ShowInterstitial();
			SceneManager.LoadScene("KnockOut");
        }
        else if (PlayerPrefs.GetInt("Live") == 0)
        {
            NoEnoughLives.SetActive(true);
            yield return new WaitForSeconds(2);
            NoEnoughLives.SetActive(false);
        }

    }

    public void OnCllickLevelBack()
    {
        LevelPanelSingleRace.SetActive(false);
        ModePanel.SetActive(true);
        
    }

    public void OnCllickLevelBackTornament()
    {
        LevelPanelTournament.SetActive(false);
        ModePanel.SetActive(true);
        
    }

    public void OnCllickLevelBackKnockOut()
    {
        LevelPanelKnockOut.SetActive(false);
        ModePanel.SetActive(true);
        
    }

    public void OnControlSelect()
    {
        if (GameObject.Find("Steering"))
        {
            Steering.SetActive(false);
            Touch.SetActive(true);
        }
        else if (GameObject.Find("Touch"))
        {
            Touch.SetActive(false);
            Tilt.SetActive(true);
        }
        else if (GameObject.Find("Tilt"))
        {
            Tilt.SetActive(false);
            Steering.SetActive(true);
        }
    }
    void ControlChange()
    {
        if (GameObject.Find("Steering"))
        {
            PlayerPrefs.SetInt("Control", 1);
        }
        else if (GameObject.Find("Touch"))
        {
            PlayerPrefs.SetInt("Control", 0);
        }
        else if (GameObject.Find("Tilt"))
        {
            PlayerPrefs.SetInt("Control", 2);
        }
    }

    public void OnSettingsClose()
    {
        ControlChange();
        SettingPanel.SetActive(false);
        MainPanel.SetActive(true);
		AdsManager.Instance.HideBanner();
		AdsManager.Instance.nativeadd();
	}

    public void OnYes()
    {
        Application.Quit();
    }
    public void OnNo()
    {
        QuitPanel.SetActive(false);
        MainPanel.SetActive(true);
		AdsManager.Instance.HideBanner();
		AdsManager.Instance.nativeadd();
	}

    public void OnClickCoins()
    {
        PaidCoinPanel.SetActive(true);
    }
    public void OnClickCoinsBack()
    {
        FreeCoinPanel.SetActive(false);
    }

    public void OnClickFreeCoins()
    {
        FreeCoinPanel.SetActive(true);
        PaidCoinPanel.SetActive(false);
    }
    public void OnClickPaidCoinsBack()
    {
        PaidCoinPanel.SetActive(false);
    }

    public void OnClickLIvesEarnBack()
    {
        LivesPanel.SetActive(false);
    }
    public void OnClickLIvesEarn()
    {
        LivesPanel.SetActive(true);
    }

    public void OnHundredCoins()
    {
        int Cost = 100;
        int Coins = PlayerPrefs.GetInt("Cash");
        int EarnLives = 2;
        int Lives = PlayerPrefs.GetInt("Live");
        if (PlayerPrefs.GetInt("Cash") >= Cost)
        {
            Coins = Coins - Cost;
            Lives = Lives + EarnLives;
            PlayerPrefs.SetInt("Cash", Coins);
            PlayerPrefs.SetInt("Live", Lives);
            CashText.text = PlayerPrefs.GetInt("Cash", 0).ToString();
            LivesText.text = PlayerPrefs.GetInt("Live", 0).ToString();
        }
        else if(PlayerPrefs.GetInt("Cash") < Cost)
        {
            StartCoroutine(nameof(NoEnoughCoinsEarnLIves));
        }
        
    }

    public void OnHundredCoinsRewarded()
    {
        int EarnCoins = 100;
        int Coins = PlayerPrefs.GetInt("Cash");
        Coins = Coins + EarnCoins;
        PlayerPrefs.SetInt("Cash", Coins);
        CashText.text = PlayerPrefs.GetInt("Cash", 0).ToString();
    }
    
    public void OnLivesRewarded()
    {
        int EarnLives = 2;
        int Lives = PlayerPrefs.GetInt("Live");
        Lives = Lives + EarnLives;
        PlayerPrefs.SetInt("Live", Lives);
        LivesText.text = PlayerPrefs.GetInt("Live", 0).ToString();
    }


    IEnumerator NoEnoughCoinsEarnLIves()
    {
        NoCoinsPanel.SetActive(true);
        LivesPanel.SetActive(false);
        yield return new WaitForSeconds(3);
        NoCoinsPanel.SetActive(false);
        LivesPanel.SetActive(true);

    }
}
