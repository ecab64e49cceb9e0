/// <summary>
/// State shared across scenes. levelId, selectedBus and playerprf survive reset(); the rest is the
/// state of one round.
/// </summary>
public class StaticVariables
{
    public static int levelId;
    public static int selectedBus;
    public static int camerachange;
    public static int playerprf;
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
