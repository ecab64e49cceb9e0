/*
 * Runs the main menu. Awake tries to show an Appodeal ad. Start restores normal time, disables
 * cam, makes sure the progress key exists, advances two PlayerPrefs counters, and starts a
 * background sequence of rain then snow. Buttons play a sound and then load level selection after
 * one second or open an external page.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using AppodealAds.Unity.Api;

public class MainMenuScript : MonoBehaviour {

    public GameObject loadingIMg;
    public Camera cam;

    public GameObject AnimationNo1,AnimationNo2;
    public GameObject Snow, Rain;

    void Awake()
    {      

        showinterstitialorVdoAd();

    }

	void Start () {

        // MainScript sets Time.timeScale to 0 on failure; without resetting it here the Invoke and
        // the loading coroutine, both on scaled time, would never fire.
        Time.timeScale = 1;
        cam.enabled = false;      

        // HasKey keeps existing progress and creates the key with 1 only on first run.
        if (!PlayerPrefs.HasKey(StaticVariables.LevelsPrefs))
        {
            PlayerPrefs.SetInt(StaticVariables.LevelsPrefs, 1);

        }

        if (PlayerPrefs.GetInt("SplashAd") == 0)
        {
            PlayerPrefs.SetInt("SplashAd", 1);
        }

        // AlterAd goes 0 to 1 on the first run, 1 to 2 on the next, then stays 2. The 0 test runs
        // after the 1 test, so a fresh value moves only to 1 in one call.
        if (PlayerPrefs.GetInt("AlterAd") == 1)
        {
            PlayerPrefs.SetInt("AlterAd", 2);
        }
        else if (PlayerPrefs.GetInt("AlterAd") == 2)
        {
          
        }



        if (PlayerPrefs.GetInt("AlterAd") == 0)
        {
            PlayerPrefs.SetInt("AlterAd", 1);
        }


        Anim1();

	}
    
    public void showinterstitialorVdoAd()
    {

        if (Appodeal.isLoaded(2))
        {

            Appodeal.show(2);
        }

    }
    
    /// <summary>
    /// After 12 scaled seconds Anim2 swaps rain for snow; snow then stays on.
    /// </summary>
    public void Anim1()
    {
        Rain.SetActive(true);
        AnimationNo1.SetActive(true);
        Invoke("Anim2", 12);
    }

    public void Anim2()
    {
        Rain.SetActive(false);
        Snow.SetActive(true);
        AnimationNo1.SetActive(false);
        AnimationNo2.SetActive(true);
    }

    IEnumerator Loading()
    {
        yield return new WaitForSeconds(1);
        SceneManager.LoadScene("LevelSelection");
    }

    public void PlayGame()
    {
        audioMainmenu.Instance.ButtonSound();         
        loadingIMg.SetActive(true);
        StartCoroutine(Loading());
    }

    public void RateUS()
    {
        audioMainmenu.Instance.ButtonSound();
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.railgame");   
    }

    public void MoreApps()
    {
        audioMainmenu.Instance.ButtonSound();
        Application.OpenURL("http://www.railstudio.example/privacy-policy/");

    }

}
