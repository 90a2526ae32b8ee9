/*
 * Runs the end-of-level screen. Start reads the stored result and the unlock progress from
 * PlayerPrefs, shows the completed or failed panel, and schedules the menu, restart and next
 * buttons to appear. The button handlers show the loading panel and start waitforLevelLoad, which
 * opens mission selection or the scene named from the stored Level, then requests an ad unless
 * isAdsoff is set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameOver : MonoBehaviour
{

    public GameObject loading;
    public GameObject next, restart, menu;
    public GameObject level_Completed, level_Failed;


    public GameObject r1;
    int unlockpref,levelpref;





    void Start()
    {

        // Buttons appear half a second apart; SHOW2 reads levelpref, which is assigned below but
        // before any of these fire.
        Invoke("SHOW", 0.5f);
        Invoke("SHOW1", 1f);
        Invoke("SHOW2", 1.5f);
        unlockpref = PlayerPrefs.GetInt("UnlockedLevel");
        levelpref = PlayerPrefs.GetInt("Level");
        print(unlockpref);

        if (PlayerPrefs.GetString("GameOver") == "LevelCompleted")
        {
            PlayerPrefs.SetString("GameOver", "LevelCompleted");
            print("current level : "+PlayerPrefs.GetInt("Level"));
         
            level_Completed.SetActive(true);

            // The unlock count stops at 20, so at 20 Start returns early and the completion screen
            // view is not logged. Only beating the last unlocked level unlocks the next one.
            if (unlockpref < 20)
            {
                if (levelpref >= unlockpref)
                {
                    PlayerPrefs.SetInt("UnlockedLevel", PlayerPrefs.GetInt("UnlockedLevel") + 1);
                }
            }
            else { return; }
                                       
            if (Application.internetReachability != NetworkReachability.NotReachable)
            {
                GoogleAnalyticsV4.instance.LogScreen("Game Completed");
            }        
        }

        if (PlayerPrefs.GetString("GameOver") == "Failed")
        {
            level_Failed.SetActive(true);
            if (Application.internetReachability != NetworkReachability.NotReachable)
            {
                GoogleAnalyticsV4.instance.LogScreen("Game Failed");
            }
        }

    }

    void SHOW()
    {
        menu.SetActive(true);
    }

  void SHOW1()
    {
        restart.SetActive(true);
    }
   void SHOW2()
    {
        // Level 20 has no following level, so the next button stays hidden there.
        if (levelpref == 20)
        {
            next.SetActive(false);

        }
        else
        {
            next.SetActive(true);
        }
    }

    public void MenuFun()
    {
        GameObject.FindGameObjectWithTag("IAS").transform.GetComponent<GUITexture>().enabled = false;
        loading.SetActive(true);
        StartCoroutine(waitforLevelLoad(1));
    }
    public void Next()
    {
        // Advances the stored Level before loading, so Level 3 becomes 4 and waitforLevelLoad(2)
        // opens scene Level4.
        PlayerPrefs.SetInt("Level", PlayerPrefs.GetInt("Level") + 1);
        loading.SetActive(true);
        StartCoroutine(waitforLevelLoad(2));
    }
    public void GORestartFun()
    {
        // Restores normal time so the reloaded level does not start frozen if time was stopped.
        Time.timeScale = 1;
        GameObject.FindGameObjectWithTag("IAS").transform.GetComponent<GUITexture>().enabled = false;
        loading.SetActive(true);
        StartCoroutine(waitforLevelLoad(2));
    }


    IEnumerator waitforLevelLoad(int scene)
    {
        
        // Waits one frame so the loading panel can draw before the scene load.
        yield return null;
        if (scene == 1)
        {
            SceneManager.LoadScene("Mission Selection");
        }
        else if (scene == 2)
        {
            SceneManager.LoadScene("Level" + PlayerPrefs.GetInt("Level"));
        }
        if(PlayerPrefs.GetInt("isAdsoff")==0)
        {
            AdsHandler.Instance.LoadAd();
        }
        StopCoroutine(waitforLevelLoad(scene));
    }
}
