/*
 * Marks an off-screen rocket: Start reads the screen size and spawns one marker from pointerPrefab
 * under the object named Canvas, and each Update projects the rocket to screen pixels, hides the
 * marker while the rocket lies inside a centred box, and otherwise pins it to the box edge or
 * corner nearest the rocket while blinking its Image. OnDestroy removes the marker together with
 * the rocket.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class rocketPointer : MonoBehaviour {
    public GameObject pointerPrefab;
    GameObject pointer;
    Vector3 transformScreenPos;
    /// <summary>
    /// The screen centre, read in Start with the box size. Integer division drops the half pixel,
    /// so a width of 1921 gives 960.
    /// </summary>
    Vector3 playerScreenPos;

    int counter;
    /// <summary>
    /// Frames per half cycle: the Image is off for blinkSpeed frames, then on for blinkSpeed
    /// frames; with 10, counter values 0 to 9 hide it, 10 to 19 show it, and reaching 20 wraps to
    /// 0. At 0 or below it always shows and counter keeps growing.
    /// </summary>
    public int blinkSpeed;
    /// <summary>
    /// Half-extents of the box in pixels, set once in Start.
    /// </summary>
    float width;
    float height;

    // Use this for initialization
    void Start() {
        playerScreenPos = new Vector3(Screen.width / 2, Screen.height / 2, 0);
        // The 9.5f factor makes this float math: on 1920 by 1080 the half-extents are about 868.6
        // and 488.6, so the box spans x 91.4 to 1828.6 and y 51.4 to 1028.6.
        width = 9.5f * Screen.width / 21;
        height = 9.5f * Screen.height / 21;
        pointer = Instantiate(pointerPrefab);
        // The marker is a canvas child, not a child of the rocket, so it neither moves nor goes
        // away with the rocket by itself; hence the Destroy in OnDestroy.
        pointer.transform.SetParent(GameObject.Find("Canvas").transform, false);
    }

    void Update() {
        if (counter < blinkSpeed) {
            counter += 1;
            // GetComponent runs every frame, so the prefab needs an Image on its root.
            pointer.GetComponent<Image>().enabled = false;
        } else {
            counter += 1;
            if (counter == 2 * blinkSpeed) {
                counter = 0;
            }
            pointer.GetComponent<Image>().enabled = true;
        }
        transformScreenPos = Camera.main.WorldToScreenPoint(transform.position);
        // The marker shows unless the first branch below finds the rocket on screen.
        pointer.SetActive(true);
        // All tests are strict, so a rocket exactly on a box line, such as x equal to centre plus
        // width, matches no branch and the marker stays where it was.
        if (transformScreenPos.x < playerScreenPos.x + width
                                                    &&
                                                      transformScreenPos.x > playerScreenPos.x - width
                                                                                              &&
                                                                                                transformScreenPos.y < playerScreenPos.y + height
                                                                      &&
                                                                        transformScreenPos.y > playerScreenPos.y - height) {
            // On screen the marker is hidden.
            pointer.SetActive(false);
        } else if (transformScreenPos.y > playerScreenPos.y - height
                                                          &&
                                                            transformScreenPos.y < playerScreenPos.y + height
                                                                                    &&
                                                                                      transformScreenPos.x > playerScreenPos.x + width) {
            // Right band: the marker sits on the right edge at the rocket's height; the next three
            // branches mirror this for left, top and bottom.
            pointer.transform.position = new Vector3(playerScreenPos.x + width, transformScreenPos.y, 0);

        } else if (transformScreenPos.y > playerScreenPos.y - height
                                                         &&
                                                           transformScreenPos.y < playerScreenPos.y + height
                                                                                   &&
                                                                                     transformScreenPos.x < playerScreenPos.x - width) {
            pointer.transform.position = new Vector3(playerScreenPos.x - width, transformScreenPos.y, 0);

        } else if (transformScreenPos.x > playerScreenPos.x - width
                                                         &&
                                                           transformScreenPos.x < playerScreenPos.x + width
                                                                                   &&
                                                                                     transformScreenPos.y > playerScreenPos.y + height) {
            pointer.transform.position = new Vector3(transformScreenPos.x, playerScreenPos.y + height, 0);
        } else if (transformScreenPos.x > playerScreenPos.x - width
                                                         &&
                                                           transformScreenPos.x < playerScreenPos.x + width
                                                                                   &&
                                                                                     transformScreenPos.y < playerScreenPos.y - height) {
            pointer.transform.position = new Vector3(transformScreenPos.x, playerScreenPos.y - height, 0);
        } else if (transformScreenPos.x > playerScreenPos.x + width
                                                         &&
                                                           transformScreenPos.y > playerScreenPos.y + height) {
            // Corner regions pin the marker to the box corner itself, and the marker is never
            // rotated here.
            pointer.transform.position = new Vector3(playerScreenPos.x + width, playerScreenPos.y + height, 0);
        } else if (transformScreenPos.x > playerScreenPos.x + width
                                                         &&
                                                           transformScreenPos.y < playerScreenPos.y - height) {
            pointer.transform.position = new Vector3(playerScreenPos.x + width, playerScreenPos.y - height, 0);
        } else if (transformScreenPos.x < playerScreenPos.x - width
                                                        &&
                                                          transformScreenPos.y < playerScreenPos.y - height) {
            pointer.transform.position = new Vector3(playerScreenPos.x - width, playerScreenPos.y - height, 0);
        } else if (transformScreenPos.x < playerScreenPos.x - width
                                                        &&
                                                          transformScreenPos.y > playerScreenPos.y + height) {
            pointer.transform.position = new Vector3(playerScreenPos.x - width, playerScreenPos.y + height, 0);
        }

    }

    void OnDestroy() {
        Destroy(pointer);
    }


}
