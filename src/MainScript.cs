/*
 * Runs the gameplay HUD and countdown. Each frame, if any of eight overlays (pause, fail, success,
 * objective, or four enter and exit animation screens) is active, controls and HUD camera are
 * hidden, weather is turned off and the throttle slider is zeroed; otherwise they are restored,
 * with weather chosen by level. targetTime, set by GameManager.timerCheck, falls only while no
 * overlay is up and the game has not ended, and shows as mm:ss. At zero it ends the game and opens
 * the fail screen one second later, freezing time.
 */
using UnityEngine;
using UnityEngine.UI;
using AppodealAds.Unity.Api;

public class MainScript : MonoBehaviour
{
    public GameObject PauseScreen, ObjFail, ObjSuccess, MainCamera, Objective, TrainGreenEnter, IceEnter, GreenExitAnim, SnowExitScreen;
    public GameObject Controls;
    public GameObject PauseButtons,timeImg;
    public GameObject GUICamera,HudCamera;
    /// <summary>
    /// Seconds remaining in the level.
    /// </summary>
    public float targetTime;
    public Text TimeText , ObjectiveText;
    /// <summary>
    /// Once true the countdown stops lowering.
    /// </summary>
    public bool isGameEnd = false;

    void Awake()
    {

        if (Appodeal.isLoaded(4))
        {
            Appodeal.show(16);
        }

    }

    private void Start()
    {
        Time.timeScale = 1;
        StaticVariables.reset();

    }


    // Update is called once per frame
    void Update()
    {
        if ( PauseScreen.activeInHierarchy || ObjFail.activeInHierarchy 
            || ObjSuccess.activeInHierarchy || Objective.activeInHierarchy ||
            TrainGreenEnter.activeInHierarchy || IceEnter.activeInHierarchy 
            || GreenExitAnim.activeInHierarchy || SnowExitScreen.activeInHierarchy)
        {
            print("come 2");
            GUICamera.SetActive(true);
            GameManager.Instance.Raining.SetActive(false);
            GameManager.Instance.SnowFalling.SetActive(false);
            Drive_Wheel.Instance.slider.value = 0;
            Controls.SetActive(false);
            HudCamera.SetActive(false);

        }
        else if (!PauseScreen.activeInHierarchy || !ObjFail.activeInHierarchy
            || !ObjSuccess.activeInHierarchy || !Objective.activeInHierarchy ||
            !TrainGreenEnter.activeInHierarchy || !IceEnter.activeInHierarchy || !GreenExitAnim.activeInHierarchy || !SnowExitScreen.activeInHierarchy)
        {
            Controls.SetActive(true);
            // Rain comes back for levels 4, 9 and 10 and snow for 1, 5 and 10; level 10 gets both.
            if (StaticVariables.levelId == 4 || StaticVariables.levelId == 9 || StaticVariables.levelId == 10)
            {
                GameManager.Instance.Raining.SetActive(true);
            }

            if (StaticVariables.levelId == 1 || StaticVariables.levelId == 5 || StaticVariables.levelId == 10)
            {
                GameManager.Instance.SnowFalling.SetActive(true);
            }
            MainCamera.SetActive(true);
             HudCamera.SetActive(true);
        }

        // Runs after the block above, so an active animation screen hides GUICamera even though an
        // active overlay turned it on earlier in the frame.
        if (TrainGreenEnter.activeInHierarchy || IceEnter.activeInHierarchy || GreenExitAnim.activeInHierarchy || SnowExitScreen.activeInHierarchy)
        {
            GUICamera.SetActive(false);
        }
        else if (!TrainGreenEnter.activeInHierarchy || !IceEnter.activeInHierarchy || !GreenExitAnim.activeInHierarchy || !SnowExitScreen.activeInHierarchy)
        {
            GUICamera.SetActive(true);
            // With no animation screen active, both brake flags are cleared every frame.
            Drive_Wheel.Instance.breakCHeck = false;
            Drive_Wheel.Instance.BrakePress = false;
        }

            // Time falls only with all eight overlays hidden and isGameEnd false.
            if (!PauseScreen.activeInHierarchy && !ObjFail.activeInHierarchy && !ObjSuccess.activeInHierarchy && !Objective.activeInHierarchy &&
            !isGameEnd && !TrainGreenEnter.activeInHierarchy && !IceEnter.activeInHierarchy && !GreenExitAnim.activeInHierarchy && !SnowExitScreen.activeInHierarchy)
        {

            targetTime -= Time.deltaTime;

        }


        TimeText.text = ToHourseMinutesSeconds(targetTime);

        // isGameEnd stops the countdown from the next frame on; the fail screen waits one scaled
        // second.
        if (targetTime <= 0.0f)
        {
            isGameEnd = true;
            StaticVariables.CheckPointNow = true;

            Invoke("ShowObjFail", 1);
        }


    }


    void ShowObjFail()
    {
        GameManager.Instance.GeneralBackground.SetActive(true);

        ObjFail.SetActive(true);
        AdsManager.instance.ShowRewarded();
        // Freezing scaled time also stops Invoke and WaitForSeconds here; MainMenuScript.Start
        // sets it back to 1.
        Time.timeScale = 0;
        print("aaa");


    }

    void WaitForSuccess()
    {
        ObjSuccess.SetActive(true);
        AdsManager.instance.ShowRewarded();
    }


    /// <summary>
    /// The cast applies before the division. Example: 130.7 gives 130.7 % 60 = 10.7 and 130 / 60 =
    /// 2, so "02:10". A slightly negative value such as -0.5 shows "00:00".
    /// </summary>
    string ToHourseMinutesSeconds(float seconds)
    {
        float totalSeconds = seconds % 60;
        int minutes = (int)seconds / 60;
        return (ToDualDigit(minutes) + ":" + ToDualDigit((int)totalSeconds));
    }
    /// <summary>
    /// Example: 120 gives "02Minutes" and 125 gives "02Min, 05Sec".
    /// </summary>
    string ToMinutesSeconds(float seconds)
    {
        float totalSeconds = seconds % 60;
        int minutes = (int)seconds / 60;
        if ((ToDualDigit((int)totalSeconds)).Equals("00"))
        {
            return (ToDualDigit(minutes) + "Minutes");
        }
        else
        {
            return (ToDualDigit(minutes) + "Min, " + ToDualDigit((int)totalSeconds) + "Sec");
        }

    }

    /// <summary>
    /// Pads values below 10 with one zero, so 7 becomes "07"; 100 or more gives three digits.
    /// </summary>
    string ToDualDigit(int value)
    {
        if (value < 10)
        {
            return ("0" + value);
        }

        return string.Empty + value;

    }


}
