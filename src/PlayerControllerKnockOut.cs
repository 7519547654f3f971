/*
 * Runs one knockout race stage chosen by the saved LevelKnockOut value (1 to 5). Awake places the
 * player at that stage's start, activates its level object and starts the intro camera coroutine.
 * After a fixed delay, or at once when Skip is pressed, the intro hands over to the player camera
 * and starts the countdown coroutine, which after ten seconds shows the play UI and switches on
 * the three AI opponents. A Floor trigger fails the stage and a Finish trigger runs Complete,
 * which pays cash, grants a life and advances progress, all kept in PlayerPrefs keys.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class PlayerControllerKnockOut : MonoBehaviour
{
    /// <summary>
    /// Panels are switched on or off by the outcome; Player is the car whose Rigidbody is frozen at
    /// the finish and whose child RCCCamera takes over after the intro.
    /// </summary>
    public GameObject LevelCompletePanel, MainCanvas, LevelFailedPanel, Player;
    public GameObject SkipPanel, ShowFailRewardPanel, CountingPanel, LevelCompletePanelFive;

    private int time;
    public Text TimeText;
    /// <summary>
    /// Indexed by stage minus one, so stage 3 uses Levels[2]; each level object needs children
    /// named Camera, StartingPoint (with an Animator), C1, C2 and C3 for the Find calls below.
    /// </summary>
    public GameObject[] Levels;
    /// <summary>
    /// Same indexing as Levels: stage 5 reads LevelStartPosition[4], so both arrays need at least
    /// five entries.
    /// </summary>
    public GameObject[] LevelStartPosition;
    private int Lives;
    public Text LivesText;
    public Button Skip;
    public Text TotalText;
    public GameObject[] SpawnPoints;
    public Button Yes;

    private void Awake()
    {
        // WaitForSeconds runs on scaled time, so if a paused timeScale of 0 carried into this
        // scene, the intro and countdown waits would never end.
        Time.timeScale = 1;

        // Seeds progress the first time stage 1 is played: with MissionCheckKnockOut 0 it becomes
        // 1, so Complete's equality check can later raise it to 2.
        if (PlayerPrefs.GetInt("LevelKnockOut") == 1 && PlayerPrefs.GetInt("MissionCheckKnockOut") == 0)
        {
            PlayerPrefs.SetInt("MissionCheckKnockOut", 1);
        }

        // At most one of these blocks runs; a stage value outside 1 to 5, including 0 when the key
        // is unset, activates no level and starts no intro.
        if (PlayerPrefs.GetInt("LevelKnockOut") == 1)
        {
            // Started by name so that OnCliCkSkip can stop it with StopCoroutine using the same
            // string.
            StartCoroutine("CameraCoRutine");
            transform.position = LevelStartPosition[0].transform.position;
            transform.rotation = LevelStartPosition[0].transform.rotation;
            Levels[0].SetActive(true);
        }

        if (PlayerPrefs.GetInt("LevelKnockOut") == 2)
        {
            StartCoroutine("CameraCoRutine");
            transform.position = LevelStartPosition[1].transform.position;
            transform.rotation = LevelStartPosition[1].transform.rotation;
            Levels[1].SetActive(true);
        }

        if (PlayerPrefs.GetInt("LevelKnockOut") == 3)
        {
            StartCoroutine("CameraCoRutine");
            transform.position = LevelStartPosition[2].transform.position;
            transform.rotation = LevelStartPosition[2].transform.rotation;
            Levels[2].SetActive(true);
        }

        if (PlayerPrefs.GetInt("LevelKnockOut") == 4)
        {
            StartCoroutine("CameraCoRutine");
            transform.position = LevelStartPosition[3].transform.position;
            transform.rotation = LevelStartPosition[3].transform.rotation;
            Levels[3].SetActive(true);
        }
        if (PlayerPrefs.GetInt("LevelKnockOut") == 5)
        {
            StartCoroutine("CameraCoRutine");
            transform.position = LevelStartPosition[4].transform.position;
            transform.rotation = LevelStartPosition[4].transform.rotation;
            Levels[4].SetActive(true);
        }
    }

    private void Start()
    {
        Skip.onClick.AddListener(OnCliCkSkip);

        Yes.onClick.AddListener(OnYes);
        // The lives text is set only here; the changes made by OnTriggerEnter, Complete and
        // LifeGiven are saved but not shown by this class.
        LivesText.text = PlayerPrefs.GetInt("Live").ToString();
    }

    /// <summary>
    ///  THis is for level fail
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        // Touching the floor costs one life, with no lower bound, so Live can go below zero. One
        // fall or finish counts once, however many triggers the car's colliders enter.
        if (!enabled) return;
        if (other.gameObject.CompareTag("Floor"))
        {
            enabled = false;
            LevelFailedPanel.SetActive(true);

            int LiveFinal = PlayerPrefs.GetInt("Live");
            LiveFinal = LiveFinal - 1;
            PlayerPrefs.SetInt("Live", LiveFinal);
        }
        if (other.gameObject.CompareTag("Finish"))
        {
            enabled = false;
            // Freezing the car's physics keeps it from rolling on while Complete waits its one
            // second.
            Player.GetComponent<Rigidbody>().isKinematic = true;
            StartCoroutine("Complete");
        }
    }
    void OnYes()
    {
    }

    private void Score()
    {
        // Fixed award per finish: with Cash at 250 the saved total becomes 350.
        int score = 100;

        int total = PlayerPrefs.GetInt("Cash", 0);
        total = total + score;
        PlayerPrefs.SetInt("Cash", total);
        // Shows the award just earned (100), not the new cash total.
        TotalText.text = score.ToString();
    }

    void LifeGiven()
    {

        // Adds one life to the saved count: Live 2 becomes 3, and an unset key counts as 0, giving
        // 1.
        int LiveGiven = 1;

        int Live = PlayerPrefs.GetInt("Live", 0);
         Live = Live + LiveGiven;
        PlayerPrefs.SetInt("Live", Live);
    }

    /// <summary>
    ///  This is for level pass
    /// </summary>
    IEnumerator Complete()
    {
        // Delays the result panels one second after the finish contact.
        yield return new WaitForSeconds(1.0f);

        // Cash is paid before any branch is chosen, so every finish adds 100, including the stage
        // 5 case that shows the fail panel.
        Score();

        // Runs when the stage is below 5. Stage 5 is decided by CompetitatorCars below: a win shows
        // the five panel in place of the complete panel.
        if (PlayerPrefs.GetInt("LevelKnockOut") < 5)
        {
            // Progress moves only when it equals the stage being played: finishing stage 3 with
            // progress 3 sets 4, while replaying stage 2 with progress 4 leaves it unchanged.
            if (PlayerPrefs.GetInt("MissionCheckKnockOut") == PlayerPrefs.GetInt("LevelKnockOut"))
            {
                PlayerPrefs.SetInt("MissionCheckKnockOut", PlayerPrefs.GetInt("LevelKnockOut") + 1);
            }
            // The three opponents are found by tag and have their driving script disabled and
            // physics frozen, so they stop moving behind the result panel.
            GameObject.FindGameObjectWithTag("CompetitatorCars").GetComponent<CompScriptRacingCars>().enabled = false;
            GameObject.FindGameObjectWithTag("CompetitatorCars").GetComponent<Rigidbody>().isKinematic = true;

            GameObject.FindGameObjectWithTag("CompetitatorCars2").GetComponent<CompScriptRacingCars>().enabled = false;
            GameObject.FindGameObjectWithTag("CompetitatorCars2").GetComponent<Rigidbody>().isKinematic = true;

            GameObject.FindGameObjectWithTag("CompetitatorCars3").GetComponent<CompScriptRacingCars>().enabled = false;
            GameObject.FindGameObjectWithTag("CompetitatorCars3").GetComponent<Rigidbody>().isKinematic = true;
            LevelCompletePanel.SetActive(true);
            LevelCompletePanelFive.SetActive(false);

            LifeGiven();
        }
        else if (PlayerPrefs.GetInt("CompetitatorCars") ==1)
        {
            int LiveFinal = PlayerPrefs.GetInt("Live");
            LiveFinal = LiveFinal - 1;
            PlayerPrefs.SetInt("Live", LiveFinal);

            LevelFailedPanel.SetActive(true);
        }

        // Stage 5 with CompetitatorCars set to 0 is the win path; it repeats the steps of the
        // stage 1 to 4 branch but shows the five panel in place of the complete panel.
        if (PlayerPrefs.GetInt("LevelKnockOut") == 5 && PlayerPrefs.GetInt("CompetitatorCars") == 0)
        {
            if (PlayerPrefs.GetInt("MissionCheckKnockOut") == PlayerPrefs.GetInt("LevelKnockOut"))
            {
                PlayerPrefs.SetInt("MissionCheckKnockOut", PlayerPrefs.GetInt("LevelKnockOut") + 1);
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

        // Sets the global listener volume to full after whichever result branch ran.
        AudioListener.volume = 1;
    }

    private void OnCliCkSkip()
    {
        // Stopping the intro first matters: left running, it would later switch cameras again and
        // start CountingCo a second time, repeating the countdown.
        StopCoroutine("CameraCoRutine");

        if (PlayerPrefs.GetInt("LevelKnockOut") == 1)
        {
            // The stage's intro camera is found by child name on each use; only the entry for the
            // current stage is touched.
            Levels[0].transform.Find("Camera").gameObject.SetActive(false);
            Player.transform.Find("RCCCamera").gameObject.SetActive(true);
            StartCoroutine("CountingCo");
        }
        if (PlayerPrefs.GetInt("LevelKnockOut") == 2)
        {
            Levels[1].transform.Find("Camera").gameObject.SetActive(false);
            Player.transform.Find("RCCCamera").gameObject.SetActive(true);
            StartCoroutine("CountingCo");
        }
        if (PlayerPrefs.GetInt("LevelKnockOut") == 3)
        {
            Levels[2].transform.Find("Camera").gameObject.SetActive(false);
            Player.transform.Find("RCCCamera").gameObject.SetActive(true);
            StartCoroutine("CountingCo");
        }
        if (PlayerPrefs.GetInt("LevelKnockOut") == 4)
        {
            Levels[3].transform.Find("Camera").gameObject.SetActive(false);
            Player.transform.Find("RCCCamera").gameObject.SetActive(true);
            StartCoroutine("CountingCo");
        }
        if (PlayerPrefs.GetInt("LevelKnockOut") == 5)
        {
            Levels[4].transform.Find("Camera").gameObject.SetActive(false);
            Player.transform.Find("RCCCamera").gameObject.SetActive(true);
            StartCoroutine("CountingCo");
        }
        // The Skip panel is hidden whatever the stage value, even when no branch above matched.
        SkipPanel.SetActive(false);
    }

    //Intro camera

    private IEnumerator CameraCoRutine()
    {
        // Intro lengths differ per stage: 10, 17, 9.5, 9.5 and 13 seconds for stages 1 to 5.
        if (PlayerPrefs.GetInt("LevelKnockOut") == 1)
        {
            SkipPanel.SetActive(true);
            Levels[0].transform.Find("Camera").gameObject.SetActive(true);
            // The Skip panel stays visible for this whole wait, which is the window in which
            // OnCliCkSkip can cut the intro short.
            yield return new WaitForSeconds(10.0f);
            Levels[0].transform.Find("Camera").gameObject.SetActive(false);

            Player.transform.Find("RCCCamera").gameObject.SetActive(true);
            SkipPanel.SetActive(false);
            StartCoroutine("CountingCo");
            // Ends the coroutine once the matching stage has run, so no later stage check is
            // evaluated.
            yield break;
        }
        if (PlayerPrefs.GetInt("LevelKnockOut") == 2)
        {
            SkipPanel.SetActive(true);
            Levels[1].transform.Find("Camera").gameObject.SetActive(true);
            yield return new WaitForSeconds(17.0f);
            Levels[1].transform.Find("Camera").gameObject.SetActive(false);

            Player.transform.Find("RCCCamera").gameObject.SetActive(true);
            SkipPanel.SetActive(false);
            StartCoroutine("CountingCo");
            yield break;
        }
        if (PlayerPrefs.GetInt("LevelKnockOut") == 3)
        {
            SkipPanel.SetActive(true);
            Levels[2].transform.Find("Camera").gameObject.SetActive(true);
            yield return new WaitForSeconds(9.5f);
            Levels[2].transform.Find("Camera").gameObject.SetActive(false);

            Player.transform.Find("RCCCamera").gameObject.SetActive(true);
            SkipPanel.SetActive(false);
            StartCoroutine("CountingCo");
            yield break;
        }
        if (PlayerPrefs.GetInt("LevelKnockOut") == 4)
        {
            SkipPanel.SetActive(true);
            Levels[3].transform.Find("Camera").gameObject.SetActive(true);
            yield return new WaitForSeconds(9.5f);
            Levels[3].transform.Find("Camera").gameObject.SetActive(false);

            Player.transform.Find("RCCCamera").gameObject.SetActive(true);
            SkipPanel.SetActive(false);
            StartCoroutine("CountingCo");
            yield break;
        }
        if (PlayerPrefs.GetInt("LevelKnockOut") == 5)
        {
            SkipPanel.SetActive(true);
            Levels[4].transform.Find("Camera").gameObject.SetActive(true);
            yield return new WaitForSeconds(13f);
            Levels[4].transform.Find("Camera").gameObject.SetActive(false);

            Player.transform.Find("RCCCamera").gameObject.SetActive(true);
            SkipPanel.SetActive(false);
            StartCoroutine("CountingCo");
            yield break;
        }
    }

    private IEnumerator CountingCo()
    {
        // Each branch enables the start line's Animator, shows the countdown panel for ten
        // seconds, then reveals PlayUI under MainCanvas.
        if (PlayerPrefs.GetInt("LevelKnockOut") == 1)
        {
            Levels[0].transform.Find("StartingPoint").GetComponent<Animator>().enabled = true;
            CountingPanel.SetActive(true);
            yield return new WaitForSeconds(10.0f);
            CountingPanel.SetActive(false);
            MainCanvas.transform.Find("PlayUI").gameObject.SetActive(true);

            // Opponents C1 to C3 get their AI controller only after the countdown, so they start
            // together with the play UI.
            Levels[0].transform.Find("C1").GetComponent<RCC_AICarController>().enabled = true;
            Levels[0].transform.Find("C2").GetComponent<RCC_AICarController>().enabled = true;
            Levels[0].transform.Find("C3").GetComponent<RCC_AICarController>().enabled = true;
        }
        else if (PlayerPrefs.GetInt("LevelKnockOut") == 2)
        {
            Levels[1].transform.Find("StartingPoint").GetComponent<Animator>().enabled = true;
            CountingPanel.SetActive(true);
            yield return new WaitForSeconds(10.0f);
            CountingPanel.SetActive(false);
            MainCanvas.transform.Find("PlayUI").gameObject.SetActive(true);

            Levels[1].transform.Find("C1").GetComponent<RCC_AICarController>().enabled = true;
            Levels[1].transform.Find("C2").GetComponent<RCC_AICarController>().enabled = true;
            Levels[1].transform.Find("C3").GetComponent<RCC_AICarController>().enabled = true;
        }
        else if (PlayerPrefs.GetInt("LevelKnockOut") == 3)
        {
            Levels[2].transform.Find("StartingPoint").GetComponent<Animator>().enabled = true;
            CountingPanel.SetActive(true);
            yield return new WaitForSeconds(10.0f);
            CountingPanel.SetActive(false);
            MainCanvas.transform.Find("PlayUI").gameObject.SetActive(true);

            Levels[2].transform.Find("C1").GetComponent<RCC_AICarController>().enabled = true;
            Levels[2].transform.Find("C2").GetComponent<RCC_AICarController>().enabled = true;
            Levels[2].transform.Find("C3").GetComponent<RCC_AICarController>().enabled = true;
        }
        else if (PlayerPrefs.GetInt("LevelKnockOut") == 4)
        {
            Levels[3].transform.Find("StartingPoint").GetComponent<Animator>().enabled = true;
            CountingPanel.SetActive(true);
            yield return new WaitForSeconds(10.0f);
            CountingPanel.SetActive(false);
            MainCanvas.transform.Find("PlayUI").gameObject.SetActive(true);

            Levels[3].transform.Find("C1").GetComponent<RCC_AICarController>().enabled = true;
            Levels[3].transform.Find("C2").GetComponent<RCC_AICarController>().enabled = true;
            Levels[3].transform.Find("C3").GetComponent<RCC_AICarController>().enabled = true;
        }
        else if (PlayerPrefs.GetInt("LevelKnockOut") == 5)
        {
            Levels[4].transform.Find("StartingPoint").GetComponent<Animator>().enabled = true;
            CountingPanel.SetActive(true);
            yield return new WaitForSeconds(10.0f);
            CountingPanel.SetActive(false);
            MainCanvas.transform.Find("PlayUI").gameObject.SetActive(true);

            // Stage 5 uses the last entry of Levels; an array shorter than five would throw here
            // and in Awake.
            Levels[4].transform.Find("C1").GetComponent<RCC_AICarController>().enabled = true;
            Levels[4].transform.Find("C2").GetComponent<RCC_AICarController>().enabled = true;
            Levels[4].transform.Find("C3").GetComponent<RCC_AICarController>().enabled = true;
        }
    }
}
