using UnityEngine;
using UnityEngine.Networking;

/// <summary>
/// Server-side firing commands; every projectile is named "Bullet" plus the shooter's object name
/// so hits can be traced back to the shooter.
/// </summary>
public class PlayerShoot : NetworkBehaviour {

    private bool switchFire;
    private Vector3 switchValue;

    public GameObject bulletPrefab;
    public GameObject minePrefab;
    public GameObject missilePrefab;
    public GameObject rocketPrefab;
    public GameObject sheildPrefab;

    void Start()
    {
        if (isLocalPlayer)
        {
        }
    }

    [Command]
    public void CmdFireBullet()
    {
        // Alternates shots between the two wings: each call flips the offset of transform.up/2.5
        // (0.4 units) to the other side of the nose.
        if(switchFire){
            switchValue = transform.up/2.5f;
            switchFire = false;
        }else{
            switchValue = -transform.up/2.5f;
            switchFire = true;
        }
        // Create the Bullet from the Bullet Prefab
        GameObject bullet = Instantiate(
            bulletPrefab,
            transform.position + transform.right*2 + switchValue,
            transform.rotation);

        // The name must be set before Spawn so the value is present when the object is created on
        // clients.
        bullet.GetComponent<BulletControllerNetwork>().powerName = "Bullet" + transform.name;

        // Spawn the bullet on the Clients
        NetworkServer.Spawn(bullet);

        // Destroy the bullet after 5 seconds
        Destroy(bullet, 5.0f);
    }

    /// <summary>
    /// Mines drop 1.5 units behind the plane rather than ahead of it.
    /// </summary>
    [Command]
    public void CmdFireMine()
    {
        // Create the mine from the mine prefab
        GameObject mine = Instantiate(
            minePrefab,
            transform.position - transform.right * 1.5f,
            transform.rotation);

        mine.GetComponent<MineControllerNetwork>().powerName = "Bullet" + transform.name;

        // Spawn the mine on the Clients
        NetworkServer.Spawn(mine);

        // Destroy the mine after 20 seconds
        Destroy(mine, 20.0f);
    }

    [Command]
    public void CmdFireMissile()
    {
        // Create the missile from the missile prefab
        GameObject missile = Instantiate(
            missilePrefab,
            transform.position + transform.right * 1.2f,
            transform.rotation);

        missile.GetComponent<MissileContollerNetwork>().powerName = "Bullet" + transform.name;

        // Spawn the missile on the Clients
        NetworkServer.Spawn(missile);

        // Destroy the missile after 20 seconds
        Destroy(missile, 20.0f);
    }

    [Command]
    public void CmdFireRocket()
    {
        // Create the rocket from the rocket prefab
        GameObject rocket = Instantiate(
            rocketPrefab,
            transform.position + transform.right * 1.2f,
            transform.rotation);

        rocket.GetComponent<RocketControllerNetwork>().powerName = "Bullet" + transform.name;

        // Spawn the rocket on the Clients
        NetworkServer.Spawn(rocket);

        // Destroy the rocket after 10 seconds
        Destroy(rocket, 10.0f);
    }

    [Command]
    public void CmdFireSheild(){
        // Create the sheild from the sheild prefab
        GameObject sheild = Instantiate(
            sheildPrefab,
            transform.position,
            Quaternion.identity);

        // Parenting is not carried by Spawn, so the RPC below repeats the parent and local
        // placement on each client.
        sheild.transform.parent = transform;

        // Spawn the sheild on the Clients
        NetworkServer.Spawn(sheild);

        RpcSyncBlockOnce(sheild.transform.localPosition, sheild.transform.localRotation, sheild, sheild.transform.parent.gameObject);

    }
	/// <summary>
	/// Runs on every client, including the shooter's; it also renames the shield and tags this
	/// plane as "sheild".
	/// </summary>
	[ClientRpc]
    public void RpcSyncBlockOnce(Vector3 localPos, Quaternion localRot, GameObject block, GameObject parent)
    {
		block.transform.parent = parent.transform;

		block.transform.localPosition = localPos;
        block.transform.localRotation = localRot;

        block.transform.name = "Bullet" + this.transform.name;

        this.transform.tag = "sheild";
	}
}
