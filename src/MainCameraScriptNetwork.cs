/*
 * Keeps the camera following a named player at a fixed offset, set once when the player is
 * assigned.
 */
using UnityEngine;

public class MainCameraScriptNetwork : MonoBehaviour
{
    GameObject player;

    Vector3 offset;

    public void AssignCamera(string playerName)
    {
        player = GameObject.Find(playerName);

        transform.position = new Vector3(player.transform.position.x, player.transform.position.y, -15);
        // With the player at z 0 the offset is (0, 0, -15): the camera sits centred on the player,
        // 15 units back.
        offset = transform.position - player.transform.position;
    }

    private void LateUpdate()
    {
        // Until a player is assigned, or after it is destroyed, the camera stays where it is.
        if (player)
        {
            transform.position = player.transform.position + offset;
        }
    }
}
