/*
 * Networked homing missile. When it starts on a client it takes its synced name, reads the owning
 * player's number to pick a sprite and trail prefab, and locks onto the nearest player or shield
 * that is not its owner. Each frame it drops trail copies at a fixed frame interval, turns toward
 * the target at a capped rate and moves forward at a constant speed. After twenty seconds the lock
 * is dropped and it flies straight on. Any destruction spawns a short-lived explosion.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Networking;

public class MissileContollerNetwork : NetworkBehaviour
{
    //Server fires missiles, powerName is passed when responds to client's bullet instantiation
    [SyncVar]
    public string powerName;
    public float maxForward;
    public float mRotspeed;

    public Sprite missile1;
    public Sprite missile2;
    public Sprite missile3;
    public Sprite missile4;
    public Sprite missile5;
    public Sprite missile6;

    public GameObject BigExplosion;
   
    public GameObject missileTrail1;
    public GameObject missileTrail2;
    public GameObject missileTrail3;
    public GameObject missileTrail4;
    public GameObject missileTrail5;
    public GameObject missileTrail6;

    private GameObject missileTrailPrefab;


    Vector3 dir;
    float angle;
    int missileColor;

    //missile trail
    public int blinkSpeed;
    private int counter;

    float distance;
    GameObject targetPlane;

    public override void OnStartClient()
    {
        this.transform.name = powerName;
        // Substring(6, 7) takes the seven characters starting at index 6 of the synced name and
        // finds the owning player by that name; the name must be at least 13 characters long.
        missileColor = GameObject.Find(this.transform.name.Substring(6, 7)).GetComponent<PlayerNetworkManager>().pNumber;
        // Player numbers 1 to 8 map to sprite and trail pairs, several of them shared; any other
        // number leaves both unset.
        switch (missileColor)
        {
            case 1:
                {
                    GetComponent<SpriteRenderer>().sprite = missile6;
                    missileTrailPrefab = missileTrail6;
                    break;
                }
            case 2:
                {
                    GetComponent<SpriteRenderer>().sprite = missile2;
                    missileTrailPrefab = missileTrail2;
                    break;
                }
            case 3:
                {
                    GetComponent<SpriteRenderer>().sprite = missile4;
                    missileTrailPrefab = missileTrail4;
                    break;
                }
            case 4:
                {
                    GetComponent<SpriteRenderer>().sprite = missile5;
                    missileTrailPrefab = missileTrail5;
                    break;
                }
            case 5:
                {
                    GetComponent<SpriteRenderer>().sprite = missile4;
                    missileTrailPrefab = missileTrail4;
                    break;
                }
            case 6:
                {
                    GetComponent<SpriteRenderer>().sprite = missile1;
                    missileTrailPrefab = missileTrail1;
                    break;
                }
            case 7:
                {
                    GetComponent<SpriteRenderer>().sprite = missile3;
                    missileTrailPrefab = missileTrail3;
                    break;
                }
            case 8:
                {
                    GetComponent<SpriteRenderer>().sprite = missile5;
                    missileTrailPrefab = missileTrail5;
                    break;
                }
        }
        GameObject[] playerArray = GameObject.FindGameObjectsWithTag("Player");
        GameObject[] playerSheildsArray = GameObject.FindGameObjectsWithTag("sheild");

        // Shields come first, so they are checked before players.
        GameObject[] playerTargetable = playerSheildsArray.Concat(playerArray).ToArray();

        for (int i=0; i < playerTargetable.Length; i++)
        {
            if(playerTargetable[i].transform.name != this.transform.name.Substring(6,7))
            {
                // distance starts at 0, so the first non-owner candidate is always taken; after
                // that only a strictly nearer one replaces it, compared by squared distance. For
                // candidates at squared distances 25 and 9, the first is taken, then replaced by
                // the second.
                if((playerTargetable[i].transform.position - this.transform.position).sqrMagnitude < distance || distance == 0)
                {
                    targetPlane = playerTargetable[i];
                    distance = (playerTargetable[i].transform.position - this.transform.position).sqrMagnitude;
                    
                }
            }
        }
        // Starts the twenty-second timer that ends homing.
        StartCoroutine(UnlockTarget());
    }

    private void Update()
    {
        // counter climbs to blinkSpeed and the next frame spawns a trail copy and resets it, so
        // with blinkSpeed 3 a copy appears every fourth frame.
        if (counter < blinkSpeed)
        {
            counter++;
        }
        else
        {
            // The trail copy appears half a unit behind the missile along its local right axis,
            // which is its direction of flight.
            Instantiate(missileTrailPrefab, this.transform.position - (this.transform.right/2), this.transform.rotation);
            counter = 0;
        }

        if(targetPlane)
        {
            dir = targetPlane.transform.position - this.transform.position;
            angle = Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg; //Converting the radians to angles
            Quaternion Rot = Quaternion.AngleAxis(angle, Vector3.forward); //Setting the rotation of angle on the z axis
            // RotateTowards turns at most mRotspeed degrees per second, so the missile curves
            // toward the target rather than snapping to it.
            this.transform.rotation = Quaternion.RotateTowards(this.transform.rotation, Rot, Time.deltaTime * mRotspeed); //Rotating the object on the Z axis only if there is a change in rotation.
            GetComponent<Rigidbody>().velocity = maxForward * this.transform.right;
        }

        else
        {
            // Without a target, the missile keeps the same speed in whatever direction it now
            // faces.
            GetComponent<Rigidbody>().velocity = maxForward * this.transform.right;
        }

    }

    IEnumerator UnlockTarget()
    {
        // After twenty seconds the target is cleared, and Update then takes the straight-flight
        // branch.
        yield return new WaitForSeconds(20);
        targetPlane = null;
    }

    void Explosion()
    {
        GameObject ex = Instantiate(BigExplosion, this.transform.position, Quaternion.identity);
        Destroy(ex, 3f);
    }

    void OnDestroy()
    {
        Explosion();
    }
}
