using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Turned on for the local plane only: an arrow on the screen edge toward each power-up that is off
/// screen, as PlaneIndicatorNetwork points at a plane.
/// </summary>
public class PowerupIndicatorNetwork : MonoBehaviour
{
    public GameObject pointerPrefab;

    GameObject[] powerUps;
    List<GameObject> pointers = new List<GameObject>();
    Vector3 playerScreenPos;
    float width;
    float height;

    void Start()
    {
        playerScreenPos = new Vector3(Screen.width / 2, Screen.height / 2, 0);
        width = 10 * Screen.width / 21;
        height = 10 * Screen.height / 21;
        powerUps = GameObject.FindGameObjectsWithTag("powerUp");
        foreach (GameObject powerUp in powerUps)
        {
            GameObject pointer = Instantiate(pointerPrefab);
            pointer.transform.SetParent(GameObject.Find("Canvas").transform, false);
            pointers.Add(pointer);
        }
    }

    void Update()
    {
        for (int i = 0; i < powerUps.Length; i++)
        {
            Vector3 screenPos = Camera.main.WorldToScreenPoint(powerUps[i].transform.position);
            // -1, 0 or 1 on each axis: the side of the inner rectangle the power-up lies beyond. The
            // arrow sits on that side, at 0 degrees for right, 90 for up, 45 for the top-right corner.
            float sideX = screenPos.x > playerScreenPos.x + width ? 1 : screenPos.x < playerScreenPos.x - width ? -1 : 0;
            float sideY = screenPos.y > playerScreenPos.y + height ? 1 : screenPos.y < playerScreenPos.y - height ? -1 : 0;
            // A power-up that has been taken is hidden until it comes back, and so is its arrow.
            pointers[i].SetActive((sideX != 0 || sideY != 0) && powerUps[i].GetComponent<SpriteRenderer>().enabled);
            pointers[i].transform.position = new Vector3(Mathf.Clamp(screenPos.x, playerScreenPos.x - width, playerScreenPos.x + width),
                Mathf.Clamp(screenPos.y, playerScreenPos.y - height, playerScreenPos.y + height), 0);
            pointers[i].transform.eulerAngles = new Vector3(0, 0, Mathf.Atan2(sideY, sideX) * Mathf.Rad2Deg);
        }
    }
}
