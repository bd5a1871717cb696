/*
 * Eases this object toward a point fixed in the target's local space (xOffset to the right, height
 * up, distance behind), closing damping × deltaTime of the gap each frame.
 */
using UnityEngine;

public class FollowTarget : MonoBehaviour
{
    [SerializeField]
    private Transform target = null;
    [SerializeField]
    private float xOffset=3f;
    [SerializeField]
    private float distance = 3f;
    [SerializeField]
    private float height = 1f;
    [SerializeField]
    private float damping = 5f;

    void Update()
    {
        Vector3 wantedPosition = target.TransformPoint(xOffset,height, -distance);
        transform.position = Vector3.Lerp(transform.position, wantedPosition, Time.deltaTime * damping);
    }
}
