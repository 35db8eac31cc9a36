/*
 * Steers a plane with one on-screen touch joystick. Start finds the joystick objects by name and
 * puts the outer ring lower-left or lower-right, following the saved "controlsPos" preference.
 * Each Update, a touch on the ring's half of the screen sets a target rotation, the plane turns
 * toward it at rotSpeed degrees per second, and its Rigidbody moves along its z heading at speed.
 */
using UnityEngine;

public class PlayerController_Network : MonoBehaviour {


    private GameObject InnerCircle; // Inner pointer
    private Vector2 direction = new Vector2(1, 0); // direction where plane is moving
    private GameObject InnerStatic; // static inner pointer

    private GameObject control;
    private float angle1;
    public float speed; // speed of plane
    public float rotSpeed; // rotating speed of plane
    private Quaternion q; // rotation implementation
    private Vector2 controlPos; // set in Start

    /// <summary>
    /// True only for a left-side ring; Update then accepts touches only on the left half, and on
    /// the right half otherwise.
    /// </summary>
    private bool controlBool;

    void Start()
    {
        control = GameObject.Find("Controller_Outer");
        InnerCircle = GameObject.Find("Inner_Circle");
        InnerStatic = GameObject.Find("Inner_Static");

        InnerStatic.SetActive(true);
        InnerCircle.SetActive(false);

        // Setting pos of control by PlayerPrefs RadioButton Value *either on right or left*
        
        if (PlayerPrefs.GetInt("controlsPos") == 1)
        {
            // On a 1920x1080 screen this is (384, 308.6); the right-side ring sits at (1536,
            // 308.6).
            controlPos = new Vector2((Screen.width) / 5f, 2 * Screen.height / 7f); // Left
            control.transform.position = controlPos;
            controlBool = true;
        }

        else
        {
            controlPos = new Vector2(4 * Screen.width / 5f, 2 * Screen.height / 7f); // Right
            control.transform.position = controlPos;
        }
    }

    void Update()
    {

        

        if (Input.touchCount > 0)
        {

            if (Input.GetTouch(0).phase == TouchPhase.Began && Input.GetTouch(0).position.x > Screen.width / 2 && controlBool == false ||
                Input.GetTouch(0).phase == TouchPhase.Stationary && Input.GetTouch(0).position.x > Screen.width / 2 && controlBool == false ||
                Input.GetTouch(0).phase == TouchPhase.Began && Input.GetTouch(0).position.x < Screen.width/2 && controlBool == true  ||
                Input.GetTouch(0).phase == TouchPhase.Stationary && Input.GetTouch(0).position.x < Screen.width/2 && controlBool == true) // Getting touch position from controller
            {

                InnerCircle.SetActive(true);
                InnerStatic.SetActive(false);

                // Example: ring at (1536, 308.6), touch at (1636, 408.6) gives direction (100,
                // 100) and angle1 of 45 degrees.
                direction = Input.GetTouch(0).position - controlPos;
                angle1 = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg;
                q = Quaternion.AngleAxis(angle1, Vector3.forward);
                control.transform.rotation = q;
            }

            if (Input.GetTouch(0).phase == TouchPhase.Ended)
            {
                InnerCircle.SetActive(false);
                InnerStatic.SetActive(true);
            }
        }

        // Runs every frame, even with no touch, so the plane keeps turning toward the last
        // joystick angle.
        transform.rotation = Quaternion.RotateTowards(transform.rotation, q, Time.deltaTime * rotSpeed); // rotating plane

        float angle = transform.localEulerAngles.z;
        GetComponent<Rigidbody>().velocity = new Vector2(Mathf.Cos(angle * Mathf.Deg2Rad),Mathf.Sin(angle*Mathf.Deg2Rad)) * speed; // moving plane

    }
}
