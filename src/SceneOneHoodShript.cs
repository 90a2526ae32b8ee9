/*
 * Controls the gameplay session: pause, resume, restart and menu loading, control-mode switches, a
 * skip-level offer and the end-of-level flow. Other scripts end a level by setting endPosition or
 * gameOver. Update then calls gameCalculation every frame, which on levels 1, 4 and 7 opens the R1
 * rating panel and on other levels loads the GameOver scene through LevelCompleteStuff. The rating
 * panels lead from R1 to R2 or R3, and each final answer restores Time.timeScale and calls
 * LevelCompleteStuff. Progress is kept in the PlayerPrefs keys Level, UnlockedLevel, GameOver and
 * RateDone.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using System;


public class SceneOneHoodShript : MonoBehaviour
{
    public GameObject pauseMenu, loading, controls;

    [HideInInspector]
    public bool isPause;

    [HideInInspector]
    public bool gameOver;

    [HideInInspector]
    public bool endPosition;

    [HideInInspector]
    public int earning;

    [HideInInspector]
    public int levelpref;

    [HideInInspector]
    public int counter;

    [HideInInspector]
    public int unlockpref;

    TimeSpan remainTime;

    public Text objectiveText;
    public string[] message;

    AudioSource source;

    public AudioClip click;

    public Slider brightnessSlider;

    public GameObject R1, R2, R3;

    public GameObject SkipPanel;

    GameObject map;

    void Awake()
    {
        print("current level : " + PlayerPrefs.GetInt("Level"));

        source = Camera.main.GetComponent<AudioSource>();

        // PlayerPrefs.GetInt returns 0 for a missing key, so a first run reads level 0.
        levelpref = PlayerPrefs.GetInt("Level");
        unlockpref = PlayerPrefs.GetInt("UnlockedLevel");
    }

    void ClickFun()
    {
        source.PlayOneShot(click);
    }

    void Start()
    {
        // Unity names this clone New(Clone), which the pause, resume, restart and menu handlers
        // look up, so they depend on this Start having run.
        Instantiate(Resources.Load("New"));

        print(endPosition);
        AudioListener.volume = 1;

        source = Camera.main.GetComponent<AudioSource>();


        // Types the first entry of message, so message must hold at least one string.
        objectiveText.GetComponent<Typing>().Typer(message[0], 0.2f);
        Time.timeScale = 1f;

        counter = 1;

        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            GoogleAnalyticsV4.instance.LogScreen("Loaded game play.");
        }
    }

    void Update()
    {
        gameCalculation();
        Camera.main.GetComponent<Brightness>().brightness = brightnessSlider.value;
    }

    public void gameCalculation()
    {
        if (endPosition == true || gameOver == true)
        {
            // Reads the stored Level rather than levelpref, so a change to PlayerPrefs during play
            // counts here.
            if (PlayerPrefs.GetInt("Level") == 1 || PlayerPrefs.GetInt("Level") == 4 || PlayerPrefs.GetInt("Level") == 7)
            {
                // Time runs at a thousandth of normal speed, so a 2 second scaled wait would last
                // about 2000 real seconds.
                Time.timeScale = 0.001f;
                R1.SetActive(true);
                R1.transform.GetChild(2).GetComponent<Text>().text = "Thank you so much for playing our game! We really do appreciate it! Do you like it?";
            }

            else
            {
                LevelCompleteStuff();
            }
        }
    }

    public void pauseFunction()
    {
        ClickFun();

        if(FindObjectOfType<MapCheckerScript>())
        {
            map = FindObjectOfType<MapCheckerScript>().gameObject;
            // Alpha 0 hides the map but keeps it active, and ResumeFun sets the alpha back to 1.
            map.transform.GetComponentInChildren<CanvasGroup>().alpha = 0;
        }
        

        controls.GetComponent<CanvasGroup>().alpha = 0;

        GameObject.FindGameObjectWithTag("IAS").transform.GetComponent<GUITexture>().enabled = true;
        GameObject.Find("New(Clone)").transform.GetComponent<GUITexture>().enabled = true;

        // Only levels 2 and 4 move the overlay. Legacy GUITexture positions give x and y as
        // fractions of the screen.
        if(levelpref == 2 || levelpref == 4)
        {
            GameObject.Find("New(Clone)").transform.position = new Vector3(0.86f, 0.62f, 10f);
        }

        Time.timeScale = 0.001f;
        isPause = true;
        pauseMenu.SetActive(true);
        // The click sound started before this mute, and ResumeFun sets the volume back to 1.
        AudioListener.volume = 0;
    }

    public void MenuFun()
    {
        GameObject.FindGameObjectWithTag("IAS").transform.GetComponent<GUITexture>().enabled = false;
        GameObject.Find("New(Clone)").transform.GetComponent<GUITexture>().enabled = false;

        // Scaled time is restored first because Load_Level waits 2 scaled seconds, which the 0.001
        // pause scale would stretch to about 2000 real seconds.
        Time.timeScale = 1;
        StartCoroutine(Load_Level("Mission Selection"));
    }

    IEnumerator Load_Level(string name)
    {
        loading.SetActive(true);
        yield return new WaitForSeconds(2);

        // Restart is a sentinel name that means reloading the active scene by its build index.
        if (name == "Restart")
        {
            SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
        }
        else
        {
            SceneManager.LoadScene(name);
        }

        // LoadScene takes effect later in the frame, so this still runs. A missing isAdsoff key
        // reads as 0, and then an ad is loaded.
        if (PlayerPrefs.GetInt("isAdsoff") == 0)
        {
            AdsHandler.Instance.LoadAd();
        }
        StopCoroutine(Load_Level(name));
    }

    IEnumerator Load_Level_rating(string name)
    {
        print("In coroutine Load_Level " + name);
        // This 5 second wait uses the current time scale, so at the 0.001 rating scale it lasts
        // far longer.
        yield return new WaitForSeconds(5);

        loading.SetActive(true);
        Time.timeScale = 1f;
        yield return new WaitForSeconds(2);

        Time.timeScale = 1f;

        print("Out coroutine Load_Level " + name);

        SceneManager.LoadScene(name);

        StopCoroutine(Load_Level_rating(name));
    }

    public void Pause_RestartFun()
    {
        ClickFun();
        // Restored before Load_Level for the same reason as in MenuFun.
        Time.timeScale = 1;

        controls.GetComponent<CanvasGroup>().alpha = 0;
        GameObject.FindGameObjectWithTag("IAS").transform.GetComponent<GUITexture>().enabled = false;
        GameObject.Find("New(Clone)").transform.GetComponent<GUITexture>().enabled = false;

        loading.SetActive(true);
        StartCoroutine(Load_Level("Restart"));
    }

    public void ResumeFun()
    {
        if (FindObjectOfType<MapCheckerScript>())
        {
            map = FindObjectOfType<MapCheckerScript>().gameObject;
            map.transform.GetComponentInChildren<CanvasGroup>().alpha = 1;
        }
        controls.GetComponent<CanvasGroup>().alpha = 1;

        ClickFun();

        Time.timeScale = 1;

        controls.GetComponent<CanvasGroup>().alpha = 1;
        GameObject.FindGameObjectWithTag("IAS").transform.GetComponent<GUITexture>().enabled = false;
        GameObject.Find("New(Clone)").transform.GetComponent<GUITexture>().enabled = false;

        pauseMenu.SetActive(false);
        AudioListener.volume = 1;
        isPause = false;
    }

    public void Steering()
    {
        // Steering and Buttons each set both RCC flags, so whichever was called last decides the
        // mode, and Buttons turns both flags off.
        RCC_Settings.instance.useSteeringWheelForSteering = true;
        RCC_Settings.instance.useAccelerometerForSteering = false;
    }

    public void Buttons()
    {
        RCC_Settings.instance.useSteeringWheelForSteering = false;
        RCC_Settings.instance.useAccelerometerForSteering = false;
    }

    public void RateUS1OK()
    {
        R1.SetActive(false);
        R2.SetActive(true);
        R2.transform.GetChild(2).GetComponent<Text>().text = "That's really cool for us to hear! Thank you so much! Would you mind leaving us some feedback about what you nwould like to see in the game or what you like about the game?";
    }

    public void RateUS1NO()
    {
        R1.SetActive(false);
        R3.SetActive(true);
        R3.transform.GetChild(2).GetComponent<Text>().text = "We are sorry to hear that you dont like the game so much :( Would you mind letting us know why please? So that we can make our future games more enjoyable for you? We listen to every thing we are told, Good or Bad.";
    }

    public void RateUS2OK()
    {
        // Restores normal time before leaving, since the rating flow ran at the 0.001 scale.
        Time.timeScale = 1f;

        R2.SetActive(false);
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.constructionsim");
        // Sets RateDone to 1 and then leaves through the same end path as the other answers.
        PlayerPrefs.SetInt("RateDone", 1);
        LevelCompleteStuff();
    }

    public void RateUS2NO()
    {
        R2.SetActive(false);
        R3.SetActive(true);
    }

    public void RateUS3OK()
    {
        Time.timeScale = 1f;

        R3.SetActive(false);
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.constructionsim");
        PlayerPrefs.SetInt("RateDone", 1);
        LevelCompleteStuff();
    }

    public void RateUS3NO()
    {
        Time.timeScale = 1f;

        R3.SetActive(false);
        LevelCompleteStuff();
    }

    void LevelCompleteStuff()
    {
        // endPosition is checked first, so when both flags are set the level counts as completed.
        if (endPosition == true)
        {
            PlayerPrefs.SetString("GameOver", "LevelCompleted");
            if (Application.internetReachability != NetworkReachability.NotReachable)
            {
                GoogleAnalyticsV4.instance.LogScreen("Game Completed");
            }
        }
        else if (gameOver == true)
        {
            PlayerPrefs.SetString("GameOver", "Failed");
        }

        // Loads GameOver for both outcomes. If neither flag is set, the stored GameOver string
        // keeps its previous value.
        SceneManager.LoadScene("GameOver");
    }

    public void skipfun()
    {
        // Slows play to near zero speed behind the skip panel, and skipNo undoes both.
        Time.timeScale = 0.001f;
        SkipPanel.SetActive(true);
    }

    public void skipNo()
    {
        Time.timeScale = 1;
        SkipPanel.SetActive(false);
    }

    public void skipYes()
    {
        // Skipping moves the current level up by one, and the unlocked level too when the skipped
        // level was the last unlocked one, with no upper bound, so skipping from the last level
        // points to a scene that may not exist.
        PlayerPrefs.SetInt("Level", PlayerPrefs.GetInt("Level") + 1);
        if (PlayerPrefs.GetInt("Level") > PlayerPrefs.GetInt("UnlockedLevel"))
        {
            PlayerPrefs.SetInt("UnlockedLevel", PlayerPrefs.GetInt("UnlockedLevel") + 1);
        }
        SkipPanel.SetActive(false);
        loading.SetActive(true);
        // For example, Level 3 with UnlockedLevel 3 becomes Level 4 with UnlockedLevel 4, and the
        // scene named Level4 is loaded.
        SceneManager.LoadScene("Level" + PlayerPrefs.GetInt("Level"));
        UnityAdsHelper.ShowAd("rewardedVideo");
        // Still runs after LoadScene and resets the time scale that skipfun lowered.
        Time.timeScale = 1;
    }
}
