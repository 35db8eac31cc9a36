using UnityEngine;
using UnityEngine.Networking;

namespace Prototype.NetworkLobby
{
    /// <summary>
    /// A player in the lobby: the name, colour, plane and match length that NetworkLobbyHook copies
    /// onto the player's plane. Plane 1 and white unless the player picks others.
    /// </summary>
    public class LobbyPlayer : NetworkLobbyPlayer
    {
        [SyncVar]
        public string playerName = "";

        [SyncVar]
        public Color playerColor = Color.white;

        [SyncVar]
        public int planeNumber = 1;

        [SyncVar]
        public int matchLength;

        public override void OnStartLocalPlayer()
        {
            // The name the menu's NameController saved.
            playerName = PlayerPrefs.GetString("PlayerName");
            matchLength = GameObject.Find("MatchLengthReference").GetComponent<MatchLengthReference>().matchLength;
        }
    }
}
