using UnityEngine;

/// <summary>
/// On each train. GameManager.OkClickListener gives it 3 s of timeLeft for the next station stop:
/// the pickup at a station other than the level's end point, then the drop at the end point.
/// </summary>
public class CollisionManager : MonoBehaviour {

    public float timeLeft = 3;
    bool picked, dropped;

    void OnTriggerStay(Collider other)
    {
        bool endPoint = other.gameObject == GameManager.Instance.LevelsObjectStationEndPoints[StaticVariables.levelId - 1];
        // A stop that fits neither the pickup nor the drop counts nothing.
        if (timeLeft > 0 && !dropped && endPoint == picked)
        {
            timeLeft -= Time.deltaTime;
            if (timeLeft <= 0)
            {
                if (picked)
                {
                    dropped = true;
                    GameManager.Instance.ObjectiveSucessfulMethod();
                }
                else
                {
                    picked = true;
                    GameManager.Instance.MessageAfterPick();
                }
            }
        }
    }

    void OnCollisionEnter(Collision collision)
    {
        GameManager.Instance.ObjectiveFailMethod();
    }
}
