using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;
using Prototype.NetworkLobby;

//This class allows you to add setttings that the server should know about a client. e.g: team, special permissions, character choice etc.
public class NetworkLobbyHook : LobbyHook
{
    /// <summary>
    /// Runs once per player when the game scene loads, copying that player's lobby choices onto the
    /// spawned plane's PlayerNetworkManager.
    /// </summary>
    public override void OnLobbyServerSceneLoadedForPlayer(NetworkManager manager, GameObject lobbyPlayer, GameObject gamePlayer)
    {
        //Assign proper variables to the instantiated player(Plane) prefabs 

        LobbyPlayer lobby = lobbyPlayer.GetComponent<LobbyPlayer>();
        PlayerNetworkManager player = gamePlayer.GetComponent<PlayerNetworkManager>();

        player.mLength = lobby.matchLength;
        player.pname = lobby.playerName;
        player.playerColor = lobby.playerColor;
        player.pNumber = lobby.planeNumber;
    }
}
