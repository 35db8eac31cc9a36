/*
 * Sets up a networked player plane: every client picks the plane sprite from the synced pNumber
 * when the object starts, and only the owning client enables its control scripts, hides its own
 * health bar and, after a three-second wait, hands its object name to the camera, the nine
 * backgrounds, the fire buttons and the local player reference before hiding the loading image.
 * When the object is destroyed, its synced name is reported to the local player reference as
 * having left.
 */
using UnityEngine;
using UnityEngine.Networking;
using System.Collections;

public class PlayerNetworkManager : NetworkBehaviour {

	[SyncVar]
	public string pname = "player";

	[SyncVar]
	public Color playerColor = Color.white;

	[SyncVar]
	public int pNumber = 1;

	[SyncVar]
	public int mLength = 10;

	public Sprite orangePlane;
	public Sprite plane2;
	public Sprite plane3;
	public Sprite plane4;
	public Sprite bluePlane;
	public Sprite redPlane;
	public Sprite greenPlane;
	public Sprite blackPlane;

	public GameObject healthBarInner;
	public GameObject healthBarOuter;

	// Use this for initialization
	public override void OnStartLocalPlayer()
    {
        // set planeposition to same layer as camera
        transform.position = new Vector3(transform.position.x, transform.position.y, -5.0f);

        //enable scripts
        GetComponent<PlayerController_Network>().enabled = true;
        GetComponent<PowerupIndicatorNetwork>().enabled = true;
        // PlaneIndicatorNetwork is the one script here switched off, not on, for the owning
        // client.
        GetComponent<PlaneIndicatorNetwork>().enabled = false;
        GetComponent<BoundaryController>().enabled = true;

        healthBarInner.SetActive(false);
        healthBarOuter.SetActive(false);

        StartCoroutine(Delay());
	}

	public override void OnStartClient(){
		SetPlaneNumber ();
	}

	IEnumerator Delay() {
		// wait a few seconds
		yield return new WaitForSeconds(3.0f);

        GameObject.Find("Main Camera").GetComponent<MainCameraScriptNetwork>().AssignCamera(transform.name);

		// The loop covers objects named "background 1" through "background 9", so the scene needs
		// all nine names for Find to return an object.
		for (int i = 1; i <= 9; ++i) {
            GameObject.Find("background " + i).GetComponent<BackgroundNetwork>().AssignBackground(transform.name);
		}

		GameObject.Find ("FireButtons").GetComponent<WeaponsControllerNetwork> ().AssignPlayer (transform.name);

		GameObject.Find ("LocalPlayerReference").GetComponent<LocalPlayerReference> ().SetPlayerName(transform.name);

		GameObject.Find ("LoadingImage").SetActive (false);

	}

	/// <summary>
	/// Values outside 1 to 8 match no branch and leave the prefab's sprite as it is; for example,
	/// pNumber 5 selects bluePlane.
	/// </summary>
	private void SetPlaneNumber(){
		if (pNumber == 1) {
            gameObject.GetComponent<SpriteRenderer>().sprite = orangePlane;
		}
		if (pNumber == 2) {
            gameObject.GetComponent<SpriteRenderer>().sprite = plane2;
		}
		if (pNumber == 3) {
            gameObject.GetComponent<SpriteRenderer>().sprite = plane3;
		}
		if (pNumber == 4) {
            gameObject.GetComponent<SpriteRenderer>().sprite = plane4;
		}
		if (pNumber == 5) {
            gameObject.GetComponent<SpriteRenderer>().sprite = bluePlane;
		}
		if (pNumber == 6) {
            gameObject.GetComponent<SpriteRenderer>().sprite = redPlane;
		}
		if (pNumber == 7) {
            gameObject.GetComponent<SpriteRenderer>().sprite = greenPlane;
		}
		if (pNumber == 8) {
            gameObject.GetComponent<SpriteRenderer>().sprite = blackPlane;
		}
	}

	void OnDestroy(){
		GameObject.Find ("LocalPlayerReference").GetComponent<LocalPlayerReference> ().PlayerLeft (pname);
	}
}
