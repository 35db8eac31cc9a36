using UnityEngine;
using UnityEngine.Networking;

/// <summary>
/// Handles every trigger hit on a player or shield object; weapon hits are judged by the local
/// player, player-on-player contact by the server, power-up pickups on every client.
/// </summary>
public class CollisionDetection : NetworkBehaviour
{
    int damage;

    public GameObject BigExplosion;
    public AudioClip powerSound;

    private int sheildCounter;
    void OnTriggerEnter(Collider other)
    {
        //Player controlling is the object
        if (isLocalPlayer)
        {
            //Missiles handled differently 
            if (other.gameObject.tag == "Missile" && other.gameObject.transform.name.Substring(6, 7) != this.transform.name)
            {
                // If it is sheild
                if (this.transform.tag == "sheild")
                {
                    CmdDestroySheildAndWeapon(other.gameObject);
                    // The local copy is destroyed right away as well as through the command, so
                    // the missile does not linger here until the server's destroy arrives.
                    Destroy(other.gameObject);
                }
                else if (this.transform.tag == "Player")//For player base life deduct with missile
                {
                    damage = 100;
                    BulletCollided(other.gameObject);

                    //Destroying called on local projectile since server doesn't know 
                    Destroy(other.gameObject);
                }
            }
            // Player collided with bullet
            else if (other.gameObject.tag == "Bullet" && other.gameObject.transform.name.Substring(6, 7) != this.transform.name)
            {
                //If it is sheild
                if (this.transform.tag == "sheild")
                {
                    // A shield takes five bullets: the first four only remove the bullet, the
                    // fifth also removes the shield and resets the count.
                    sheildCounter++;
                    if (sheildCounter == 5)
                    {
                        sheildCounter = 0;
                        CmdDestroySheildAndWeapon(other.gameObject);
                        Destroy(other.gameObject);
                    }
                    else
                    {
                        CmdDestroyOnlyWeapon(other.gameObject);
                        Destroy(other.gameObject);
                    }
                }
                else if (this.transform.tag == "Player")//For player base life deduct with bullet
                {
                    damage = 10;
                    BulletCollided(other.gameObject);
                }
            }
            //Player collided with mine
            else if (other.gameObject.tag == "Mine")
            {
                if (this.transform.tag == "sheild")
                {
                    CmdDestroySheildAndWeapon(other.gameObject);
                    Destroy(other.gameObject);
                }
                else if (this.transform.tag == "Player")//For player base life deduct with mine
                {
                    damage = 100;
                    BulletCollided(other.gameObject);
                    Destroy(other.gameObject);
                }
            }
            //Player collided with rocket
            else if (other.gameObject.tag == "Rocket" && other.gameObject.transform.name.Substring(6, 7) != this.transform.name)
            {
                if (this.transform.tag == "sheild")
                {
                    CmdDestroySheildAndWeapon(other.gameObject);
                    Destroy(other.gameObject);
                }
                else if (this.transform.tag == "Player")//For player base life deduct with rocket
                {
                    // Deducts player health in case of enemy rocket
                    damage = 100;
                    BulletCollided(other.gameObject);
                    Destroy(other.gameObject);
                }

            }
        }
        // Server processes when one player collides with another
        if (isServer)
        {
            if (other.gameObject.tag == "Player")
            {
                if (this.transform.tag == "sheild")
                {
                    // The colliding player is charged using a "Bullet"-prefixed name built from
                    // this shield's name.
                    other.gameObject.GetComponent<PlayerHealth>().CmdPlayerCollidedWithSheild("Bullet" + transform.name);
                    // Destorys player shield
                    CmdDestroyOnlySheild();
                }
                else
                {
                    // Player collides with enemy player
                    this.gameObject.GetComponent<PlayerHealth>().CmdPlayersCollided();
                }
            }
            else if (other.gameObject.tag == "sheild" && this.transform.tag == "sheild")
            {
                // Destorys player shield
                CmdDestroyOnlySheild();
                // Player collides with enemy player
                this.gameObject.GetComponent<PlayerHealth>().CmdPlayersCollided();
            }

        }



        // Processed on each client
        // powerUp collection

        if (other.gameObject.tag == "powerUp")
        {
            // Collider and sprite are turned off rather than destroying the object, so Respawn can
            // bring the same power-up back.
            other.gameObject.GetComponent<BoxCollider>().enabled = false;
            other.gameObject.GetComponent<SpriteRenderer>().enabled = false;
            other.gameObject.GetComponent<PowerUpController>().Respawn();

            // Only local player handles the power up assigning to UI button
            if (isLocalPlayer)
            {
                // Requires an active object named "FireButtons" in the scene.
                GameObject.Find("FireButtons").GetComponent<WeaponsControllerNetwork>().AssignRandomPower();

                GetComponent<AudioSource>().PlayOneShot(powerSound, 1f);
            }
        }
    }
    
    /// <summary>
    /// Uses the damage field set just before the call: 100 for missiles, mines and rockets, 10 for
    /// bullets.
    /// </summary>
    void BulletCollided(GameObject weapon)
    {
        // Deducts player health in case of enemy bullet
        GetComponent<PlayerHealth>().CmdDeductHealth(damage, weapon);
    }

    [Command]
    void CmdDestroySheildAndWeapon(GameObject weapon)
    {
        Destroy(weapon);
        GetComponentInChildren<SheildControllerNetwork>().DestroySheild();

        // The tag is reset on every client so later hits are handled as hits on the plane rather
        // than on the shield.
        RpcDestroySheild();
    }

    [ClientRpc]
    void RpcDestroySheild()
    {
        this.transform.tag = "Player";
        // The next shield takes five bullets again, whatever removed this one.
        sheildCounter = 0;
    }

    [Command]
    void CmdDestroyOnlyWeapon(GameObject weapon)
    {
        Destroy(weapon);
    }

    // Destorys sheild on server
    // activates trigger collider to destroy child
    [Command]
    public void CmdDestroyOnlySheild()
    {
        // activates trigger collider to destroy child
        GetComponentInChildren<SheildControllerNetwork>().DestroySheild();

        // Sheild needs to destroyed on client as well
        RpcDestroySheild();
    }
}
