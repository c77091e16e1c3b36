using UnityEngine;

public class FollowCamera : MonoBehaviour
{
    /// <summary>
    /// Target must be set before the camera's object becomes active: the offset to it is kept.
    /// </summary>
    private void Awake()
    {
        mInitialOffset = transform.position - Target.position;
    }

    /// <summary>
    /// Moves toward the target plus the offset, by smoothness per second; across the road it
    /// follows only horizontalFactor of the target's x.
    /// </summary>
    private void Update()
    {
        Vector3 position = Target.position + mInitialOffset;
        position.x = Target.position.x * horizontalFactor + mInitialOffset.x;
        transform.position = Vector3.Lerp(transform.position, position, Mathf.Clamp01(smoothness * Time.deltaTime));
    }

    public float horizontalFactor;

    public float smoothness;

    /// <summary>
    /// Hidden in the Inspector, so Target has to be assigned from code.
    /// </summary>
    [HideInInspector]
    public Transform Target;

    private Vector3 mInitialOffset;
}
