using UnityEngine;
using System.Collections;

/// <summary>
/// Turned on by PlayerHealth when the local plane dies: shakes the camera as ShakeCamera does, up-right
/// by 0.3 and back three times, a step every 0.1 s, then hands the camera back to
/// MainCameraScriptNetwork and turns itself off.
/// </summary>
public class ShakeCameraNetwork : MonoBehaviour
{
    void OnEnable()
    {
        StartCoroutine(Shake());
    }

    IEnumerator Shake()
    {
        Vector3 step = new Vector3(0.3f, 0.3f, 0f);
        for (int i = 0; i < 3; i++)
        {
            transform.position += step;
            yield return new WaitForSeconds(0.1f);
            transform.position -= step;
            yield return new WaitForSeconds(0.1f);
        }
        GetComponent<MainCameraScriptNetwork>().enabled = true;
        enabled = false;
    }
}
