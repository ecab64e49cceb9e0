using UnityEngine;

/// <summary>
/// Moves the camera's position toward the target each frame. The rotation is left alone, so the
/// 180 degree turn of levels 7 and 9 stays.
/// </summary>
public class SmoothFollowCS : MonoBehaviour {

    public Transform target;
    public float damping = 5;

    void LateUpdate()
    {
        transform.position = Vector3.Lerp(transform.position, target.position, damping * Time.deltaTime);
    }
}
