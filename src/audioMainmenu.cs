using UnityEngine;

/// <summary>
/// Plays the button click. Each scene has one, and Awake makes it the Instance.
/// </summary>
public class audioMainmenu : MonoBehaviour {

    public static audioMainmenu Instance;
    public AudioSource ButtonClick;

    void Awake()
    {
        Instance = this;
    }

    public void ButtonSound()
    {
        ButtonClick.Play();
    }
}
