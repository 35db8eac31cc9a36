/*
 * Brings a hidden power-up back twenty seconds after Respawn is called by re-enabling its box
 * collider and sprite renderer.
 */
using UnityEngine;
using System.Collections;

public class PowerUpController : MonoBehaviour {

	public PowerUpController(){
	}

	public void Respawn(){
		StartCoroutine (RespawnPowerUp ());
	}

	IEnumerator RespawnPowerUp(){
		yield return new WaitForSeconds (20f);
		gameObject.GetComponent<BoxCollider> ().enabled = true;
		gameObject.GetComponent<SpriteRenderer> ().enabled = true;

	}
}
