/*
 * Holds a shield on the player's position each frame; the player, stars and guided missiles pass
 * through, while a Missile or any other tagged collider makes it call the player's Explosion and
 * remove itself.
 */
using UnityEngine;

public class sheildController : MonoBehaviour {

    GameObject player;
    int bulletCounter;

    void Start() {
        player = GameObject.FindGameObjectWithTag("Player");
    }

    void Update() {
        transform.position = player.transform.position;
    }

    void OnTriggerEnter(Collider other) {
        if(other.tag == "Player" || other.tag == "star" || other.tag=="missileGuided") {
            //do nothing
        }else if(other.tag == "bullet") {
            bulletCounter += 1;
            Destroy(other.gameObject);
            // The first four bullets are just destroyed; the fifth ends the shield the same way.
            if(bulletCounter==5) {
                player.GetComponent<playerController>().Explosion();
                Destroy(this.gameObject);
            }
        }else if(other.tag == "Missile") {
            Destroy(other.gameObject);
            player.GetComponent<playerController>().Explosion();
            Destroy(this.gameObject);
        }else {
            player.GetComponent<playerController>().Explosion();
            Destroy(this.gameObject);
        }
    }
}
