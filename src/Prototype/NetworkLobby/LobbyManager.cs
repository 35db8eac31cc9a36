using UnityEngine;
using UnityEngine.Networking;

namespace Prototype.NetworkLobby
{
    /// <summary>
    /// The lobby: when the match starts it puts the top panel in match mode, and it hands each lobby
    /// player and its new plane to its hook.
    /// </summary>
    public class LobbyManager : NetworkLobbyManager
    {
        public LobbyHook lobbyHooks;
        public LobbyTopPanel topPanel;

        public override void OnLobbyServerPlayersReady()
        {
            // From now on Escape shows and hides the top panel.
            topPanel.isInGame = true;
            topPanel.ToggleVisibility(false);
            base.OnLobbyServerPlayersReady();
        }

        public override bool OnLobbyServerSceneLoadedForPlayer(GameObject lobbyPlayer, GameObject gamePlayer)
        {
            if (lobbyHooks)
            {
                lobbyHooks.OnLobbyServerSceneLoadedForPlayer(this, lobbyPlayer, gamePlayer);
            }
            return true;
        }
    }
}
