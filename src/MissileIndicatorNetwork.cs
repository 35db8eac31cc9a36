/*
 * Shows a screen-edge arrow on the local client for each missile that is not fired by the local
 * player. In Start it finds the local player through the name held by LocalPlayerReference; for an
 * enemy missile it creates an arrow under the Canvas, and for the player's own missile it turns
 * the script off. Each frame it projects the missile to screen space and compares it with a box
 * around the screen centre. Inside the box the arrow is hidden; outside, it is pinned to the box
 * edge or corner facing the missile and rotated toward it. The arrow is destroyed along with the
 * missile.
 */
using UnityEngine;
using UnityEngine.Networking;

public class MissileIndicatorNetwork : NetworkBehaviour
{
    //Prefab for arrow
    public GameObject missilePointer;

    //own palyer's aircraft reference
    GameObject player;

    //arrow reference
    GameObject pointer;

    //Indicator logic
    Vector3 playerScreenPos;
    Vector3 transformScreenPos;

    float width;
    float height;

    // Start is called before the first frame update
    void Start()
    {
        // The local player is taken to be at screen centre, as the follow camera keeps it there.
        playerScreenPos = new Vector3(Screen.width / 2, Screen.height / 2, 0);
        // Half-extents of the box are 10/21 of the screen size in integer arithmetic: a 1050 x 630
        // screen gives 500 x 300, so the box edges sit 25 px from the sides and 15 px from the top
        // and bottom.
        width = (10 * Screen.width) / 21;
        height = (10 * Screen.height) / 21;

        //Get palyer's name this needs to be called on client only since reference is only on client
        player = GameObject.Find(GameObject.Find("LocalPlayerReference").GetComponent<LocalPlayerReference>().localPlayerName);

        // Instatiate pointer if it not for own player's missiles
        if (transform.name.Substring(6, 7) != (player.transform.name))
        {
            pointer = Instantiate(missilePointer);
            // Passing false keeps the arrow's local layout as set in the prefab rather than its
            // world position.
            pointer.transform.SetParent(GameObject.Find("Canvas").transform, false);
        }

        // Disable this script if it is own player's missile
        if (pointer == null)
        {
            // Update uses the arrow without a check, so it has to stay off when no arrow exists.
            enabled = false;
        }
    }

    // Update is called once per frame
    void Update()
    {
        // The result is in screen pixels, on the same scale as the box.
        transformScreenPos = Camera.main.WorldToScreenPoint(transform.position);

        //Disable arrow in case of missile below arrow leaving screen
        if (transformScreenPos.x < playerScreenPos.x + width && transformScreenPos.x > playerScreenPos.x - width && transformScreenPos.y < playerScreenPos.y + height && transformScreenPos.y > playerScreenPos.y - height)
        {
            // The missile is inside the box and visible on screen, so no arrow is needed.
            pointer.SetActive(false);
        }

        //For right
        else if(transformScreenPos.y > playerScreenPos.y - height && transformScreenPos.y < playerScreenPos.y + height && transformScreenPos.x > playerScreenPos.x + width)
        {
            pointer.SetActive(true);
            // The arrow sits on the right edge at the missile's height and points right (0
            // degrees); the next three branches do the same for left, up and down at 180, 90 and
            // 270 degrees.
            pointer.transform.position = new Vector3(playerScreenPos.x + width, transformScreenPos.y);
            pointer.transform.eulerAngles = new Vector3(0, 0, 0);
        }
        //For left
        else if(transformScreenPos.y > playerScreenPos.y - height && transformScreenPos.y < playerScreenPos.y + height && transformScreenPos.x < playerScreenPos.x - width)
        {
            pointer.SetActive(true);
            pointer.transform.position = new Vector3(playerScreenPos.x - width, transformScreenPos.y);
            pointer.transform.eulerAngles = new Vector3(0, 0, 180);
        }
        //For up
        else if(transformScreenPos.x > playerScreenPos.x - width && transformScreenPos.x < playerScreenPos.x + width && transformScreenPos.y > playerScreenPos.y + height)
        {
            pointer.SetActive(true);
            pointer.transform.position = new Vector3(transformScreenPos.x, playerScreenPos.y + height);
            pointer.transform.eulerAngles = new Vector3(0, 0, 90);
        }
        //For down
        else if(transformScreenPos.x > playerScreenPos.x - width && transformScreenPos.x < playerScreenPos.x + width && transformScreenPos.y < playerScreenPos.y - height)
        {
            pointer.SetActive(true);
            pointer.transform.position = new Vector3(transformScreenPos.x, playerScreenPos.y - height);
            pointer.transform.eulerAngles = new Vector3(0, 0, 270);
        }

        //for right up
        else if (transformScreenPos.x > playerScreenPos.x + width && transformScreenPos.y > playerScreenPos.y + height)
        {
            // The corner branches apply only when both axes are outside the box, and the arrow
            // sits in that corner at a diagonal angle. All tests are strict, so a missile exactly
            // on a box edge matches no branch and the arrow keeps its last state.
            pointer.SetActive(true);
            pointer.transform.position = new Vector3(playerScreenPos.x + width, playerScreenPos.y + height);
            pointer.transform.eulerAngles = new Vector3(0, 0, 45);
        }
        //for right down
        else if (transformScreenPos.x > playerScreenPos.x + width && transformScreenPos.y < playerScreenPos.y - height)
        {
            pointer.SetActive(true);
            pointer.transform.position = new Vector3(playerScreenPos.x + width, playerScreenPos.y - height);
            pointer.transform.eulerAngles = new Vector3(0, 0, 315);
        }
        //for left down
        else if (transformScreenPos.x < playerScreenPos.x - width && transformScreenPos.y < playerScreenPos.y - height)
        {
            pointer.SetActive(true);
            pointer.transform.position = new Vector3(playerScreenPos.x - width, playerScreenPos.y - height);
            pointer.transform.eulerAngles = new Vector3(0, 0, 225);
        }
        //for left up
        else if (transformScreenPos.x < playerScreenPos.x - width && transformScreenPos.y > playerScreenPos.y + height)
        {
            pointer.SetActive(true);
            pointer.transform.position = new Vector3(playerScreenPos.x - width, playerScreenPos.y + height);
            pointer.transform.eulerAngles = new Vector3(0, 0, 135);
        }
    }

    private void OnDestroy()
    {
        // Removes the arrow when the missile goes.
        Destroy(pointer);
    }
}
