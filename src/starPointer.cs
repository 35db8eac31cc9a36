/*
 * Tracks one star: Start finds the Player-tagged object and spawns a marker under the object named
 * Canvas, Update places and rotates that marker on the edge of a centred screen box whenever the
 * star lies outside it, and LateUpdate and OnTriggerEnter both replace the star. Replacing means
 * destroying the marker, spawning a starPrefab near the player, then destroying this star.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class starPointer : MonoBehaviour {

    /// <summary>
    /// Found once by tag in Start; a Player-tagged object has to exist by then, since LateUpdate
    /// and OnTriggerEnter read its position.
    /// </summary>
    GameObject player;
    public GameObject pointerPrefab;
    public GameObject starPrefab;
    GameObject pointer;
    /// <summary>
    /// The star's screen position in pixels, refreshed each Update.
    /// </summary>
    Vector3 transformScreenPos;

    /// <summary>
    /// The screen centre, taken each frame in Update like the margins there. Integer division
    /// halves an odd pixel size downward.
    /// </summary>
    Vector3 playerScreenPos;
    // Use this for initialization
    void Start() {
        player = GameObject.FindGameObjectWithTag("Player");
        pointer = Instantiate(pointerPrefab);
        // The marker is a separate canvas child, not part of the star, which is why both
        // replacement paths destroy it explicitly.
        pointer.transform.SetParent(GameObject.Find("Canvas").transform, false);
    }
    /// <summary>
    /// Runs after every Update of the frame, so this check sees the player and star where they
    /// ended the frame.
    /// </summary>
    void LateUpdate() {
        // The distance from the player is the difference of the coordinates, on each axis.
        if (Mathf.Abs(player.transform.position.x - transform.position.x) > 30
                                                                                                 ||
                                                                                                   Mathf.Abs(player.transform.position.y - transform.position.y) > 30) {
            Destroy(pointer);
            // The integer overload of Random.Range leaves out 20, so the offsets run from -20 to
            // 19 on each axis, with z fixed at -5; that keeps the new star inside the 30-unit
            // limit checked above at the moment it spawns.
            Instantiate(starPrefab, new Vector3(player.transform.position.x + Random.Range(-20, 20), player.transform.position.y + Random.Range(-20, 20), -5), Quaternion.identity);
            Destroy(gameObject);
        }
    }
    void Update() {
        // Rebuilt every frame, so the box follows any change in screen size.
        playerScreenPos = new Vector3(Screen.width / 2, Screen.height / 2, 0);
        transformScreenPos = Camera.main.WorldToScreenPoint(transform.position);

        // 10 * Screen.width / 21 is all integer math and rounds down: on 1920 by 1080 the margins
        // are 914 and 514, so the box spans x 46 to 1874 and y 26 to 1054. A star exactly on a box
        // line matches no branch, and the marker keeps its last state and place.
        if (transformScreenPos.x < playerScreenPos.x + 10 * Screen.width / 21
                                                    &&
                                                      transformScreenPos.x > playerScreenPos.x - 10 * Screen.width / 21
                                                                                              &&
                                                                                                transformScreenPos.y < playerScreenPos.y + 10 * Screen.height / 21
                                                                      &&
                                                                        transformScreenPos.y > playerScreenPos.y - 10 * Screen.height / 21) {
            // Inside the box the marker is hidden; every branch below turns it back on.
            pointer.SetActive(false);
        } else if (transformScreenPos.y > playerScreenPos.y - 10 * Screen.height / 21
                                                          &&
                                                            transformScreenPos.y < playerScreenPos.y + 10 * Screen.height / 21
                                                                                    &&
                                                                                      transformScreenPos.x > playerScreenPos.x + 10 * Screen.width / 21) {
            pointer.SetActive(true);
            pointer.transform.position = new Vector3(playerScreenPos.x + 10 * Screen.width / 21, transformScreenPos.y, 0);
            // The z angle follows the side the star is on: 0 right, 180 left, 90 top, 270 bottom,
            // and the corners 45, 315, 225 and 135, so each corner angle sits halfway between its
            // two sides.
            pointer.transform.eulerAngles = new Vector3(0, 0, 0);
        } else if (transformScreenPos.y > playerScreenPos.y - 10 * Screen.height / 21
                                                         &&
                                                           transformScreenPos.y < playerScreenPos.y + 10 * Screen.height / 21
                                                                                   &&
                                                                                     transformScreenPos.x < playerScreenPos.x - 10 * Screen.width / 21) {
            pointer.SetActive(true);
            pointer.transform.position = new Vector3(playerScreenPos.x - 10 * Screen.width / 21, transformScreenPos.y, 0);
            pointer.transform.eulerAngles = new Vector3(0, 0, 180);
        } else if (transformScreenPos.x > playerScreenPos.x - 10 * Screen.width / 21
                                                         &&
                                                           transformScreenPos.x < playerScreenPos.x + 10 * Screen.width / 21
                                                                                   &&
                                                                                     transformScreenPos.y > playerScreenPos.y + 10 * Screen.height / 21) {
            pointer.SetActive(true);
            pointer.transform.position = new Vector3(transformScreenPos.x, playerScreenPos.y + 10 * Screen.height / 21, 0);
            pointer.transform.eulerAngles = new Vector3(0, 0, 90);
        } else if (transformScreenPos.x > playerScreenPos.x - 10 * Screen.width / 21
                                                         &&
                                                           transformScreenPos.x < playerScreenPos.x + 10 * Screen.width / 21
                                                                                   &&
                                                                                     transformScreenPos.y < playerScreenPos.y - 10 * Screen.height / 21) {
            pointer.SetActive(true);
            pointer.transform.position = new Vector3(transformScreenPos.x, playerScreenPos.y - 10 * Screen.height / 21, 0);
            pointer.transform.eulerAngles = new Vector3(0, 0, 270);
        } else if (transformScreenPos.x > playerScreenPos.x + 10 * Screen.width / 21
                                                         &&
                                                           transformScreenPos.y > playerScreenPos.y + 10 * Screen.height / 21) {
            pointer.SetActive(true);
            // In the corner regions the marker is pinned to the box corner itself and no longer
            // tracks the star along an edge.
            pointer.transform.position = new Vector3(playerScreenPos.x + 10 * Screen.width / 21, playerScreenPos.y + 10 * Screen.height / 21, 0);
            pointer.transform.eulerAngles = new Vector3(0, 0, 45);
        } else if (transformScreenPos.x > playerScreenPos.x + 10 * Screen.width / 21
                                                         &&
                                                           transformScreenPos.y < playerScreenPos.y - 10 * Screen.height / 21) {
            pointer.SetActive(true);
            pointer.transform.position = new Vector3(playerScreenPos.x + 10 * Screen.width / 21, playerScreenPos.y - 10 * Screen.height / 21, 0);
            pointer.transform.eulerAngles = new Vector3(0, 0, 315);
        } else if (transformScreenPos.x < playerScreenPos.x - 10 * Screen.width / 21
                                                        &&
                                                          transformScreenPos.y < playerScreenPos.y - 10 * Screen.height / 21) {
            pointer.SetActive(true);
            pointer.transform.position = new Vector3(playerScreenPos.x - 10 * Screen.width / 21, playerScreenPos.y - 10 * Screen.height / 21, 0);
            pointer.transform.eulerAngles = new Vector3(0, 0, 225);
        } else if (transformScreenPos.x < playerScreenPos.x - 10 * Screen.width / 21
                                                        &&
                                                          transformScreenPos.y > playerScreenPos.y + 10 * Screen.height / 21) {
            pointer.SetActive(true);
            pointer.transform.position = new Vector3(playerScreenPos.x - 10 * Screen.width / 21, playerScreenPos.y + 10 * Screen.height / 21, 0);
            pointer.transform.eulerAngles = new Vector3(0, 0, 135);
        }
    }
    void OnTriggerEnter(Collider other) {
        // Only a Player-tagged collider collects the star; the steps match the distance reset in
        // LateUpdate, so a collected star is replaced near the player just like a lost one.
        if (other.gameObject.tag == "Player") {
            Destroy(pointer);
            Instantiate(starPrefab, new Vector3(player.transform.position.x + Random.Range(-20, 20), player.transform.position.y + Random.Range(-20, 20), -5), Quaternion.identity);
            Destroy(gameObject);
        }
    }
}
