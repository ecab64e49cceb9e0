using UnityEngine;

/// <summary>
/// State shared across scenes. levelId, selectedBus and playerprf survive reset(); the rest is the
/// state of one round.
/// </summary>
public class StaticVariables
{
    public static int levelId;
    public static int selectedBus;
    public static int camerachange;
    // Saved in PlayerPrefs, as the count it guards is, so LevelSelection writes 1 as the unlocked
    // count on the first visit after install only, and a new run keeps the levels unlocked before.
    public static int playerprf
    {
        get { return PlayerPrefs.GetInt("playerprf"); }
        set { PlayerPrefs.SetInt("playerprf", value); }
    }
    public static bool PivotChange;
    public static bool CheckPointNow;

    // The PlayerPrefs key of the unlocked level count.
    public static string LevelsPrefs = "LevelsPrefs";

    public static void reset()
    {
        camerachange = 0;
        PivotChange = false;
        CheckPointNow = false;
    }
}
