/*
 * Runs one gameplay level. Start reads the 1-based Level from PlayerPrefs, activates that level's
 * object, loads its time limit and spawns the saved vehicle at the level's start point. Objectives
 * or other UI must call StartLevel before the countdown runs; Update then ticks it down until
 * LevelComplete stops it or a time-out calls LevelFail_Water. Complete and fail both leave
 * Time.timeScale near zero, so every button that leaves the screen sets it back to 1 first. Coin
 * totals and level unlocks are kept in PlayerPrefs under the keys XP, UnlockedLevels and Level.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour
{
    public SoundManager soundManager;
    public stopWatch StopWatch;
    public GameObject LongDriveMode, StopWatchGauge, TotalCoinsText, PauseButton;
    public Text StartingRaceText;
    public GameObject fuelButton;
    public Text totalFuelPacks;
    public AudioSource SlowMotionEffect, FirePop, LevelCompleteMusic, LevelFailMusic, Gameplay, IgnitionSound, Start_321_girl, HornSound, buttonclick, CoinsCountingSound, CoinsCollectSound;
    public GameObject LevelCompleteDialogue;
    Vector3 jeepPosition = new Vector3();
    Quaternion jeepRotation = new Quaternion();
    public Text CoinsOnLevelComplete;
    public int[] CoinsForEachLevel;
    public GameObject LevelFailDialogue_Water;
    public GameObject LevelFailDialogue_Time;
    public RCC_CarControllerV3[] selectableVehicles;
    public GameObject newJeep;
    public GameObject[] Levels;
    public Transform[] StartingPositions;
    public Transform[] LongDriveRandomPositions;
    public RCC_Camera Camera;
    public GameObject nextbutton;
    /// <summary>
    /// 1-based level number; Levels, levelTimings, StartingPositions and CoinsForEachLevel are all
    /// indexed with level - 1.
    /// </summary>
    int level;
    bool cashPointPass;
    public int selectedCarIndex;

    /// <summary>
    /// Time limit in seconds for each level; Start copies one entry into currentLevelTime.
    /// </summary>
    public int[] levelTimings;

    float currentLevelTime;
    public Text timeText;
    /// <summary>
    /// Turns the countdown in Update on or off; StartGame sets it, and LevelComplete or a time-out
    /// clears it.
    /// </summary>
    public bool isStartTime = false;
    public GameObject loading;
    public GameObject textGo;
    public GameObject env;
    bool isWatchVideoClicked;

   
    void Awake()
    {
        env.SetActive(true);
    }
    void Start()
    {
        ConsoliAds.onRewardedVideoAdShownEvent += onRewardedVideoAdShownEvent;
        level = PlayerPrefs.GetInt("Level", 1);
        Debug.Log("level no  " + level);
        Levels[level-1].SetActive(true);
        currentLevelTime = levelTimings[level - 1];
        // The saved bus number is 1-based, so bus 1 selects selectableVehicles[0].
        selectedCarIndex = PlayerPrefs.GetInt("Selected Bus", 1) - 1;
        SpawnJeep();

    }

    void SpawnJeep()
    {
        jeepPosition = StartingPositions[level - 1].position;
        jeepRotation = StartingPositions[level - 1].rotation;
        // Spawned one unit above the start point so the vehicle drops onto the ground rather than
        // starting inside it.
        newJeep = Instantiate(selectableVehicles[selectedCarIndex].gameObject, jeepPosition + Vector3.up, jeepRotation);
        newJeep.GetComponent<RCC_CarControllerV3>().canControl = true;
        Camera.SetPlayerCar(newJeep);
    }

    public void RbDeactive()
    {
        newJeep.GetComponent<Rigidbody>().isKinematic = true;
    }

    public IEnumerator GoDialogue()
    {
        yield return new WaitForSeconds(1f);
        textGo.SetActive(false);
    }
    public void ReSpawnBus()
    {
        newJeep.GetComponent<RCC_CarControllerV3>().ResetCar();
    }

    public void RbActive()
    {
        newJeep.GetComponent<Rigidbody>().isKinematic = false;
    }
    /// <summary>
    /// Sets fuel, toggles the engine and holds the body kinematic; StartGame releases it one second
    /// later.
    /// </summary>
    public void StartLevel()
    {
        StartCoroutine("StartGame");
        newJeep.GetComponent<RCC_CarControllerV3>().fuelInput = 1;
        newJeep.GetComponent<RCC_CarControllerV3>().KillOrStartEngine();
        newJeep.GetComponent<Rigidbody>().isKinematic = true;
    }
    /// <summary>
    /// Starts the timer at once, frees the vehicle after one second, then shows the pause button
    /// after another second.
    /// </summary>
    IEnumerator StartGame()
    {
        isStartTime = true;
        yield return new WaitForSeconds(1f);
        newJeep.GetComponent<Rigidbody>().isKinematic = false;
        yield return new WaitForSeconds(1f);

        PauseButton.SetActive(true);
        if (PlayerPrefs.GetInt("Mode", 0) == 1)
        {
        }


    }

    private void Update()
    {
        if (isStartTime)
        {
            // For example, with 125 seconds left the text reads "2 : 05"; once the time reaches
            // zero the level fails through LevelFail_Water, and the flag is cleared so that this
            // runs only once.
            if (currentLevelTime >0)
            {
                currentLevelTime -= Time.deltaTime;
                timeText.text = ToMiutesSeconds((int)currentLevelTime);
            }
            else
            {
                LevelFail_Water();
                isStartTime = false;
            }
        }



    }
    /// <summary>
    /// Whole minutes come from integer division and the rest of the seconds from the remainder;
    /// seconds below 10 get a leading zero.
    /// </summary>
    string ToMiutesSeconds(int time)
    {
        int minutes = time / 60;
        int seconds = time % 60;
        if (seconds >= 10)
        {
            return minutes + " : " + seconds;
        }
        else
        {
            return minutes + " : 0" + seconds;
        }
    }
    public void SoundEffectsForLevelComplete()
    {
        StartCoroutine("SoundEffectsHandler");
    }
    IEnumerator SoundEffectsHandler()
    {
        Gameplay.Stop();
        SlowMotionEffect.Play();
        yield return new WaitForSeconds(0.1f);
        FirePop.Play();
        yield return new WaitForSeconds(0.2f);

    }
    public void LevelComplete()
    {
        newJeep.GetComponent<RCC_CarControllerV3>().fuelInput = 0;
        isStartTime = false;
        // Stops StartGame, SoundEffectsHandler and any other coroutine on this component before
        // the completion sequence begins.
        StopAllCoroutines();
        StartCoroutine("LevelCompleted");
    }
    IEnumerator LevelCompleted()
    {
        // Unlocks the next level only when this one is the highest unlocked; for example,
        // finishing level 3 while UnlockedLevels is 3 sets it to 4, but replaying level 2 changes
        // nothing.
        if (level >= PlayerPrefs.GetInt("UnlockedLevels", 1))
        {
            PlayerPrefs.SetInt("UnlockedLevels", level + 1);
            Debug.Log(PlayerPrefs.GetInt("UnlockedLevels", 1));
        }

        Gameplay.Stop();
        LevelCompleteMusic.Play();
        // Level 15 shows no Next button.
        if (PlayerPrefs.GetInt("Level", 1) == 15)
        {
            nextbutton.SetActive(false);
        }
        else
        {
            nextbutton.SetActive(true);
        }
        LevelCompleteDialogue.SetActive(true);

        newJeep.GetComponent<Rigidbody>().isKinematic = true;
        CoinsOnLevelComplete.text = PlayerPrefs.GetInt("XP").ToString();
        yield return new WaitForSeconds(1f);
        ConsoliGSSUtills.showAd(2);
        yield return new WaitForSeconds(1f);
        StartCoroutine("countCoins");

    }

    /// <summary>
    /// Counts up in steps of 50 for display. For example, XP 1000 and a level award of 300 show
    /// 1000, 1050 and so on up to 1300; the loop exits when the counter reaches 1350, and the exact
    /// 1300 is saved.
    /// </summary>
    IEnumerator countCoins()
    {
        int totalCoins = PlayerPrefs.GetInt("XP", 0);
        int newcoins = totalCoins + CoinsForEachLevel[level - 1];
        StartCoroutine("CountingSound");
        while (totalCoins <= newcoins)
        {
            CoinsOnLevelComplete.text = totalCoins.ToString();
            totalCoins += 50;
            yield return new WaitForSeconds(0.001f);
        }
        StopCoroutine("CountingSound");
        CoinsOnLevelComplete.color = Color.yellow;
        CoinsCollectSound.Play();
        PlayerPrefs.SetInt("XP", newcoins);
        // Freezes scaled time and physics behind the dialogue until a button sets the scale back
        // to 1.
        Time.timeScale = 0.000001f;
    }
    /// <summary>
    /// Loops until it is stopped, playing the counting click every 0.1 seconds.
    /// </summary>
    public IEnumerator CountingSound()
    {
        while (true)
        {
            CoinsCountingSound.Play();
            yield return new WaitForSeconds(0.1f);
        }
    }
    public void LevelFail_Water()
    {
        Gameplay.Stop();
        LevelFailMusic.Play();
        LevelFailDialogue_Water.SetActive(true);
        // Near-zero time scale halts the vehicle and the countdown while the failure dialogue is
        // shown.
        Time.timeScale = 0.000001f;
        ConsoliGSSUtills.showAd(2);
    }

    public void NextLevelClicked()
    {
        buttonclick.Play();
        Time.timeScale = 1f;
        // Advances the saved level, then reloads GamePlay so that Start picks up the new number.
        PlayerPrefs.SetInt("Level", PlayerPrefs.GetInt("Level", 1) + 1);
        loading.SetActive(true);
        SceneManager.LoadScene("GamePlay");
    }
    public void RestartLevel()
    {
        buttonclick.Play();
        Time.timeScale = 1f;
        // Reloads the current scene by build index; Level in PlayerPrefs is not changed, so the
        // same level replays.
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);

    }
    public void BackToMainMenu()
    {
        buttonclick.Play();
        Time.timeScale = 1f;
        loading.SetActive(true);
        ConsoliGSSUtills.showAd(1);
        SceneManager.LoadScene("TukTukMenu");
        loading.SetActive(false);
    }


    public void watchVideoButtonClicked()
    {
        // The flag marks this rewarded video as started from this screen;
        // onRewardedVideoAdShownEvent checks it before rewarding.
        isWatchVideoClicked = true;
        ConsoliGSSUtills.showRewardedVideo();
    }
    /// <summary>
    /// Rewards only a video this screen started, once.
    /// </summary>
    public void onRewardedVideoAdShownEvent()
    {
        if (isWatchVideoClicked)
        {
            isWatchVideoClicked = false;
            incentivizeUsers();
        }
    }
    public void incentivizeUsers()
    {
        Debug.Log("User rewarded With Fuel");
    }
    public void PauseClicked()
    {

        buttonclick.Play();
        // Mutes the vehicle by deactivating its child object named "All Audio Sources";
        // ResumetheGame turns it back on.
        newJeep.gameObject.transform.Find("All Audio Sources").gameObject.SetActive(false);
        Gameplay.Stop();
        ConsoliGSSUtills.showAd(3);
    }
    public void ResumeClicked()
    {
        // At a time scale of 0.001, the 0.001-second wait in ResumetheGame lasts about one real
        // second before full speed returns.
        Time.timeScale = 0.001f;
        StartCoroutine("ResumetheGame");
    }
    IEnumerator ResumetheGame()
    {
        yield return new WaitForSeconds(0.001f);
        newJeep.gameObject.transform.Find("All Audio Sources").gameObject.SetActive(true);
        Gameplay.Play();
        Time.timeScale = 1;
        yield return new WaitForSeconds(1f);
        PauseButton.SetActive(true);
    }
    public void HornButtonOn()
    {
        HornSound.Play();
    }
}
