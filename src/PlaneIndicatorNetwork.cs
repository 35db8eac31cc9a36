using UnityEngine;
using System.Collections;

/// <summary>
/// Puts on-screen arrow pointing toward this plane whenever its screen position leaves a box
/// centred on the screen.
/// </summary>
public class PlaneIndicatorNetwork : MonoBehaviour {


    public GameObject pointerPrefab;
    private GameObject pointer;
    private Vector3 playerScreenPos;
    private Vector3 transformScreenPos;

    private float width;
    private float height;

    void Start()
    {
        StartCoroutine(Delay());
    }

    IEnumerator Delay()  // delay for 4s so that it isnt instantiated on the first loaded level
    {

        yield return new WaitForSeconds(4f);

        // Integer division: width and height are half-extents, e.g. 1920x1080 gives 914 and 514,
        // so the box nearly fills the screen.
        playerScreenPos = new Vector3(Screen.width / 2, Screen.height / 2, 0);
        width = 10 * Screen.width / 21;
        height = 10 * Screen.height / 21;

        pointer = Instantiate(pointerPrefab);

        // Needs a scene object named "Canvas"; Find returns null otherwise and this line throws.
        pointer.transform.SetParent(GameObject.Find("Canvas").transform, false);

    }
	
	void Update () {

        // Null until Delay finishes, so nothing happens in the first 4 s; also false once
        // destroyed.
        if (pointer) // if pointer isnt destroyed
        {
            // Strict comparisons below mean a point exactly on a box edge matches no branch,
            // leaving the pointer as it was. Edges are tested before corners, so corners are
            // reached only when both axes are outside.
            transformScreenPos = Camera.main.WorldToScreenPoint(transform.position); // calculate position of other planes

            // checks only if other planes are outside the rectangle of indigaltor

            if(transformScreenPos.x < playerScreenPos.x + width && transformScreenPos.x > playerScreenPos.x - width
               && transformScreenPos.y < playerScreenPos.y + height && transformScreenPos.y > playerScreenPos.y - height) // if inside the rectangle, set Indicator false
            {                                                                                                          // cuz it doesnt have to be there
                pointer.SetActive(false);          
            }
            

            else if (transformScreenPos.y > playerScreenPos.y - height && transformScreenPos.y < playerScreenPos.y + height &&
                transformScreenPos.x > playerScreenPos.x + width) // reposition indicator on the right if its outside
            {
                pointer.SetActive(true);

                pointer.transform.position = new Vector3(playerScreenPos.x + width, transformScreenPos.y, 0);
                // Right edge uses 0 degrees, so the prefab's arrow must face +x; the other sides
                // and corners step by 45 degrees.
                pointer.transform.eulerAngles = new Vector3(0, 0, 0);
            }

            else if(transformScreenPos.y > playerScreenPos.y - height && transformScreenPos.y < playerScreenPos.y + height &&
                transformScreenPos.x < playerScreenPos.x - width) // reposition indicator on the left if its outside
            {
                pointer.SetActive(true);

                pointer.transform.position = new Vector3(playerScreenPos.x - width, transformScreenPos.y, 0);
                pointer.transform.eulerAngles = new Vector3(0, 0, 180);
            }

            else if (transformScreenPos.x > playerScreenPos.x - width && transformScreenPos.x < playerScreenPos.x + width &&
                     transformScreenPos.y > playerScreenPos.y + height) // reposition indicator on the top if its outside
            {
                pointer.SetActive(true);

                pointer.transform.position = new Vector3(transformScreenPos.x, playerScreenPos.y + height, 0);
                pointer.transform.eulerAngles = new Vector3(0, 0, 90);
            }

            else if (transformScreenPos.x > playerScreenPos.x - width && transformScreenPos.x < playerScreenPos.x + width &&
                     transformScreenPos.y < playerScreenPos.y - height) // reposition indicator on the bottom if its outside 
            {
                pointer.SetActive(true);

                pointer.transform.position = new Vector3(transformScreenPos.x, playerScreenPos.y - height, 0);
                pointer.transform.eulerAngles = new Vector3(0, 0, 270);
            }

            else if (transformScreenPos.x > playerScreenPos.x + width && transformScreenPos.y > playerScreenPos.y + height) // recorner indicator on the top-right if its outside
            {
                pointer.SetActive(true);

                pointer.transform.position = new Vector3(playerScreenPos.x + width, playerScreenPos.y + height, 0);
                pointer.transform.eulerAngles = new Vector3(0, 0, 45);
            }

            else if (transformScreenPos.x > playerScreenPos.x + width && transformScreenPos.y < playerScreenPos.y - height) // reposition indicator on the bottom right if its outside
            {
                pointer.SetActive(true);

                pointer.transform.position = new Vector3(playerScreenPos.x + width, playerScreenPos.y - height, 0);
                pointer.transform.eulerAngles = new Vector3(0, 0, 315);
            }

            else if (transformScreenPos.x < playerScreenPos.x - width && transformScreenPos.y < playerScreenPos.y - height)// reposition indicator on the bottom left if its outside
            {
                pointer.SetActive(true);

                pointer.transform.position = new Vector3(playerScreenPos.x - width, playerScreenPos.y - height, 0);
                pointer.transform.eulerAngles = new Vector3(0, 0, 225);
            }

            else if (transformScreenPos.x < playerScreenPos.x - width && transformScreenPos.y > playerScreenPos.y + height) // reposition indicator on the top left if its outside
            {
                pointer.SetActive(true);

                pointer.transform.position = new Vector3(playerScreenPos.x - width, playerScreenPos.y + height, 0);
                pointer.transform.eulerAngles = new Vector3(0, 0, 135);
            }
        }
    }

    void OnDestroy()
    {
        // The pointer is parented to the Canvas, not this plane, so it would outlive the plane
        // unless destroyed here.
        Destroy(pointer);
    }
}
