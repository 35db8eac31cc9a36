using UnityEngine;

/// <summary>
/// The rocket PlayerShoot spawns: it flies as a bullet does and explodes when it is destroyed, for
/// any reason, as the mine does.
/// </summary>
public class RocketControllerNetwork : BulletControllerNetwork
{
    public GameObject BigExplosion;

    void OnDestroy()
    {
        GameObject ex = Instantiate(BigExplosion, this.transform.position, Quaternion.identity);
        Destroy(ex, 3f);
    }
}
