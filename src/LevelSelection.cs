/*
 * Drives the level selection screen. Awake makes sure at least one level is stored as unlocked,
 * Start clears the lock overlay and fills the caption for each unlocked level, and the left and
 * right handlers page through one level panel at a time. Update keeps the current page's lock
 * overlay and the select button in step with the unlock count, and toggles an exit dialog on
 * Cancel. LoadLevel stores the chosen level and, if it is unlocked, loads the current page's scene
 * after two seconds.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LevelSelection : MonoBehaviour
{

    public int levelNum = 1;
    public Button[] levelButton;
    public GameObject loading;
    public GameObject leftbtn;
    public GameObject rightbtn;
    public GameObject selectbtn;
    public GameObject exitdlg;
    public int pageNo;
    public AudioClip click;
    private AudioSource source;
    int unlockLevelNum;
    public GameObject[] pages;
    public String[] messages;
    public GUITexture[] adsArray;

    bool quitting;
    // Use this for initialization

    void Awake()
    {
        print(PlayerPrefs.GetInt("UnlockedLevel"));
        // A missing key reads as 0, so a first run starts with level 1 unlocked.
        if (PlayerPrefs.GetInt("UnlockedLevel") == 0)
        {
            PlayerPrefs.SetInt("UnlockedLevel", 1);
        }

        unlockLevelNum = PlayerPrefs.GetInt("UnlockedLevel");

    }

    void Start()
    {
        loading.SetActive(false);
        quitting = false;
        GoogleAnalyticsV4.instance.LogScreen("Level Selection");
        AudioListener.volume = 1;
        source = Camera.main.GetComponent<AudioSource>();
        pageNo = 0;
        levelNum = 1;
        unlockLevels(unlockLevelNum);
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            GoogleAnalyticsV4.instance.LogScreen("LoadedScene " + Application.loadedLevelName);
        }

    }

    void Update()
    {
        if (Input.GetButtonDown("Cancel"))
        {
            // Each Cancel press flips the dialog: one press opens it and swaps the IAS_Handler
            // texture for the ad textures after 0.5 s, and the next press closes it through NoFun.
            quitting = !quitting;
            if (quitting)
            {
                exitdlg.SetActive(true);
                
                GameObject.Find("IAS_Handler").GetComponent<GUITexture>().enabled = false;
                Invoke("ShowIAS", 0.5f);
            }
            else
            {
                NoFun();
            }
        }
        // Page p shows level p+1 and is open when p < unlockLevelNum; with 3 unlocked, pages 0–2
        // show the select button and page 3 shows the lock.
        if (pageNo < unlockLevelNum)
        {
            levelButton[pageNo].transform.GetChild(0).gameObject.SetActive(false);
            selectbtn.SetActive(true);
        }
        else
        {
            levelButton[pageNo].transform.GetChild(0).gameObject.SetActive(true);
            selectbtn.SetActive(false);
        }

    }

    void ShowIAS()
    {
        GameObject.Find("IAS_Handler").GetComponent<GUITexture>().enabled = false;

        for (int i = 0; i < adsArray.Length; i++)
        {
            adsArray[i].GetComponent<GUITexture>().enabled = true;
        }
    }

    void nextButtonFunction()
    {
        // levelNum comes from LoadLevel, but Level is then overwritten with pageNo + 1, so the
        // scene that loads follows the current page.
        if (unlockLevelNum >= levelNum)
        {
            loading.SetActive(true);
            PlayerPrefs.SetInt("Level", (pageNo + 1));
            StartCoroutine(Load_Level());
        }
        else
            return;
    }


    IEnumerator Load_Level()
    {
        yield return new WaitForSeconds(2);
        SceneManager.LoadScene("Level" + (pageNo + 1));
        if (PlayerPrefs.GetInt("isAdsoff") == 0)
        {
            AdsHandler.Instance.LoadAd();
        }
        StopCoroutine(Load_Level());

    }
    void unlockLevels(int num)
    {

        // Needs at least num entries in levelButton and in messages; each caption sits on the
        // second child of its button's parent.
        for (int i = 0; i < num; i++)
        {
            levelButton[i].transform.GetChild(0).gameObject.SetActive(false);
           
           levelButton[i].transform.parent.GetChild(1).GetComponent<Text>().text = messages[i];

        }
    }
    public void leftFun()
    {
        if (pageNo > 0)
        { 
        pageNo--;
        }

        PageEnabled(pageNo);
       
    }
    public void RightFun()
    {
        if (pageNo < 20)
        {
            pageNo++;
        }

        PageEnabled(pageNo);
       
    }
    
    public void PageEnabled(int num)
    {
        for(int i=0;i<pages.Length;i++)
        {
            pages[i].SetActive(false);
        }
        // Page 19 is treated as the last page and page 0 as the first, hiding the right or the
        // left arrow.
        if(pageNo == 19)
        {
            rightbtn.SetActive(false);
            leftbtn.SetActive(true);
            }
        else if(pageNo == 0)
        {
            rightbtn.SetActive(true);
            leftbtn.SetActive(false);
            }
        else
        {
            rightbtn.SetActive(true);
            leftbtn.SetActive(true);
        }
        pages[num].SetActive(true);
    }
    public void LoadLevel(int number)
    {
        
        ClickFun();
        levelNum = number;
        PlayerPrefs.SetInt("Level", number);
        nextButtonFunction();
    }

    public void BackButton()
    {
        ClickFun();
        SceneManager.LoadScene("Main Menu");
    }
    void ClickFun()
    {
        source.PlayOneShot(click, 1f);
    }

   public void YesFun()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            Application.Quit();
        }
      }

    public void NoFun()
    {
        GameObject.Find("IAS_Handler").GetComponent<GUITexture>().enabled = true;
        exitdlg.SetActive(false);

        for (int i = 0; i < adsArray.Length; i++)
        {
            adsArray[i].GetComponent<GUITexture>().enabled = false;
        }
    }

    public void Rate()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.constructioncitymachinescrewsim");
    }

    public void Moreapp()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=JalbeRex");
    }

    public void Quit()
    {
        Invoke("ShowIAS", 1f);
        iTween.MoveTo(exitdlg, iTween.Hash("x", 0, "easetype", iTween.EaseType.easeInOutBounce, "looptype", iTween.LoopType.none, "islocal", true));
    }
}
