/*
 * Networked mine that takes its synced name on each client and spins around the z axis at 500
 * degrees per second. The server destroys it together with any missile that touches it. Each
 * destruction spawns an explosion effect that removes itself after three seconds.
 */
using UnityEngine;
using UnityEngine.Networking;

public class MineControllerNetwork : NetworkBehaviour
{
    [SyncVar]
    public string powerName;

    public GameObject BigExplosion;

    public override void OnStartClient()
    {
        // Naming happens on the client because powerName arrives through the SyncVar.
        this.transform.name = powerName;
    }

    void Update()
    {
        transform.Rotate(new Vector3(0f, 0f, 500 * Time.deltaTime));
    }

    void OnTriggerEnter(Collider other)
    {
        if (isServer && other.gameObject.tag == "Missile")
        {
            Destroy(other.gameObject);
            Destroy(gameObject);
        }
    }

    void Explosion()
    {
        GameObject ex = Instantiate(BigExplosion, this.transform.position, Quaternion.identity);
        Destroy(ex, 3f);
    }

    /// <summary>
    /// Runs on every copy of the mine, so each client shows its own explosion.
    /// </summary>
    void OnDestroy()
    {
        Explosion();
    }
}
