/*
 * Runs one tournament race, chosen by the saved "LevelTornament" value from 1 to 5. Awake places
 * the car at that level's start point, activates the level and starts the intro camera. The intro,
 * or the Skip button, hands over to the player camera and a countdown, after which the three AI
 * cars C1 to C3 start driving. Touching a "Floor" trigger fails the race and costs one saved life.
 * Touching "Finish" freezes the car and runs Complete, which pays 100 cash, may unlock the next
 * level and shows a result panel. All progress lives in PlayerPrefs keys shared with other
 * scripts, such as "Live", "Cash", "MissionCheckTornament" and "CompetitatorCars".
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Expects to sit on the player's car: OnTriggerEnter reacts to that object's colliders, and Awake
/// moves this transform to the level's start point.
/// </summary>
public class PlayerControllerTornament : MonoBehaviour {

    public GameObject LevelCompletePanel;
    public GameObject MainCanvas;
    public GameObject LevelFailedPanel;
    public GameObject Player;
    public GameObject SkipPanel;
    public GameObject ShowFailRewardPanel;
    public GameObject CountingPanel;
    public GameObject LevelCompletePanelFive;

    int time;
    public Text TimeText;
    /// <summary>
    /// Levels and LevelStartPosition are indexed by level number minus one, so both need at least
    /// five entries for level 5. Each level object needs children named "Camera", "StartingPoint"
    /// (with an Animator) and "C1", "C2", "C3" (with RCC_AICarController). Player needs a child
    /// "RCCCamera", and MainCanvas needs a child "PlayUI".
    /// </summary>
    public GameObject[] Levels;
    public GameObject[] LevelStartPosition;
    int Lives;
    public Text LivesText;
    public Button Skip;
    public Text TotalText;
    public GameObject[] SpawnPoints;
    public Button Yes;

    void Awake()
    {
        // Time.timeScale is global and survives scene loads, and playUI's pause button sets it to
        // 0.001, so it is reset here before the race starts.
        Time.timeScale = 1f;
        // MissionCheckTornament holds the highest unlocked tournament level. A first run of level
        // 1, with the key still at its default 0, seeds it to 1 so that Complete's equality check
        // can later advance it.
        if (PlayerPrefs.GetInt("LevelTornament") == 1 && PlayerPrefs.GetInt("MissionCheckTornament") == 0)
        {
            PlayerPrefs.SetInt("MissionCheckTornament", 1);
        }
        // Levels 1 to 5 get the same setup at index level minus one. For any other stored value
        // nothing is placed, activated or started.
        if(PlayerPrefs.GetInt("LevelTornament")==1)
        {
            // Started by name so that OnCliCkSkip can stop it with StopCoroutine and the same
            // string; a coroutine started by name can only be stopped that way.
            StartCoroutine("CameraCoRutine");
            transform.position = LevelStartPosition[0].transform.position;
            transform.rotation = LevelStartPosition[0].transform.rotation;
            Levels[0].SetActive(true);

        }
        if (PlayerPrefs.GetInt("LevelTornament") == 2)
        {
            
            StartCoroutine("CameraCoRutine");
            transform.position = LevelStartPosition[1].transform.position;
            transform.rotation = LevelStartPosition[1].transform.rotation;
            Levels[1].SetActive(true);

        }
        if (PlayerPrefs.GetInt("LevelTornament") == 3)
        {

            StartCoroutine("CameraCoRutine");
            transform.position = LevelStartPosition[2].transform.position;
            transform.rotation = LevelStartPosition[2].transform.rotation;
            Levels[2].SetActive(true);

        }
        if (PlayerPrefs.GetInt("LevelTornament") == 4)
        {

            StartCoroutine("CameraCoRutine");
            transform.position = LevelStartPosition[3].transform.position;
            transform.rotation = LevelStartPosition[3].transform.rotation;
            Levels[3].SetActive(true);

        }
        if (PlayerPrefs.GetInt("LevelTornament") == 5)
        {

            StartCoroutine("CameraCoRutine");
            transform.position = LevelStartPosition[4].transform.position;
            transform.rotation = LevelStartPosition[4].transform.rotation;
            Levels[4].SetActive(true);

        }
        
    }

    // Use this for initialization
    void Start()
    {
        Skip.onClick.AddListener(OnCliCkSkip);
        Yes.onClick.AddListener(OnYes);
        // Shows the life count as it stands when the race loads. Lives lost or earned later in
        // this script change only the saved value, not this text.
        LivesText.text = PlayerPrefs.GetInt("Live").ToString();
    }

    void OnTriggerEnter(Collider other)
    {
        // One fall or finish counts once, however many triggers the car's colliders enter.
        if (!enabled) return;
        // A fall shows the fail panel and takes one life at once, with none of the one-second
        // delay of the finish path.
        if(other.gameObject.CompareTag("Floor"))
        {
            // Unity still delivers trigger messages to a disabled script, so clearing enabled
            // works together with the guard above to stop later triggers.
            enabled = false;
            LevelFailedPanel.SetActive(true);
            // Reads and writes the saved value directly; if the key is absent, GetInt gives 0 and
            // the count becomes -1.
            int Lives = PlayerPrefs.GetInt("Live");
            Lives -= 1;
            PlayerPrefs.SetInt("Live", Lives);
        }
        
        if (other.gameObject.CompareTag("Finish"))
        {
            enabled = false;
            // Making the player's body kinematic stops physics from moving it on while Complete
            // waits its one second.
            Player.GetComponent<Rigidbody>().isKinematic = true;
            StartCoroutine("Complete");
           

        }
    }

    void OnYes()
    {
    }

    void Score()
    {
        // The award is fixed at 100 and added to the saved "Cash", which counts as 0 if unset; for
        // example, 250 becomes 350. TotalText shows the 100 earned, not the new total.
        int Score = 100;
        int total = PlayerPrefs.GetInt("Cash",0);
        total += Score;
        PlayerPrefs.SetInt("Cash", total);
        TotalText.text = Score.ToString();

    }

    void LifeGiven()
    {
        // Adds one saved life; an unset "Live" counts as 0, so the result is 1.
        int LiveGiven = 1;
        int Live = PlayerPrefs.GetInt("Live", 0);
        Live += LiveGiven;
        PlayerPrefs.SetInt("Live",Live);
    }

    IEnumerator Complete()
    {
        // Score runs after this wait on every path, so level 5 pays 100 cash even when it ends in
        // failure.
        yield return new WaitForSeconds(1f);
        Score();
        // Levels 1–4 always take this branch. Level 5 is decided by "CompetitatorCars" below.
        if (PlayerPrefs.GetInt("LevelTornament") < 5)
        {
            // Unlocks the next level only when the level just won is the highest unlocked. Winning
            // level 3 with the key at 3 sets it to 4, while replaying level 2 with the key at 4
            // changes nothing.
            if (PlayerPrefs.GetInt("MissionCheckTornament") == PlayerPrefs.GetInt("LevelTornament"))
            {
                PlayerPrefs.SetInt("MissionCheckTornament", PlayerPrefs.GetInt("LevelTornament") + 1);
            }
           
          // Each tagged rival has its CompScriptRacingCars script turned off and its body made
          // kinematic, so it stops where it is. Every FindGameObjectWithTag call searches the
          // scene again and needs an active object with that tag.
          GameObject.FindGameObjectWithTag("CompetitatorCars").GetComponent<CompScriptRacingCars>().enabled = false;
            GameObject.FindGameObjectWithTag("CompetitatorCars").GetComponent<Rigidbody>().isKinematic = true;
            GameObject.FindGameObjectWithTag("CompetitatorCars2").GetComponent<CompScriptRacingCars>().enabled = false;
            GameObject.FindGameObjectWithTag("CompetitatorCars2").GetComponent<Rigidbody>().isKinematic = true;
            GameObject.FindGameObjectWithTag("CompetitatorCars3").GetComponent<CompScriptRacingCars>().enabled = false;
            GameObject.FindGameObjectWithTag("CompetitatorCars3").GetComponent<Rigidbody>().isKinematic = true;
            LevelCompletePanel.SetActive(true);
            LevelCompletePanelFive.SetActive(false);
            // A win also grants one life.
            LifeGiven();
        }
       else if(PlayerPrefs.GetInt("CompetitatorCars") == 1)
        {
            int Live = PlayerPrefs.GetInt("Live");
            Live -= 1;
            PlayerPrefs.SetInt("Live", Live);
            LevelFailedPanel.SetActive(true);

        }

        // The level 5 win path repeats the unlock step and the rival freeze, but shows
        // LevelCompletePanelFive and hides the normal panel. A flag value other than 0 or 1 takes
        // neither level 5 path.
        if (PlayerPrefs.GetInt("LevelTornament") == 5 && PlayerPrefs.GetInt("CompetitatorCars") == 0)
        {
            if (PlayerPrefs.GetInt("MissionCheckTornament") == PlayerPrefs.GetInt("LevelTornament"))
            {
                PlayerPrefs.SetInt("MissionCheckTornament", PlayerPrefs.GetInt("LevelTornament") + 1);
            }

            GameObject.FindGameObjectWithTag("CompetitatorCars").GetComponent<CompScriptRacingCars>().enabled = false;
            GameObject.FindGameObjectWithTag("CompetitatorCars").GetComponent<Rigidbody>().isKinematic = true;
            GameObject.FindGameObjectWithTag("CompetitatorCars2").GetComponent<CompScriptRacingCars>().enabled = false;
            GameObject.FindGameObjectWithTag("CompetitatorCars2").GetComponent<Rigidbody>().isKinematic = true;
            GameObject.FindGameObjectWithTag("CompetitatorCars3").GetComponent<CompScriptRacingCars>().enabled = false;
            GameObject.FindGameObjectWithTag("CompetitatorCars3").GetComponent<Rigidbody>().isKinematic = true;
            LevelCompletePanel.SetActive(false);
            LevelCompletePanelFive.SetActive(true);
            LifeGiven();
        }

        // Restores sound, which playUI.OnPauseButton sets to 0.
        AudioListener.volume = 1;


    }

    void OnCliCkSkip()
    {
        // Stopping the timed intro keeps it from later switching cameras or starting a second
        // countdown.
        StopCoroutine("CameraCoRutine");
        
        // Does at once for the stored level what the end of CameraCoRutine does after its wait:
        // turns the intro camera off, turns the player's RCCCamera on and starts the countdown.
        if(PlayerPrefs.GetInt("LevelTornament")==1)
        {
            Levels[0].transform.Find("Camera").gameObject.SetActive(false);
            Player.transform.Find("RCCCamera").gameObject.SetActive(true);
            StartCoroutine("CountingCo");

        }
        else if(PlayerPrefs.GetInt("LevelTornament") == 2)
        {
            Levels[1].transform.Find("Camera").gameObject.SetActive(false);
            Player.transform.Find("RCCCamera").gameObject.SetActive(true);
            StartCoroutine("CountingCo");

        }
        else if (PlayerPrefs.GetInt("LevelTornament") == 3)
        {
            Levels[2].transform.Find("Camera").gameObject.SetActive(false);
            Player.transform.Find("RCCCamera").gameObject.SetActive(true);
            StartCoroutine("CountingCo");

        }
        else if (PlayerPrefs.GetInt("LevelTornament") == 4)
        {
            Levels[3].transform.Find("Camera").gameObject.SetActive(false);
            Player.transform.Find("RCCCamera").gameObject.SetActive(true);
            StartCoroutine("CountingCo");

        }
        else if (PlayerPrefs.GetInt("LevelTornament") == 5)
        {
            Levels[4].transform.Find("Camera").gameObject.SetActive(false);
            Player.transform.Find("RCCCamera").gameObject.SetActive(true);
            StartCoroutine("CountingCo");

        }
        // Hidden for every stored value, including one outside 1 to 5 that matched no branch.
        SkipPanel.SetActive(false);
    }

    /// <summary>
    /// Shows the level's intro camera with the Skip panel for a fixed time per level: 10, 17, 9.5,
    /// 9.5 and 13 seconds for levels 1 to 5. It then switches to the player camera and starts
    /// CountingCo.
    /// </summary>
    IEnumerator CameraCoRutine()
    {
        if(PlayerPrefs.GetInt("LevelTornament")==1)
        {

            SkipPanel.SetActive(true);
            Levels[0].transform.Find("Camera").gameObject.SetActive(true);
            yield return new WaitForSeconds(10f);
            Levels[0].transform.Find("Camera").gameObject.SetActive(false);
            Player.transform.Find("RCCCamera").gameObject.SetActive(true);
            SkipPanel.SetActive(false);
            StartCoroutine("CountingCo");
        }
        else if (PlayerPrefs.GetInt("LevelTornament") == 2)
        {

            SkipPanel.SetActive(true);
            Levels[1].transform.Find("Camera").gameObject.SetActive(true);
            yield return new WaitForSeconds(17f);
            Levels[1].transform.Find("Camera").gameObject.SetActive(false);
            Player.transform.Find("RCCCamera").gameObject.SetActive(true);
            SkipPanel.SetActive(false);
            StartCoroutine("CountingCo");
        }
        else if (PlayerPrefs.GetInt("LevelTornament") == 3)
        {

            SkipPanel.SetActive(true);
            Levels[2].transform.Find("Camera").gameObject.SetActive(true);
            yield return new WaitForSeconds(9.5f);
            Levels[2].transform.Find("Camera").gameObject.SetActive(false);
            Player.transform.Find("RCCCamera").gameObject.SetActive(true);
            SkipPanel.SetActive(false);
            StartCoroutine("CountingCo");
        }
        else if (PlayerPrefs.GetInt("LevelTornament") == 4)
        {

            SkipPanel.SetActive(true);
            Levels[3].transform.Find("Camera").gameObject.SetActive(true);
            yield return new WaitForSeconds(9.5f);
            Levels[3].transform.Find("Camera").gameObject.SetActive(false);
            Player.transform.Find("RCCCamera").gameObject.SetActive(true);
            SkipPanel.SetActive(false);
            StartCoroutine("CountingCo");
        }
        else if (PlayerPrefs.GetInt("LevelTornament") == 5)
        {

            SkipPanel.SetActive(true);
            Levels[4].transform.Find("Camera").gameObject.SetActive(true);
            yield return new WaitForSeconds(13f);
            Levels[4].transform.Find("Camera").gameObject.SetActive(false);
            Player.transform.Find("RCCCamera").gameObject.SetActive(true);
            SkipPanel.SetActive(false);
            StartCoroutine("CountingCo");
        }
    }

    /// <summary>
    /// Enables the level's StartingPoint animator and shows the countdown panel for 10 seconds.
    /// Only then does PlayUI appear and C1, C2 and C3 get their RCC_AICarController enabled, so the
    /// rivals stay still until the countdown ends.
    /// </summary>
    IEnumerator CountingCo()
    {
        if (PlayerPrefs.GetInt("LevelTornament") == 1)
        {
            Levels[0].transform.Find("StartingPoint").GetComponent<Animator>().enabled = true;
            CountingPanel.SetActive(true);
            yield return new WaitForSeconds(10f);
            CountingPanel.SetActive(false);
            MainCanvas.transform.Find("PlayUI").gameObject.SetActive(true);
            Levels[0].transform.Find("C1").GetComponent<RCC_AICarController>().enabled = true;
            Levels[0].transform.Find("C2").GetComponent<RCC_AICarController>().enabled = true;
            Levels[0].transform.Find("C3").GetComponent<RCC_AICarController>().enabled = true;




        }
        else if (PlayerPrefs.GetInt("LevelTornament") == 2)
        {
            Levels[1].transform.Find("StartingPoint").GetComponent<Animator>().enabled = true;
            CountingPanel.SetActive(true);
            yield return new WaitForSeconds(10f);
            CountingPanel.SetActive(false);
            MainCanvas.transform.Find("PlayUI").gameObject.SetActive(true);
            Levels[1].transform.Find("C1").GetComponent<RCC_AICarController>().enabled = true;
            Levels[1].transform.Find("C2").GetComponent<RCC_AICarController>().enabled = true;
            Levels[1].transform.Find("C3").GetComponent<RCC_AICarController>().enabled = true;
        }
        else if (PlayerPrefs.GetInt("LevelTornament") == 3)
        {
            Levels[2].transform.Find("StartingPoint").GetComponent<Animator>().enabled = true;
            CountingPanel.SetActive(true);
            yield return new WaitForSeconds(10f);
            CountingPanel.SetActive(false);
            MainCanvas.transform.Find("PlayUI").gameObject.SetActive(true);
            Levels[2].transform.Find("C1").GetComponent<RCC_AICarController>().enabled = true;
            Levels[2].transform.Find("C2").GetComponent<RCC_AICarController>().enabled = true;
            Levels[2].transform.Find("C3").GetComponent<RCC_AICarController>().enabled = true;
        }
        else if (PlayerPrefs.GetInt("LevelTornament") == 4)
        {
            Levels[3].transform.Find("StartingPoint").GetComponent<Animator>().enabled = true;
            CountingPanel.SetActive(true);
            yield return new WaitForSeconds(10f);
            CountingPanel.SetActive(false);
            MainCanvas.transform.Find("PlayUI").gameObject.SetActive(true);
            Levels[3].transform.Find("C1").GetComponent<RCC_AICarController>().enabled = true;
            Levels[3].transform.Find("C2").GetComponent<RCC_AICarController>().enabled = true;
            Levels[3].transform.Find("C3").GetComponent<RCC_AICarController>().enabled = true;
        }
        else if (PlayerPrefs.GetInt("LevelTornament") == 5)
        {
            Levels[4].transform.Find("StartingPoint").GetComponent<Animator>().enabled = true;
            CountingPanel.SetActive(true);
            yield return new WaitForSeconds(10f);
            CountingPanel.SetActive(false);
            MainCanvas.transform.Find("PlayUI").gameObject.SetActive(true);
            Levels[4].transform.Find("C1").GetComponent<RCC_AICarController>().enabled = true;
            Levels[4].transform.Find("C2").GetComponent<RCC_AICarController>().enabled = true;
            Levels[4].transform.Find("C3").GetComponent<RCC_AICarController>().enabled = true;
        }
    }
}
