using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The train's throttle and brake.
/// </summary>
public class Drive_Wheel : MonoBehaviour {

    public static Drive_Wheel Instance;
    public Slider slider;
    public bool breakCHeck, BrakePress;

    void Awake()
    {
        Instance = this;
    }
}
