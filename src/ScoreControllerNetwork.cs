using UnityEngine;
using UnityEngine.Networking;

/// <summary>
/// Counts the kills of this plane's player; the match ends for everyone when they reach the match
/// length that NetworkLobbyHook copied onto the plane.
/// </summary>
public class ScoreControllerNetwork : NetworkBehaviour
{
    [SyncVar]
    public int kills;

    /// <summary>
    /// Called on the server by PlayerHealth on the plane whose weapon made a kill.
    /// </summary>
    public void AddScore()
    {
        kills++;
        if (kills >= GetComponent<PlayerNetworkManager>().mLength)
        {
            RpcGameOver();
        }
    }

    [ClientRpc]
    void RpcGameOver()
    {
        GameObject.Find("LocalPlayerReference").GetComponent<LocalPlayerReference>().gameOverPanel.SetActive(true);
    }
}
