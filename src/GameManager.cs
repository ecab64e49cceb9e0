/*
 * Sets up and runs the objective flow of one gameplay level from the shared StaticVariables state.
 * Start shows the level object picked by levelId, then timerCheck chooses weather, train model,
 * objective text and countdown length, and the objective panel opens after a short delay. During
 * play, buttons call ChangeCameraTrain to cycle the camera target, MessageAfterPick to switch from
 * the pickup objective to the drop-off objective, and OkClickListener to close the panel. Other
 * scripts reach this component through Instance, which finds the object named "Script" once and
 * caches it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using AppodealAds.Unity.Api;

public class GameManager : MonoBehaviour
{
    public Camera MainCamera;
    public GameObject _Script;
    public GameObject interior;
    public Material Sky;
    public Text textObj;

    public GameObject[] levels;
    public GameObject[] CamTrainPos;
    public GameObject[] LevelsObjectOff;
    public GameObject[] LevelsObjectStationEndPoints;
    public GameObject Raining;
    public GameObject SnowFalling;

    public GameObject Train_Reverse;
    public GameObject ObjectiveSucessFullScreen, ObjectiveScreen, ObjecTiveFailScreen;
    public GameObject GeneralBackground;

    public GameObject GreenEnterAnim, GreenExitAnimation, SnowEnterAnim, SnowExitAnim;
    public GameObject Train1Green, Train2Green, Train3Sand, TrainSnow;
    public GameObject Cloth, Clothandwood, Oil, Engine, OilDrums;


    /// <summary>
    /// Cached by Instance; Unity's overloaded == makes a destroyed component compare equal to null,
    /// so after a scene reload the lookup runs again instead of returning the stale reference.
    /// </summary>
    static GameManager instance = null;
    public static GameManager Instance
    {
        get
        {
            // If no object named "Script" exists, Find returns null and the GetComponent call
            // throws a NullReferenceException.
            if (instance == null)
                instance = GameObject.Find("Script").GetComponent<GameManager>();
            return instance;
        }

    }

    /// <summary>
    /// Reads levelId and selectedBus, which the level-selection scene sets before loading this
    /// scene.
    /// </summary>
    void Start ()
    {
        StaticVariables.camerachange = 0;
        if (StaticVariables.camerachange == 0)
        {
            interior.SetActive(true);
        }
        else
        {
            interior.SetActive(false);
        }


        // levels is indexed from zero while levelId starts at 1, so level 1 uses levels[0]; a
        // levelId of 0 or one above levels.Length throws IndexOutOfRangeException.
        levels[StaticVariables.levelId-1].SetActive(true);
        timerCheck();
        StartCoroutine(ObjectiveToDisplay());
	}


    /// <summary>
    /// Cycles camerachange through 0, 1, 2, 3 and back to 0. Example: at 3 the increment gives 4,
    /// which wraps to 0 and shows the interior again; only value 0 shows the interior.
    /// </summary>
    public void ChangeCameraTrain()
    {


        // Sets a flag that other scripts read after a camera switch.
        StaticVariables.PivotChange = true;
        StaticVariables.camerachange++;

        audioMainmenu.Instance.ButtonSound();
        if (StaticVariables.camerachange == 4)
        {
            StaticVariables.camerachange = 0;

        }


        if (StaticVariables.camerachange == 0)
        {
            interior.SetActive(true);
        }
        else
        {
            interior.SetActive(false);
        }

        // If CamTrainPos has fewer than four entries, a camerachange with no matching index leaves
        // the follow target unchanged.
        for (int i = 0; i < CamTrainPos.Length; i++)
        {


            // Only the entry whose index equals camerachange is tagged "Pivot" and becomes the
            // SmoothFollowCS target.
            if (i == StaticVariables.camerachange)
            {

                CamTrainPos[i].transform.tag = "Pivot";
                MainCamera.GetComponent<SmoothFollowCS>().target = CamTrainPos[i].transform;

            }



        }

    }

    /// <summary>
    /// Fail and success share GeneralBackground behind their screens and both call VdoAds
    /// afterwards.
    /// </summary>
    public void ObjectiveFailMethod()
    {        
        GeneralBackground.SetActive(true);
        ObjecTiveFailScreen.SetActive(true);
        VdoAds();
    }

    public void ObjectiveSucessfulMethod()
    {
        GeneralBackground.SetActive(true);
        ObjectiveSucessFullScreen.SetActive(true);
        VdoAds();
    }

    public void VdoAds()
    {

        // The ad is shown only if Appodeal reports one of this type already loaded; otherwise
        // nothing happens and there is no retry.
        if (Appodeal.isLoaded(2))
        {

            Appodeal.show(2);
        }
    }

   /// <summary>
   /// Chooses the cargo object by level: 1 and 3 Cloth, 2 and 4 Clothandwood, 5 and 6 OilDrums, 7
   /// and 9 Oil, 8 and 10 Engine; any other level shows none.
   /// </summary>
   public void MessageAfterPick()
   {

        if (StaticVariables.levelId == 1|| StaticVariables.levelId == 3)
        {
            Cloth.SetActive(true);


        }

        if (StaticVariables.levelId == 2 || StaticVariables.levelId == 4)
        {
            Clothandwood.SetActive(true);

        }

        if (StaticVariables.levelId == 5 || StaticVariables.levelId == 6)
        {
            OilDrums.SetActive(true);

        }

        if (StaticVariables.levelId == 7 || StaticVariables.levelId == 9 )
        {
            Oil.SetActive(true);


        }

        if (StaticVariables.levelId == 8 || StaticVariables.levelId == 10)
        {
            Engine.SetActive(true);
        }
        // Hides all four enter and exit animation screens and opens ObjectiveScreen.
        // MainScript.Update pauses the countdown while any of these is active, so play stays
        // paused until OkClickListener closes the panel.
        GreenEnterAnim.SetActive(false);
        GreenExitAnimation.SetActive(false);
        SnowEnterAnim.SetActive(false);
        SnowExitAnim.SetActive(false);
        GeneralBackground.SetActive(true);
        ObjectiveScreen.SetActive(true);
        textObj.text = "Go To Next Station and drop pessengers and material";
    }

    /// <summary>
    /// For each level 1 to 10 sets the train, weather, objective text and countdown seconds.
    /// Example: level 4 with selectedBus 1 turns on Raining and Train3Sand and sets 130 s, which
    /// MainScript shows as "02:10".
    /// </summary>
    public void timerCheck()
    {
        // A levelId outside 1 to 10 matches no case, so no train is enabled and targetTime keeps
        // its inspector value.
        switch (StaticVariables.levelId)
        {
            case 1:
                // In levels 1 and 2 every selectedBus from 0 to 2 gives Train1Green; a selectedBus
                // outside 0 to 2 enables no train in any case that checks it.
                if (StaticVariables.selectedBus == 0)
                {

                    Train1Green.SetActive(true);

                }
                else if (StaticVariables.selectedBus == 1)
                {
                    Train1Green.SetActive(true);

                }
                else if (StaticVariables.selectedBus == 2)
                {
                    Train1Green.SetActive(true);
                }
                SnowFalling.SetActive(true);

                textObj.text = "Go To Station and pickup pessengers and material !!";
                // targetTime is the countdown in seconds that MainScript.Update lowers each frame.
                _Script.GetComponent<MainScript>().targetTime = 90f;
                break;

            case 2:

                if (StaticVariables.selectedBus == 0)
                {

                    Train1Green.SetActive(true);

                }
                else if (StaticVariables.selectedBus == 1)
                {
                    Train1Green.SetActive(true);

                }
                else if (StaticVariables.selectedBus == 2)
                {
                    Train1Green.SetActive(true);
                }

                textObj.text = "Go To Station and pickup pessengers and material !!";
                _Script.GetComponent<MainScript>().targetTime = 110f;

                break;

            case 3:

                if (StaticVariables.selectedBus == 0)
                {

                    Train1Green.SetActive(true);

                }
                else if (StaticVariables.selectedBus == 1)
                {
                    Train3Sand.SetActive(true);
                   
                }
                else if (StaticVariables.selectedBus == 2)
                {
                    Train2Green.SetActive(true);
                }
                textObj.text = "Go To Station and pickup pessengers and material !!";
                _Script.GetComponent<MainScript>().targetTime = 120f;

                break;
            case 4:
                
                Raining.SetActive(true);
                if (StaticVariables.selectedBus == 0)
                {

                    Train1Green.SetActive(true);

                }
                else if (StaticVariables.selectedBus == 1)
                {
                    Train3Sand.SetActive(true);
                }
                else if (StaticVariables.selectedBus == 2)
                {
                    Train2Green.SetActive(true);
                }
                textObj.text = "Go To Station and pickup pessengers and material !!";
                _Script.GetComponent<MainScript>().targetTime = 130f;

                break;

            case 5:

                SnowFalling.SetActive(true);
                if (StaticVariables.selectedBus == 0)
                {

                    Train1Green.SetActive(true);

                }
                else if (StaticVariables.selectedBus == 1)
                {
                    Train3Sand.SetActive(true);
                }
                else if (StaticVariables.selectedBus == 2)
                {
                    Train2Green.SetActive(true);
                }
                textObj.text = "Go To Station and pickup pessengers and material !!";
                _Script.GetComponent<MainScript>().targetTime = 140f;
                break;

            case 6:

                if (StaticVariables.selectedBus == 0)
                {

                    Train1Green.SetActive(true);

                }
                else if (StaticVariables.selectedBus == 1)
                {
                    Train3Sand.SetActive(true);
                }
                else if (StaticVariables.selectedBus == 2)
                {
                    Train2Green.SetActive(true);
                }
                textObj.text = "Go To Station and pickup pessengers and material !!";
                _Script.GetComponent<MainScript>().targetTime = 140f;

                break;

            case 7:

                // Rotate is relative, so the camera turns 180 degrees from its scene rotation;
                // levels 7 and 9 ignore selectedBus and always use Train_Reverse.
                MainCamera.transform.Rotate(0, 180, 0);
                Train_Reverse.SetActive(true);
                textObj.text = "Go To Station and pickup pessengers and OilTanker !!";
                _Script.GetComponent<MainScript>().targetTime = 150f;

                break;

            case 8:

                if (StaticVariables.selectedBus == 0)
                {

                    Train1Green.SetActive(true);

                }
                else if (StaticVariables.selectedBus == 1)
                {
                    Train3Sand.SetActive(true);
                }
                else if (StaticVariables.selectedBus == 2)
                {
                    Train2Green.SetActive(true);
                }
                textObj.text = "Go To Station and pickup pessengers and Engine !!";
                _Script.GetComponent<MainScript>().targetTime = 150f;
                break;

            case 9:

                MainCamera.transform.Rotate(0, 180, 0);
                Train_Reverse.SetActive(true);

                textObj.text = "Go To Station and pickup pessengers and OilTanker !!";
                _Script.GetComponent<MainScript>().targetTime = 180f;

                break;

            case 10:

                Raining.SetActive(true);
                SnowFalling.SetActive(true);
                if (StaticVariables.selectedBus == 0)
                {

                    Train1Green.SetActive(true);

                }
                else if (StaticVariables.selectedBus == 1)
                {
                    Train3Sand.SetActive(true);
                }
                else if (StaticVariables.selectedBus == 2)
                {
                    Train2Green.SetActive(true);
                }
                textObj.text = "Go To Station and pickup pessengers and Engine !!";
                _Script.GetComponent<MainScript>().targetTime = 180f;

                break;
        }
    }


    /// <summary>
    /// WaitForSeconds uses scaled time, so the panel appears only while Time.timeScale is above
    /// zero.
    /// </summary>
    public IEnumerator ObjectiveToDisplay()
    {
        yield return new WaitForSeconds(0.8f);
        ObjectiveScreen.SetActive(true);
    }

    public void OkClickListener()
    {

        // Throws if no object is tagged "Player" or it has no CollisionManager in its children.
        // Hiding the background and panel afterwards lets MainScript resume the countdown and
        // controls.
        GameObject.FindWithTag("Player").GetComponentInChildren<CollisionManager>().timeLeft = 3;
        GeneralBackground.SetActive(false);
        ObjectiveScreen.SetActive(false);

    }


    void Update () {
		
	}
}
