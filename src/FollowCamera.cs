using UnityEngine;

public class FollowCamera : MonoBehaviour
{
    private void Awake()
    {
    }

    private void Update()
    {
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
