/*
 * Wraps a background tile around the player on each axis. When the player gets more than 1.5 tile
 * sizes from the tile's position, the tile jumps 3 tile sizes toward the player. With width 25, a
 * tile at x 0 moves to x 75 once the player passes x 37.5. The height of 16 behaves the same way
 * vertically.
 */
using UnityEngine;

public class background : MonoBehaviour {

	protected GameObject player;
	int width;
	int height;
	// Use this for initialization
	void Start () {
		player = GameObject.FindGameObjectWithTag ("Player");
		width = 25;
		height = 16;
	}
	
	// Update is called once per frame
	void Update () {
		if (player) {

			if (player.transform.position.x > transform.position.x + 1.5 * width) {
				transform.position = new Vector2 (transform.position.x + 3 * width, transform.position.y);
			}
			if (player.transform.position.x < transform.position.x - 1.5 * width) {
				transform.position = new Vector2 (transform.position.x - 3 * width, transform.position.y);
			}
			if (player.transform.position.y > transform.position.y + 1.5 * height) {
				transform.position = new Vector2 (transform.position.x , transform.position.y+3*height);
			}
			if (player.transform.position.y < transform.position.y - 1.5 * height) {
				transform.position = new Vector2 (transform.position.x , transform.position.y-3*height);
			}

		}
	}
}
