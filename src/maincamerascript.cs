using UnityEngine;

/// <summary>
/// Keeps the camera on the plane tagged Player at the offset it starts with, in x and y; the
/// camera's own z stays. playerController turns it off on death so that ShakeCamera moves the
/// camera; when ShakeCamera turns it back on it takes the camera back.
/// </summary>
public class maincamerascript : MonoBehaviour {

	GameObject player;
	Vector3 offset;

	void Start () {
		player = GameObject.FindGameObjectWithTag ("Player");
		offset = transform.position - player.transform.position;
	}

	// After the plane has moved this frame.
	void LateUpdate () {
		if (player) {
			transform.position = new Vector3 (player.transform.position.x + offset.x, player.transform.position.y + offset.y, transform.position.z);
		}
	}
}
