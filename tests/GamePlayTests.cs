/*
 * Plays the GamePlay scene through Program's commands and checks what a level turns on, its texts,
 * the countdown, the camera views and the station stops. Play.Start or Play.Selection opens each
 * test from a cleared save. wait then runs 0.02 s frames, enter and leave put the train in a
 * stop's collider, and hit sends it a collision.
 */
using UnityEngine;
using Xunit;

public class GamePlayTests
{
    /// <summary>
    /// The script on the first active Player object; trains that are off are skipped.
    /// </summary>
    static CollisionManager Train()
    {
        return GameObject.FindWithTag("Player").GetComponent<CollisionManager>();
    }

    [Fact]
    public void SelectOpensTheChosenLevelWithItsTrainTextAndTime()
    {
        Play.Selection(10);
        StaticVariables.selectedBus = 1;
        // The scene swaps at the end of the first frame, so most of the 55 frames run in GamePlay.
        Play.Do("Level3", "GamePlay", "wait 1.1");
        Assert.Equal("GamePlay", Engine.scene);
        Assert.True(Play.On("levels[2]") && Play.On("Train3Sand") && !Play.On("Train1Green") && !Play.On("Raining"));
        Assert.Equal("Go To Station and pickup pessengers and material !!", Play.Text("textObj"));
        Assert.InRange(GameObject.Find("Script").GetComponent<MainScript>().targetTime, 119, 120);
        // The objective screen is still off 1.1 s in and is on after 0.8 s more.
        Assert.False(Play.On("ObjectiveScreen"));
        Play.Do("wait 0.8");
        Assert.True(Play.On("ObjectiveScreen"));
    }

    [Fact]
    public void LevelsSevenAndFourSetTheirTrainCameraAndWeather()
    {
        Play.Start("GamePlay", 7, 2);
        Play.Do("wait 0.02");
        Assert.True(Play.On("Train_Reverse") && !Play.On("Train2Green"));
        // Rotate keeps angles under 360 with %, so a 180 degree turn reads exactly 180.
        Assert.Equal(180, GameObject.Find("MainCamera").transform.eulerAngles.y);
        Assert.Equal("Go To Station and pickup pessengers and OilTanker !!", Play.Text("textObj"));

        Play.Start("GamePlay", 4, 2);
        Play.Do("wait 0.02");
        Assert.True(Play.On("Train2Green") && Play.On("Raining") && !Play.On("SnowFalling"));
        // A load makes a new MainCamera, so level 4 starts from 0 rather than from level 7's turn.
        Assert.Equal(0, GameObject.Find("MainCamera").transform.eulerAngles.y);
        Assert.Equal("02:09", Play.Text("TimeText"));
    }

    [Fact]
    public void CountdownStandsWhileAScreenIsOpenRunsAfterOkAndFailsAtZero()
    {
        Play.Start("GamePlay", 1);
        Play.Do("wait 1");
        Assert.True(Play.On("ObjectiveScreen") && !Play.On("SnowFalling") && !Play.On("Controls"));
        Play.Do("wait 5");
        Assert.Equal("01:29", Play.Text("TimeText"));

        // Zeroed so that the next check shows OkClickListener setting it back to 3.
        Train().timeLeft = 0;
        Play.Do("OkClickListener", "wait 10");
        Assert.Equal(3, Train().timeLeft);
        Assert.True(!Play.On("ObjectiveScreen") && Play.On("SnowFalling") && Play.On("Controls"));
        // Ten seconds of frames after OK take ten seconds off the clock.
        Assert.Equal("01:19", Play.Text("TimeText"));

        Play.Do("wait 80");
        Assert.Equal("00:00", Play.Text("TimeText"));
        Assert.False(Play.On("ObjecTiveFailScreen"));
        Play.Do("wait 0.4");
        Assert.True(Play.On("ObjecTiveFailScreen") && Play.On("GeneralBackground"));
        // The fail screen appears only 0.4 s after the clock reads zero, and the game is then
        // paused through Time.timeScale.
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void ChangeCameraTrainStepsTheCameraThroughItsFourViews()
    {
        Play.Start("GamePlay", 2);
        Play.Do("wait 0.02");
        foreach (int view in new[] { 1, 2, 3, 0 })
        {
            // Each click moves to the next view, and 3 wraps to 0. Over 2 s, 100 frames of Lerp
            // with t = 5 × 0.02 = 0.1 leave 0.9^100 of the gap, under 0.0001 of even the 30 unit
            // jump back, well inside 0.5.
            Assert.Contains("camera -> CamTrainPos[" + view + "]", Play.Do("ChangeCameraTrain", "wait 2"));
            Assert.Equal(view == 0, Play.On("interior"));
            Assert.Equal(view * 10, GameObject.Find("MainCamera").transform.position.z, 0.5);
        }
    }

    [Fact]
    public void ThreeSecondsAtTheStationPickUpTheCargo()
    {
        Play.Start("GamePlay", 5);
        // wait 1 lets the objective screen open before OK. wait 3.1 is 155 frames, more than the
        // 150 that run the 3 s timeLeft down to zero.
        Play.Do("wait 1", "OkClickListener", "enter Station", "wait 3.1");
        Assert.True(Play.On("OilDrums") && Play.On("ObjectiveScreen"));
        Assert.Equal("Go To Next Station and drop pessengers and material", Play.Text("textObj"));
    }

    [Fact]
    public void ThreeSecondsAtTheEndPointAfterThePickupDropIt()
    {
        Play.Start("GamePlay", 5);
        // Level 5's end point is index levelId − 1 = 4.
        Play.Do("wait 1", "OkClickListener", "enter Station", "wait 3.1", "OkClickListener", "enter LevelsObjectStationEndPoints[4]", "wait 3.1");
        Assert.True(Play.On("ObjectiveSucessFullScreen") && Play.On("GeneralBackground"));
    }

    [Fact]
    public void EndPointBeforeThePickupOrAnotherStationAfterItCompletesNothing()
    {
        Play.Start("GamePlay", 5);
        // At the end point before the pickup, endPoint is true and picked is false, so nothing
        // counts.
        Play.Do("wait 1", "OkClickListener", "enter LevelsObjectStationEndPoints[4]", "wait 4");
        Assert.False(Play.On("OilDrums") || Play.On("ObjectiveSucessFullScreen"));
        // After the pickup, end point 3 is not level 5's and Station no longer matches, so
        // timeLeft stays at 3.
        Play.Do("enter Station", "wait 3.1", "OkClickListener", "enter LevelsObjectStationEndPoints[3]", "wait 4", "enter Station", "wait 4");
        Assert.True(Play.On("OilDrums"));
        Assert.False(Play.On("ObjectiveSucessFullScreen"));
        Assert.Equal(3, Train().timeLeft);
    }

    [Fact]
    public void HitShowsTheFailScreen()
    {
        Play.Start("GamePlay", 5);
        Play.Do("wait 1", "OkClickListener", "hit");
        Assert.True(Play.On("ObjecTiveFailScreen"));
    }
}
