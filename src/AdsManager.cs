using UnityEngine;
using AppodealAds.Unity.Api;

public class AdsManager : MonoBehaviour {

    public static AdsManager instance;

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Shows the video (type 2, as VdoAds asks for it) only if Appodeal already reports it loaded.
    /// </summary>
    public void ShowRewarded()
    {
        if (Appodeal.isLoaded(2))
        {
            Appodeal.show(2);
        }
    }
}
