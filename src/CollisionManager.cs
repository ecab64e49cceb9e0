using UnityEngine;

/// <summary>
/// On each train. GameManager.OkClickListener gives it 3 s of timeLeft for the next station stop.
/// </summary>
public class CollisionManager : MonoBehaviour {

    public float timeLeft = 3;
}
