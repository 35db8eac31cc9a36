using UnityEngine.Networking;

/// <summary>
/// The shield CmdFireSheild spawns as the plane's child.
/// </summary>
public class SheildControllerNetwork : NetworkBehaviour
{
    /// <summary>
    /// Destroyed by the server, so the shield goes on every client.
    /// </summary>
    public void DestroySheild()
    {
        NetworkServer.Destroy(gameObject);
    }
}
