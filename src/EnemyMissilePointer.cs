/*
 * Shows an arrow at the edge of the screen pointing toward this object while the object is outside
 * a central box. Start treats screen centre as the player's position, sizes the box and creates
 * the arrow under the Canvas. Each frame Update projects the object into screen space and picks
 * one of nine regions. Inside the box the arrow is hidden. Along a side it is clamped to the box
 * edge, and in a corner region it is pinned to the box corner. Enabling or disabling this
 * component shows or hides the arrow.
 */
using UnityEngine;

public class EnemyMissilePointer : MonoBehaviour {

	public GameObject pointerPrefab;
	private GameObject pointer;
	private Vector3 transformScreenPos,playerScreenPos;
	float width,height;

	// Use this for initialization
	void Start () {
		playerScreenPos = new Vector3 (Screen.width/2, Screen.height/2 , 0);
		// The half-extents are 10/21 of the screen size, using integer division. On a 1920 by 1080
		// screen, width is 914 and height is 514, which leaves margins of 46 and 26 pixels from
		// the centre-based box to the screen edges.
		width = 10*Screen.width / 21 ;
		height = 10*Screen.height / 21;
		pointer = Instantiate (pointerPrefab);
		pointer.transform.SetParent(GameObject.Find("Canvas").transform,false);
	}
	
	// Update is called once per frame
	void Update () {
		transformScreenPos = Camera.main.WorldToScreenPoint (transform.position);
		// The comparisons are strict, so an object exactly on a box edge matches no branch and the
		// arrow keeps its last state.
		if (transformScreenPos.x < playerScreenPos.x + width && transformScreenPos.x > playerScreenPos.x - width && transformScreenPos.y < playerScreenPos.y + height && transformScreenPos.y > playerScreenPos.y - height) {
			pointer.SetActive (false);
		} else if (transformScreenPos.y > playerScreenPos.y - height && transformScreenPos.y < playerScreenPos.y + height && transformScreenPos.x > playerScreenPos.x + width) {
			pointer.transform.position = new Vector3 (playerScreenPos.x + width, transformScreenPos.y, 0);
			pointer.transform.eulerAngles = new Vector3 (0,0,0);
			pointer.SetActive (true);
		} else if (transformScreenPos.y > playerScreenPos.y - height && transformScreenPos.y < playerScreenPos.y + height && transformScreenPos.x < playerScreenPos.x - width) {
			pointer.transform.position = new Vector3 (playerScreenPos.x - width, transformScreenPos.y,  0);
			pointer.transform.eulerAngles = new Vector3 (0,0,180);
			pointer.SetActive (true);
		} else if (transformScreenPos.x > playerScreenPos.x - width && transformScreenPos.x < playerScreenPos.x + width && transformScreenPos.y > playerScreenPos.y + height ) {
			pointer.transform.position = new Vector3 (transformScreenPos.x, playerScreenPos.y + height,  0);
			pointer.transform.eulerAngles = new Vector3 (0,0,90);
			pointer.SetActive (true);
		}else if (transformScreenPos.x > playerScreenPos.x - width && transformScreenPos.x < playerScreenPos.x + width && transformScreenPos.y < playerScreenPos.y - height ) {
			pointer.transform.position = new Vector3 (transformScreenPos.x, playerScreenPos.y - height,  0);
			pointer.transform.eulerAngles = new Vector3 (0,0,270);
			pointer.SetActive (true);
		}else if (transformScreenPos.x > playerScreenPos.x + width && transformScreenPos.y > playerScreenPos.y + height ) {
			pointer.transform.position = new Vector3 (playerScreenPos.x + width, playerScreenPos.y + height,  0);
			pointer.transform.eulerAngles = new Vector3 (0,0,45);
			pointer.SetActive (true);
		}else if (transformScreenPos.x > playerScreenPos.x + width && transformScreenPos.y < playerScreenPos.y - height ) {
			pointer.transform.position = new Vector3 (playerScreenPos.x + width,playerScreenPos.y - height,  0);
			pointer.transform.eulerAngles = new Vector3 (0,0,315);
			pointer.SetActive (true);
		}else if (transformScreenPos.x < playerScreenPos.x - width && transformScreenPos.y < playerScreenPos.y - height ) {
			pointer.transform.position = new Vector3 (playerScreenPos.x - width, playerScreenPos.y - height,  0);
			pointer.transform.eulerAngles = new Vector3 (0,0,225);
			pointer.SetActive (true);
		}else if (transformScreenPos.x < playerScreenPos.x - width && transformScreenPos.y > playerScreenPos.y + height ) {
			pointer.transform.position = new Vector3 (playerScreenPos.x - width, playerScreenPos.y + height,  0);
			pointer.transform.eulerAngles = new Vector3 (0,0,135);
			pointer.SetActive (true);
		}
	}

	/// <summary>
	/// The null check covers OnEnable, which runs before Start has created the arrow.
	/// </summary>
	private void OnDisable() {
		if (pointer) {
			pointer.SetActive (false);
		}
	}

	private void OnEnable() {
		if (pointer) {
			pointer.SetActive (true);
		}
	}
}
