/*
 * Runs the level-selection screen. Progress is an int in PlayerPrefs under
 * StaticVariables.LevelsPrefs that counts the unlocked levels. Start resets shared state, sets the
 * count to 1 when playerprf is 0, and preselects the highest unlocked level. Each LevelN button
 * sets levelId and shows SelectBtn only for an unlocked level. GamePlay then loads the gameplay
 * scene after one second, where GameManager reads levelId. Update rewrites the level label every
 * frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using AppodealAds.Unity.Api;

public class LevelSelection : MonoBehaviour {

    public Sprite[] Levels;
    public GameObject loadingIMg,
                    BackBtn,
                    LockBtn,
                    SelectBtn,
                    Bg, CanvasBtns, watchvideo;
    public Text LevelNo;

    /// <summary>
    /// Holds the stored count read in Start.
    /// </summary>
    int levelDisplay;
    void Awake()
    {
        showInterAds();
    }

    void Start ()
    {
        // reset runs first, so the levelId assignments below decide the value that reaches the
        // gameplay scene.
        StaticVariables.reset();
        StaticVariables.levelId = 1;
       
            // While playerprf is 0 this stores 1 over any existing count; playerprf then becomes
            // 1, so later visits read the stored count unchanged.
            if (StaticVariables.playerprf == 0)
            {
                PlayerPrefs.SetInt(StaticVariables.LevelsPrefs, 1);
                StaticVariables.playerprf = 1;
            }

            levelDisplay = PlayerPrefs.GetInt(StaticVariables.LevelsPrefs);
            StaticVariables.levelId = levelDisplay;
        // A stored count of 0 or less leaves the label as it is; Update sets it on the next frame
        // anyway.
        if (levelDisplay > 0)
        {
            LevelNo.text = "Level  " + StaticVariables.levelId.ToString();
        }
        loadingIMg.SetActive(false);

        


    }
        

    /// <summary>
    /// One second of scaled time, so the load waits for as long as Time.timeScale is 0.
    /// </summary>
    IEnumerator Loading()
    {
        yield return new WaitForSeconds(1);
        SceneManager.LoadScene("GamePlay");
    }

    /// <summary>
    /// Level is unlocked when its id is at most the stored count. Example: with 3 stored, levels 1
    /// to 3 show SelectBtn and level 4 hides it; levelId keeps the chosen value either way.
    /// </summary>
    public void Level1()
    {
        StaticVariables.levelId = 1;
        if (StaticVariables.levelId <= PlayerPrefs.GetInt(StaticVariables.LevelsPrefs))
        {
            print("if");
            SelectBtn.SetActive(true);
           
        }
        else if (StaticVariables.levelId> PlayerPrefs.GetInt(StaticVariables.LevelsPrefs))
        {
            print("else if");
            SelectBtn.SetActive(false);
            
        }        
    }
    /// <summary>
    /// Same unlock test as Level1 for id 2; Level3 to Level10 below repeat it with their own id.
    /// </summary>
    public void Level2()
    {
        StaticVariables.levelId = 2;

        if (StaticVariables.levelId <= PlayerPrefs.GetInt(StaticVariables.LevelsPrefs))
        {
            SelectBtn.SetActive(true);
            
        }
        else if (StaticVariables.levelId > PlayerPrefs.GetInt(StaticVariables.LevelsPrefs))
        {
            SelectBtn.SetActive(false);
            
        }
    }
    public void Level3()
    {
        StaticVariables.levelId = 3;
        if (StaticVariables.levelId <= PlayerPrefs.GetInt(StaticVariables.LevelsPrefs))
        {
            SelectBtn.SetActive(true);
            

        }
        else if (StaticVariables.levelId > PlayerPrefs.GetInt(StaticVariables.LevelsPrefs))
        {
            SelectBtn.SetActive(false);
            
        }
    }
    public void Level4()
    {
        StaticVariables.levelId = 4;
        if (StaticVariables.levelId <= PlayerPrefs.GetInt(StaticVariables.LevelsPrefs))
        {
            SelectBtn.SetActive(true);
            
        }
        else if (StaticVariables.levelId > PlayerPrefs.GetInt(StaticVariables.LevelsPrefs))
        {
            SelectBtn.SetActive(false);
            
        }
    }
    public void Level5()
    {
        StaticVariables.levelId = 5;
        if (StaticVariables.levelId <= PlayerPrefs.GetInt(StaticVariables.LevelsPrefs))
        {
            SelectBtn.SetActive(true);
            
        }
        else if (StaticVariables.levelId > PlayerPrefs.GetInt(StaticVariables.LevelsPrefs))
        {
            SelectBtn.SetActive(false);
            
        }
    }
    public void Level6()
    {
        StaticVariables.levelId = 6;
        if (StaticVariables.levelId <= PlayerPrefs.GetInt(StaticVariables.LevelsPrefs))
        {
            SelectBtn.SetActive(true);
            
        }
        else if (StaticVariables.levelId > PlayerPrefs.GetInt(StaticVariables.LevelsPrefs))
        {
            SelectBtn.SetActive(false);
            
        }
    }
    public void Level7()
    {
        StaticVariables.levelId = 7;
        if (StaticVariables.levelId <= PlayerPrefs.GetInt(StaticVariables.LevelsPrefs))
        {
            SelectBtn.SetActive(true);
            
        }
        else if (StaticVariables.levelId > PlayerPrefs.GetInt(StaticVariables.LevelsPrefs))
        {
            SelectBtn.SetActive(false);
            
        }
    }
    public void Level8()
    {
        StaticVariables.levelId = 8;
        if (StaticVariables.levelId <= PlayerPrefs.GetInt(StaticVariables.LevelsPrefs))
        {
            SelectBtn.SetActive(true);
            
        }
        else if (StaticVariables.levelId > PlayerPrefs.GetInt(StaticVariables.LevelsPrefs))
        {
            SelectBtn.SetActive(false);
            
        }
    }
    public void Level9()
    {
        StaticVariables.levelId = 9;
        if (StaticVariables.levelId <= PlayerPrefs.GetInt(StaticVariables.LevelsPrefs))
        {
            SelectBtn.SetActive(true);
            
        }
        else if (StaticVariables.levelId > PlayerPrefs.GetInt(StaticVariables.LevelsPrefs))
        {
            SelectBtn.SetActive(false);
            
        }
    }
    public void Level10()
    {
        StaticVariables.levelId = 10;
        if (StaticVariables.levelId <= PlayerPrefs.GetInt(StaticVariables.LevelsPrefs))
        {
            SelectBtn.SetActive(true);
           
        }
        else if (StaticVariables.levelId > PlayerPrefs.GetInt(StaticVariables.LevelsPrefs))
        {
            SelectBtn.SetActive(false);
            
        }
    }

    /// <summary>
    /// Hides the background and shows the loading image before the delayed load, so the screen
    /// changes at once.
    /// </summary>
    public void GamePlay()
    {
        audioMainmenu.Instance.ButtonSound();
        Bg.SetActive(false);
        loadingIMg.SetActive(true);
        StartCoroutine(Loading());
    }

    /// <summary>
    /// Raises the stored count by one, but only when fewer than 10 are stored and the selected
    /// level is already unlocked. With 3 stored and level 3 selected, the count becomes 4.
    /// </summary>
    public void Watchvideo()
    {
        audioMainmenu.Instance.ButtonSound();
        // Caps the count at 10; once 10 are stored this button does nothing beyond the sound.
        if (PlayerPrefs.GetInt(StaticVariables.LevelsPrefs) < 10)
        {
            if (StaticVariables.levelId <= PlayerPrefs.GetInt(StaticVariables.LevelsPrefs))
            {
                PlayerPrefs.SetInt(StaticVariables.LevelsPrefs, PlayerPrefs.GetInt(StaticVariables.LevelsPrefs) + 1);
                SelectBtn.SetActive(true);

            }

        }
    }

    /// <summary>
    /// Returns to the main menu at once, without the loading image or delay used by GamePlay.
    /// </summary>
    public void BackSlect()
    {
        audioMainmenu.Instance.ButtonSound();
        SceneManager.LoadScene("MainMenu");
    }

    /// <summary>
    /// Called from Awake, so the ad is requested before Start reads progress.
    /// </summary>
    public void showInterAds()
    {
        if (Appodeal.isLoaded(1))
        {
            Appodeal.show(1);
        }
    }

    void Update () {

        // Rewritten every frame from levelId, so a LevelN button's choice appears on the next
        // frame.
        LevelNo.text = "Level  " + StaticVariables.levelId.ToString();
        print( StaticVariables.levelId);
        print(PlayerPrefs.GetInt(StaticVariables.LevelsPrefs));
            // Example: with 10 sprites, BackBtn appears for levelId 2 to 9; this code only turns
            // it on, never off.
            if (StaticVariables.levelId > 1 && StaticVariables.levelId < Levels.Length)
        {
            BackBtn.SetActive(true);
        }
		
	}
}
