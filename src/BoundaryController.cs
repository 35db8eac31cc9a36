using UnityEngine;

/// <summary>
/// Turned on for the local plane only: keeps it inside the arena, whose bounds are set in the scene.
/// </summary>
public class BoundaryController : MonoBehaviour
{
    public float minX, maxX, minY, maxY;

    // After the plane has moved this frame.
    void LateUpdate()
    {
        Vector3 p = transform.position;
        transform.position = new Vector3(Mathf.Clamp(p.x, minX, maxX), Mathf.Clamp(p.y, minY, maxY), p.z);
    }
}
