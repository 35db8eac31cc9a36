using UnityEngine;
using UnityEngine.Networking;

/// <summary>
/// The bullet PlayerShoot spawns: named after its owner like the other projectiles, it flies
/// straight along its right axis at its own speed.
/// </summary>
public class BulletControllerNetwork : NetworkBehaviour
{
    [SyncVar]
    public string powerName;

    public float speed;

    public override void OnStartClient()
    {
        // The synced name carries the owner name that other scripts read from characters 6 to 12.
        this.transform.name = powerName;
    }

    void Update()
    {
        transform.position += transform.right * speed * Time.deltaTime;
    }
}
