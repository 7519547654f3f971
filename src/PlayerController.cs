/*
 * Runs one race level for the player's car, using the saved "Level" value in PlayerPrefs to pick
 * which of up to ten level objects to activate and where to place the car. Awake starts a
 * per-level cinematic coroutine that shows a level camera and a skip panel, then switches to the
 * car camera and starts CountingCo, which runs a seven-second countdown before switching on one AI
 * opponent. The Skip button cuts the cinematic short and follows the same path. Trigger contacts
 * end the race: a "Floor" trigger costs a life and shows the failure panel, while "Finish" freezes
 * both cars, advances the unlock counter and, two seconds later, awards cash and a life and shows
 * a completion panel. Progress is stored in the PlayerPrefs keys "Level", "MissionCheck", "Live"
 * and "Cash", so it persists between scenes and sessions.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.SceneManagement;



/// <summary>
/// Depends on a fixed naming layout in the scene. Each Levels entry needs children named "Camera"
/// and "StartingPoint" (with an Animator), plus an AI car named C1, C2 or C3. MainCanvas needs a
/// "PlayUI" child, Player needs an "RCCCamera" child, and LevelFailedPanel needs a "Replay" button.
/// If a name is missing, transform.Find returns null and the call chained onto it throws.
/// </summary>
public class PlayerController : MonoBehaviour
{
    public GameObject LevelCompletePanel;
    public GameObject MainCanvas;
    public GameObject LevelFailedPanel;
    public GameObject Player;
    public GameObject SkipPanel;
    public GameObject NotEnoghLives;
    public GameObject CountingPanel;
    /// <summary>
    /// Shown in place of LevelCompletePanel when level 10 is finished.
    /// </summary>
    public GameObject LevelCompleteTenPanel;

    private int time;
    public Text TimeText;
    /// <summary>
    /// Indexed by Level - 1, so level 1 uses element 0. All ten levels load only if the array has
    /// at least ten entries.
    /// </summary>
    public GameObject[] Levels;
    /// <summary>
    /// Uses the same Level - 1 index as Levels. Awake copies both the position and the rotation of
    /// the entry onto this car.
    /// </summary>
    public GameObject[] LevelStartPosition;

    int Lives;
    public Text LivesText;
    public Button Skip;
    public Text TotalText;

    int CounterLevel1;
    int CounterLevel2;
    int CounterLevel3;
    int CounterLevel4;
    int CounterLevel5;
    int CounterLevel6;

    public GameObject[] SpawnPoints;
    public static bool IsTenLevelComleted = false;

    

    void Awake()
    {
        // WaitForSeconds in every coroutine below uses scaled time. With timeScale at zero the
        // cinematic, countdown and completion delays would never end, so it is set to 1 before any
        // of them start.
        Time.timeScale = 1;

        // Raises MissionCheck from 0 to 1 on the very first level-1 run. Without this, the Finish
        // check (MissionCheck equal to Level) would compare 0 with 1 and never advance the
        // counter.
        if (PlayerPrefs.GetInt("Level") == 1 && PlayerPrefs.GetInt("MissionCheck") == 0)
        {
            PlayerPrefs.SetInt("MissionCheck", 1);
        }
        // Exactly one branch matches for a Level from 1 to 10. Any other value, including the
        // default 0 for a missing key, activates no level and starts no cinematic, and the car
        // keeps its scene position.
        if (PlayerPrefs.GetInt("Level") == 1)
        {
            // Started by its string name because OnCliCkSkip can only stop it with
            // StopCoroutine(string) if it was started that way.
            StartCoroutine("CameraCoRutine");
            transform.position = LevelStartPosition[0].transform.position;
            transform.rotation = LevelStartPosition[0].transform.rotation;
            Levels[0].SetActive(true);
        }
        if (PlayerPrefs.GetInt("Level") == 2)
        {
            StartCoroutine("CameraCoRutine");
            transform.position = LevelStartPosition[1].transform.position;
            transform.rotation = LevelStartPosition[1].transform.rotation;
            Levels[1].SetActive(true);
        }
        if (PlayerPrefs.GetInt("Level") == 3)
        {
            StartCoroutine("CameraCoRutine");
            transform.position = LevelStartPosition[2].transform.position;
            transform.rotation = LevelStartPosition[2].transform.rotation;
            Levels[2].SetActive(true);
        }
        if (PlayerPrefs.GetInt("Level") == 4)
        {
            StartCoroutine("CameraCoRutine");
            transform.position = LevelStartPosition[3].transform.position;
            transform.rotation = LevelStartPosition[3].transform.rotation;
            Levels[3].SetActive(true);
        }
        if (PlayerPrefs.GetInt("Level") == 5)
        {
            StartCoroutine("CameraCoRutine");
            transform.position = LevelStartPosition[4].transform.position;
            transform.rotation = LevelStartPosition[4].transform.rotation;
            Levels[4].SetActive(true);
        }
        if (PlayerPrefs.GetInt("Level") == 6)
        {
            StartCoroutine("CameraCoRutine");
            transform.position = LevelStartPosition[5].transform.position;
            transform.rotation = LevelStartPosition[5].transform.rotation;
            Levels[5].SetActive(true);
        }
        if (PlayerPrefs.GetInt("Level") == 7)
        {
            StartCoroutine("CameraCoRutine");
            transform.position = LevelStartPosition[6].transform.position;
            transform.rotation = LevelStartPosition[6].transform.rotation;
            Levels[6].SetActive(true);
        }
        if (PlayerPrefs.GetInt("Level") == 8)
        {
            StartCoroutine("CameraCoRutine");
            transform.position = LevelStartPosition[7].transform.position;
            transform.rotation = LevelStartPosition[7].transform.rotation;
            Levels[7].SetActive(true);
        }
        if (PlayerPrefs.GetInt("Level") == 9)
        {
            StartCoroutine("CameraCoRutine");
            transform.position = LevelStartPosition[8].transform.position;
            transform.rotation = LevelStartPosition[8].transform.rotation;
            Levels[8].SetActive(true);
        }
        if (PlayerPrefs.GetInt("Level") == 10)
        {
            StartCoroutine("CameraCoRutine");
            transform.position = LevelStartPosition[9].transform.position;
            transform.rotation = LevelStartPosition[9].transform.rotation;
            Levels[9].SetActive(true);
        }
    }

    void Start()
    {
        // The Skip button is the only route to OnCliCkSkip shown here.
        Skip.onClick.AddListener(OnCliCkSkip);
        // GetInt returns 0 when the "Live" key has never been saved, so a fresh install shows 0
        // lives.
        LivesText.text =  PlayerPrefs.GetInt("Live").ToString();

        
      
      


    }
    void OnTriggerEnter(Collider other)
    {
        // One fall or finish counts once, however many triggers the car's colliders enter.
        if (!enabled) return;
        // Falling onto a "Floor" trigger fails the race. Disabling the component first makes the
        // guard above drop any further trigger contacts, because Unity still delivers trigger
        // events to disabled MonoBehaviours.
        if (other.gameObject.CompareTag("Floor"))
        {
            enabled = false;
            // Handles three cases. A positive count loses one life and shows the failure panel.
            // Exactly zero shows the out-of-lives sequence instead. A negative stored value just
            // shows the failure panel without changing the count.
            if (PlayerPrefs.GetInt("Live") > 0)
            {
                // This local variable hides the class field of the same name. The count is read
                // from and written back to PlayerPrefs directly, so, for example, a stored 3
                // becomes 2 and the label shows 2.
                int Lives = PlayerPrefs.GetInt("Live");
                Lives--;
                PlayerPrefs.SetInt("Live", Lives);
                  
                LivesText.text = PlayerPrefs.GetInt("Live").ToString();

                // Only the first object found with the "CompetitatorCars" tag is stopped. That
                // object must have both SingleRaceCras and a Rigidbody. Making its body kinematic
                // takes it out of the physics simulation so it stops moving.
                GameObject.FindGameObjectWithTag("CompetitatorCars").GetComponent<SingleRaceCras>().enabled = false;
                GameObject.FindGameObjectWithTag("CompetitatorCars").GetComponent<Rigidbody>().isKinematic = true;
              
                // Shown with the Replay button left as it is, so the player can retry while lives
                // remain.
                LevelFailedPanel.SetActive(true);
            }
            else if (PlayerPrefs.GetInt("Live") == 0)
            {
                // Writes back the zero it already read, then hands off to OutOfLives instead of
                // opening the failure panel immediately.
                PlayerPrefs.SetInt("Live", 0);
                StartCoroutine("OutOfLives");
            }
            else
            {
                // Reached only when the stored count is below zero.
                LevelFailedPanel.SetActive(true);
            }
        }

        // Reaching the finish wins the race. Both cars are frozen before any reward is given.
        if (other.gameObject.CompareTag("Finish"))
        {
            enabled = false;
          
            // Setting the player's Rigidbody to kinematic stops it from coasting past the finish
            // line.
            Player.GetComponent<Rigidbody>().isKinematic = true;

            GameObject.FindGameObjectWithTag("CompetitatorCars").GetComponent<SingleRaceCras>().enabled = false;
            GameObject.FindGameObjectWithTag("CompetitatorCars").GetComponent<Rigidbody>().isKinematic = true;

            // Advances the counter only when this is the newest level reached. With MissionCheck
            // 3, finishing level 3 sets it to 4, but replaying level 2 leaves it at 3.
            if (PlayerPrefs.GetInt("MissionCheck") == PlayerPrefs.GetInt("Level"))
            {
                PlayerPrefs.SetInt("MissionCheck", PlayerPrefs.GetInt("Level") + 1);
            }
          
            // Disabling the component above does not stop coroutines, so Complete still runs its
            // two-second wait and awards after enabled has become false.
            StartCoroutine("Complete");
            print("Complete co routine calling");
          
        }
    }

    /// <summary>
    /// Shows the not-enough-lives message for two seconds, then opens the failure panel with its
    /// Replay button disabled so a race with no lives left cannot be restarted from that panel.
    /// </summary>
    IEnumerator OutOfLives()
    {
        NotEnoghLives.SetActive(true);
        yield return new WaitForSeconds(2);
        NotEnoghLives.SetActive(false);

        // The button is located by its child name "Replay" under the failure panel.
        LevelFailedPanel.transform.Find("Replay").gameObject.GetComponent<Button>().interactable = false;

        LevelFailedPanel.SetActive(true);
    }
    /// <summary>
    /// Adds a fixed 100 to the saved "Cash" total. For example, a saved 250 becomes 350, and a
    /// missing key counts as 0 and becomes 100.
    /// </summary>
    void Score()
    {
        int score = 100;

        int SaveScore = PlayerPrefs.GetInt("Cash", 0);

        SaveScore = SaveScore + score;

        PlayerPrefs.SetInt("Cash", SaveScore);

       
        // Shows only this race's award (always "100"), not the new saved total.
        TotalText.text = score.ToString();
        print("Score ijn complete");

    }
    /// <summary>
    /// Grants one extra life for finishing a level, so a stored 2 becomes 3 and a missing key
    /// becomes 1. The lives label is not refreshed here.
    /// </summary>
    void LifeGiven()
    {
        int life = 1;

        int SaveLife = PlayerPrefs.GetInt("Live", 0);

        SaveLife = SaveLife + life;

        PlayerPrefs.SetInt("Live", SaveLife);
    }
    /// <summary>
    /// Waits two seconds after the finish, then pays out cash and a life before showing the
    /// matching completion panel.
    /// </summary>
    IEnumerator Complete()
    {
        yield return new WaitForSeconds(2);
        Score();
        LifeGiven();
        // Levels 1 to 9 use the normal panel and level 10 uses its own panel. Any other Level
        // value still receives the cash and life but shows no panel.
        if (PlayerPrefs.GetInt("Level") < 10)
        {
            LevelCompletePanel.SetActive(true);
            // Sets the global audio listener volume to full while the panel is shown.
            AudioListener.volume = 1;
        }
        else if (PlayerPrefs.GetInt("Level") == 10)
        {
            LevelCompleteTenPanel.SetActive(true);
            AudioListener.volume = 1;
    }
    }

    /// <summary>
    /// Ends the cinematic early and joins the same path CameraCoRutine takes once its wait is over:
    /// the level camera goes off, the car camera comes on, and the countdown starts.
    /// </summary>
    void OnCliCkSkip()
    {
        // Stopping the cinematic first prevents it from starting a second CountingCo when its own
        // wait would have ended.
        StopCoroutine("CameraCoRutine");
        if (PlayerPrefs.GetInt("Level") == 1)
        {
            Levels[0].transform.Find("Camera").gameObject.SetActive(false);
            Player.transform.Find("RCCCamera").gameObject.SetActive(true);
            StartCoroutine("CountingCo");
        }
        if (PlayerPrefs.GetInt("Level") == 2)
        {
            Levels[1].transform.Find("Camera").gameObject.SetActive(false);
            Player.transform.Find("RCCCamera").gameObject.SetActive(true);
            StartCoroutine("CountingCo");
        }
        if (PlayerPrefs.GetInt("Level") == 3)
        {
            Levels[2].transform.Find("Camera").gameObject.SetActive(false);
            Player.transform.Find("RCCCamera").gameObject.SetActive(true);
            StartCoroutine("CountingCo");
        }
        if (PlayerPrefs.GetInt("Level") == 4)
        {
            Levels[3].transform.Find("Camera").gameObject.SetActive(false);
            Player.transform.Find("RCCCamera").gameObject.SetActive(true);
            StartCoroutine("CountingCo");
        }
        if (PlayerPrefs.GetInt("Level") == 5)
        {
            Levels[4].transform.Find("Camera").gameObject.SetActive(false);
            Player.transform.Find("RCCCamera").gameObject.SetActive(true);
            StartCoroutine("CountingCo");
        }
        if (PlayerPrefs.GetInt("Level") == 6)
        {
            Levels[5].transform.Find("Camera").gameObject.SetActive(false);
            Player.transform.Find("RCCCamera").gameObject.SetActive(true);
            StartCoroutine("CountingCo");
        }
        if (PlayerPrefs.GetInt("Level") == 7)
        {
            Levels[6].transform.Find("Camera").gameObject.SetActive(false);
            Player.transform.Find("RCCCamera").gameObject.SetActive(true);
            StartCoroutine("CountingCo");
        }
        if (PlayerPrefs.GetInt("Level") == 8)
        {
            Levels[7].transform.Find("Camera").gameObject.SetActive(false);
            Player.transform.Find("RCCCamera").gameObject.SetActive(true);
            StartCoroutine("CountingCo");
        }
        if (PlayerPrefs.GetInt("Level") == 9)
        {
            Levels[8].transform.Find("Camera").gameObject.SetActive(false);
            Player.transform.Find("RCCCamera").gameObject.SetActive(true);
            StartCoroutine("CountingCo");
        }
        if (PlayerPrefs.GetInt("Level") == 10)
        {
            Levels[9].transform.Find("Camera").gameObject.SetActive(false);
            Player.transform.Find("RCCCamera").gameObject.SetActive(true);
            StartCoroutine("CountingCo");
        }
        // Hidden for every Level value, including ones that match no branch above.
        SkipPanel.SetActive(false);
    }

    /// <summary>
    /// Starts the level's start-line Animator, shows the countdown panel for seven seconds, then
    /// reveals the play UI and enables one opponent's RCC_AICarController. Which child is the
    /// opponent depends on the level: C1 for levels 1, 6 and 10, C2 for levels 3, 5, 7 and 9, and
    /// C3 for levels 2, 4 and 8.
    /// </summary>
    IEnumerator CountingCo()
    {
      
        
       
        // These are separate if statements, not an else-if chain. "Level" is read again after each
        // branch, so only one branch runs as long as the value does not change during the wait.
        if (PlayerPrefs.GetInt("Level") == 1)
        {
            // Enabling the Animator here starts the start-line animation at the same moment the
            // countdown panel appears.
            Levels[0].transform.Find("StartingPoint").GetComponent<Animator>().enabled = true;
            CountingPanel.SetActive(true);
            // The countdown length is the same for every level, and the wait is in scaled time.
            yield return new WaitForSeconds(7);
           
           
            CountingPanel.SetActive(false);
            MainCanvas.transform.Find("PlayUI").gameObject.SetActive(true);
            // The opponent's AI controller is switched on only after the countdown has finished.
            Levels[0].transform.Find("C1").GetComponent<RCC_AICarController>().enabled = true;
        }
        if (PlayerPrefs.GetInt("Level") == 2)
        {
            Levels[1].transform.Find("StartingPoint").GetComponent<Animator>().enabled = true;
            CountingPanel.SetActive(true);
            yield return new WaitForSeconds(7);


            CountingPanel.SetActive(false);
            MainCanvas.transform.Find("PlayUI").gameObject.SetActive(true);
            Levels[1].transform.Find("C3").GetComponent<RCC_AICarController>().enabled = true;
        }
        if (PlayerPrefs.GetInt("Level") == 3)
        {
            Levels[2].transform.Find("StartingPoint").GetComponent<Animator>().enabled = true;
            CountingPanel.SetActive(true);
            yield return new WaitForSeconds(7);


          
            CountingPanel.SetActive(false);
            MainCanvas.transform.Find("PlayUI").gameObject.SetActive(true);
            Levels[2].transform.Find("C2").GetComponent<RCC_AICarController>().enabled = true;
        }
        if (PlayerPrefs.GetInt("Level") == 4)
        {
            Levels[3].transform.Find("StartingPoint").GetComponent<Animator>().enabled = true;
            CountingPanel.SetActive(true);
            yield return new WaitForSeconds(7);

            
           
            CountingPanel.SetActive(false);
            MainCanvas.transform.Find("PlayUI").gameObject.SetActive(true);
            Levels[3].transform.Find("C3").GetComponent<RCC_AICarController>().enabled = true;
        }
        if (PlayerPrefs.GetInt("Level") == 5)
        {
            Levels[4].transform.Find("StartingPoint").GetComponent<Animator>().enabled = true;
            CountingPanel.SetActive(true);
            yield return new WaitForSeconds(7);

          
           
            CountingPanel.SetActive(false);
            MainCanvas.transform.Find("PlayUI").gameObject.SetActive(true);
            Levels[4].transform.Find("C2").GetComponent<RCC_AICarController>().enabled = true;
        }
        if (PlayerPrefs.GetInt("Level") == 6)
        {
            Levels[5].transform.Find("StartingPoint").GetComponent<Animator>().enabled = true;
            CountingPanel.SetActive(true);
            yield return new WaitForSeconds(7);

           
           
            CountingPanel.SetActive(false);
            MainCanvas.transform.Find("PlayUI").gameObject.SetActive(true);
            Levels[5].transform.Find("C1").GetComponent<RCC_AICarController>().enabled = true;
        }
        if (PlayerPrefs.GetInt("Level") == 7)
        {
            Levels[6].transform.Find("StartingPoint").GetComponent<Animator>().enabled = true;
            CountingPanel.SetActive(true);
            yield return new WaitForSeconds(7);

          
            
            CountingPanel.SetActive(false);
            MainCanvas.transform.Find("PlayUI").gameObject.SetActive(true);
            Levels[6].transform.Find("C2").GetComponent<RCC_AICarController>().enabled = true;
        }
        if (PlayerPrefs.GetInt("Level") == 8)
        {
            Levels[7].transform.Find("StartingPoint").GetComponent<Animator>().enabled = true;
            CountingPanel.SetActive(true);
            yield return new WaitForSeconds(7);

           
           
            CountingPanel.SetActive(false);
            MainCanvas.transform.Find("PlayUI").gameObject.SetActive(true);
            Levels[7].transform.Find("C3").GetComponent<RCC_AICarController>().enabled = true;
        }
        if (PlayerPrefs.GetInt("Level") == 9)
        {
            Levels[8].transform.Find("StartingPoint").GetComponent<Animator>().enabled = true;
            CountingPanel.SetActive(true);
            yield return new WaitForSeconds(7);

          
            CountingPanel.SetActive(false);
            MainCanvas.transform.Find("PlayUI").gameObject.SetActive(true);
            Levels[8].transform.Find("C2").GetComponent<RCC_AICarController>().enabled = true;
        }
        if (PlayerPrefs.GetInt("Level") == 10)
        {
            Levels[9].transform.Find("StartingPoint").GetComponent<Animator>().enabled = true;
            CountingPanel.SetActive(true);
            yield return new WaitForSeconds(7);

           
           
            CountingPanel.SetActive(false);
            MainCanvas.transform.Find("PlayUI").gameObject.SetActive(true);
            Levels[9].transform.Find("C1").GetComponent<RCC_AICarController>().enabled = true;
        }

    }

    /// <summary>
    /// Plays the level's cinematic camera for a per-level time while the skip panel is visible,
    /// then switches to the car camera and chains into CountingCo. The waits are 10, 17, 9.5, 9.5,
    /// 13, 21, 18, 21, 20 and 20 seconds for levels 1 to 10.
    /// </summary>
    IEnumerator CameraCoRutine()
    {

        if (PlayerPrefs.GetInt("Level") == 1)
        {
           
            SkipPanel.SetActive(true);
            MainCanvas.transform.Find("PlayUI").gameObject.SetActive(false);
            Levels[0].transform.Find("Camera").gameObject.SetActive(true);
            // Without a skip, level 1 takes 10 seconds here plus CountingCo's 7, so its opponent
            // starts 17 seconds after load.
            yield return new WaitForSeconds(10);
            Levels[0].transform.Find("Camera").gameObject.SetActive(false);
            Player.transform.Find("RCCCamera").gameObject.SetActive(true);
            SkipPanel.SetActive(false);
            // Starting CountingCo from here instead of continuing inline keeps the countdown
            // identical whether it is reached by waiting or by the Skip button.
            StartCoroutine("CountingCo");

        }

        else if (PlayerPrefs.GetInt("Level") == 2)
        {
            SkipPanel.SetActive(true);
            MainCanvas.transform.Find("PlayUI").gameObject.SetActive(false);
            Levels[1].transform.Find("Camera").gameObject.SetActive(true);
            yield return new WaitForSeconds(17);
            Levels[1].transform.Find("Camera").gameObject.SetActive(false);
            Player.transform.Find("RCCCamera").gameObject.SetActive(true);
            SkipPanel.SetActive(false);
            StartCoroutine("CountingCo");
        }
        else if (PlayerPrefs.GetInt("Level") == 3)
        {
            SkipPanel.SetActive(true);
            MainCanvas.transform.Find("PlayUI").gameObject.SetActive(false);
            Levels[2].transform.Find("Camera").gameObject.SetActive(true);
            yield return new WaitForSeconds(9.5f);
            Levels[2].transform.Find("Camera").gameObject.SetActive(false);
            Player.transform.Find("RCCCamera").gameObject.SetActive(true);
            SkipPanel.SetActive(false);
            StartCoroutine("CountingCo");
        }
        else if (PlayerPrefs.GetInt("Level") == 4)
        {
            SkipPanel.SetActive(true);
            MainCanvas.transform.Find("PlayUI").gameObject.SetActive(false);
            Levels[3].transform.Find("Camera").gameObject.SetActive(true);
            yield return new WaitForSeconds(9.5f);
            Levels[3].transform.Find("Camera").gameObject.SetActive(false);
            Player.transform.Find("RCCCamera").gameObject.SetActive(true);
            SkipPanel.SetActive(false);
            StartCoroutine("CountingCo");
        }
        else if (PlayerPrefs.GetInt("Level") == 5)
        {
            SkipPanel.SetActive(true);
            MainCanvas.transform.Find("PlayUI").gameObject.SetActive(false);
            Levels[4].transform.Find("Camera").gameObject.SetActive(true);
            yield return new WaitForSeconds(13);
            Levels[4].transform.Find("Camera").gameObject.SetActive(false);
            Player.transform.Find("RCCCamera").gameObject.SetActive(true);
            SkipPanel.SetActive(false);
            StartCoroutine("CountingCo");
        }
        else if (PlayerPrefs.GetInt("Level") == 6)
        {
            SkipPanel.SetActive(true);
            MainCanvas.transform.Find("PlayUI").gameObject.SetActive(false);
            Levels[5].transform.Find("Camera").gameObject.SetActive(true);
            yield return new WaitForSeconds(21);
            Levels[5].transform.Find("Camera").gameObject.SetActive(false);
            Player.transform.Find("RCCCamera").gameObject.SetActive(true);
            SkipPanel.SetActive(false);
            StartCoroutine("CountingCo");
        }
        else if (PlayerPrefs.GetInt("Level") == 7)
        {
            SkipPanel.SetActive(true);
            MainCanvas.transform.Find("PlayUI").gameObject.SetActive(false);
            Levels[6].transform.Find("Camera").gameObject.SetActive(true);
            yield return new WaitForSeconds(18);
            Levels[6].transform.Find("Camera").gameObject.SetActive(false);
            Player.transform.Find("RCCCamera").gameObject.SetActive(true);
            SkipPanel.SetActive(false);
            StartCoroutine("CountingCo");
        }
        else if (PlayerPrefs.GetInt("Level") == 8)
        {
            SkipPanel.SetActive(true);
            MainCanvas.transform.Find("PlayUI").gameObject.SetActive(false);
            Levels[7].transform.Find("Camera").gameObject.SetActive(true);
            yield return new WaitForSeconds(21);
            Levels[7].transform.Find("Camera").gameObject.SetActive(false);
            Player.transform.Find("RCCCamera").gameObject.SetActive(true);
            SkipPanel.SetActive(false);
            StartCoroutine("CountingCo");
        }
        else if (PlayerPrefs.GetInt("Level") == 9)
        {
            SkipPanel.SetActive(true);
            MainCanvas.transform.Find("PlayUI").gameObject.SetActive(false);
            Levels[8].transform.Find("Camera").gameObject.SetActive(true);
            yield return new WaitForSeconds(20);
            Levels[8].transform.Find("Camera").gameObject.SetActive(false);
            Player.transform.Find("RCCCamera").gameObject.SetActive(true);
            SkipPanel.SetActive(false);
            StartCoroutine("CountingCo");
        }
        else if (PlayerPrefs.GetInt("Level") == 10)
        {
            SkipPanel.SetActive(true);
            MainCanvas.transform.Find("PlayUI").gameObject.SetActive(false);
            Levels[9].transform.Find("Camera").gameObject.SetActive(true);
            // Levels 9 and 10 use the same 20-second cinematic.
            yield return new WaitForSeconds(20);
            Levels[9].transform.Find("Camera").gameObject.SetActive(false);
            Player.transform.Find("RCCCamera").gameObject.SetActive(true);
            SkipPanel.SetActive(false);
            StartCoroutine("CountingCo");
        }
    }
}
