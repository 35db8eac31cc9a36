using UnityEngine;
using UnityEngine.Networking;


public class PlayerIdentity : NetworkBehaviour {

    //Assigns ID number for each planes from server

    [SyncVar(hook = "OnIdChange")]
    private string playerID;

    public override void OnStartLocalPlayer()
    {
        CmdGetNetIdentity();
    }

    public override void OnStartClient()
    {
        OnIdChange(playerID);
    }

    [Command]
    private void CmdGetNetIdentity()
    {
        // connectionId gives names like "Player0"; PlayerHealth finds kill senders by these names.
        playerID = connectionToClient.connectionId.ToString(); // down below it sets the player name
    }

    void OnIdChange(string pId)
    {
        playerID = pId;
        transform.name = "Player" + playerID; // Setting player name according to id
    }
}
