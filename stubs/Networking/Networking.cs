// Stand-in for Unity's networking (UNET), one process as the host: the server and the host's own
// client are this program; remote clients are connections whose messages the host hands in.
// Commands and RPCs run at once as plain calls; SyncVar hooks run after each frame for the fields
// that changed. Written from the game's calls, not Unity's code.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine.Networking
{
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SyncVarAttribute : Attribute
    {
        public string hook;
    }

    [AttributeUsage(AttributeTargets.Method)]
    public sealed class CommandAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Method)]
    public sealed class ClientRpcAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class NetworkSettingsAttribute : Attribute
    {
        public int channel;
        public float sendInterval;
    }

    public class NetworkConnection
    {
        public readonly int connectionId;

        public NetworkConnection(int connectionId) { this.connectionId = connectionId; }
    }

    public class NetworkBehaviour : MonoBehaviour
    {
        [NonSerialized] internal bool spawned, localPlayer;
        [NonSerialized] internal NetworkConnection connection;
        [NonSerialized] internal Dictionary<FieldInfo, object> syncedValues;

        public bool isServer => spawned;
        public bool isLocalPlayer => localPlayer;
        public NetworkConnection connectionToClient => connection;

        public virtual void OnStartServer() { }
        public virtual void OnStartClient() { }
        public virtual void OnStartLocalPlayer() { }
    }

    public static class NetworkServer
    {
        static readonly List<NetworkBehaviour> spawned = new List<NetworkBehaviour>();

        /// <summary>Makes the object live on the network: OnStartServer, then OnStartClient on the host.</summary>
        public static void Spawn(GameObject obj) => Spawn(obj, null);

        static void Spawn(GameObject obj, NetworkConnection owner)
        {
            NetworkBehaviour[] all = Behaviours(obj);
            foreach (NetworkBehaviour nb in all)
            {
                nb.spawned = true;
                nb.connection = owner;
                nb.localPlayer = owner != null && owner.connectionId == 0;
                nb.syncedValues = SyncFields(nb).ToDictionary(f => f, f => f.GetValue(nb));
                spawned.Add(nb);
            }
            foreach (NetworkBehaviour nb in all) Call(nb, nb.OnStartServer, "OnStartServer");
            foreach (NetworkBehaviour nb in all) Call(nb, nb.OnStartClient, "OnStartClient");
            foreach (NetworkBehaviour nb in all) if (nb.localPlayer) Call(nb, nb.OnStartLocalPlayer, "OnStartLocalPlayer");
        }

        /// <summary>The player object of a connection; connection 0 is the host's own player.</summary>
        public static bool AddPlayerForConnection(NetworkConnection conn, GameObject player, short playerControllerId)
        {
            Spawn(player, conn);
            return true;
        }

        /// <summary>Removed on the server and so on every client.</summary>
        public static void Destroy(GameObject obj) => Object.Destroy(obj);

        /// <summary>A client left: its player objects go.</summary>
        public static void DestroyPlayersForConnection(NetworkConnection conn)
        {
            foreach (NetworkBehaviour nb in spawned.ToArray()) if (nb && nb.connection == conn) Object.Destroy(nb.gameObject);
        }

        /// <summary>The scene's own networked objects come alive when the server loads it.</summary>
        internal static void SpawnSceneObjects()
        {
            foreach (GameObject go in Engine.ActiveObjects())
            {
                if (go.transform.parent == null && Behaviours(go).Any(nb => !nb.spawned)) Spawn(go);
            }
        }

        static NetworkBehaviour[] Behaviours(GameObject go) => go.GetComponentsInChildren<NetworkBehaviour>();

        static IEnumerable<FieldInfo> SyncFields(NetworkBehaviour nb)
        {
            for (Type t = nb.GetType(); t != typeof(NetworkBehaviour); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.GetCustomAttribute<SyncVarAttribute>() != null) yield return f;
                }
            }
        }

        /// <summary>After each frame: a changed SyncVar calls its hook, where one is named, with the new value.</summary>
        internal static void CheckSyncVars()
        {
            spawned.RemoveAll(nb => !nb);
            foreach (NetworkBehaviour nb in spawned.ToArray())
            {
                foreach (FieldInfo f in nb.syncedValues.Keys.ToArray())
                {
                    object value = f.GetValue(nb);
                    if (Equals(value, nb.syncedValues[f])) continue;
                    string hook = f.GetCustomAttribute<SyncVarAttribute>().hook;
                    MethodInfo method = hook == null ? null : f.DeclaringType.GetMethod(hook, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                    if (method != null) Call(nb, () => method.Invoke(nb, new[] { value }), hook);
                    nb.syncedValues[f] = f.GetValue(nb);
                }
            }
        }

        static void Call(NetworkBehaviour nb, Action action, string name)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                Engine.Report(e is TargetInvocationException t ? t.InnerException : e, nb.GetType().Name + "." + name);
            }
        }

        internal static void Reset() => spawned.Clear();
    }

    /// <summary>Kept across scene loads, as the lobby needs.</summary>
    public class NetworkManager : MonoBehaviour
    {
        protected virtual void Awake() => DontDestroyOnLoad(gameObject);
    }

    public class NetworkLobbyPlayer : NetworkBehaviour
    {
        public byte slot;
    }

    /// <summary>
    /// A lobby player per connection (the host's and each remote client's); when the match starts the
    /// play scene is loaded and each lobby player gets a game player at a SpawnPoint-tagged point.
    /// </summary>
    public class NetworkLobbyManager : NetworkManager
    {
        public NetworkLobbyPlayer lobbyPlayerPrefab;
        public GameObject gamePlayerPrefab;
        public string playScene;

        [NonSerialized] readonly List<NetworkLobbyPlayer> lobbySlots = new List<NetworkLobbyPlayer>();

        /// <summary>Server and local client in one: the host's own lobby player joins on connection 0.</summary>
        public void StartHost() => AddLobbyPlayer(new NetworkConnection(0));

        /// <summary>A client on that connection joins the lobby and gets its lobby player.</summary>
        public NetworkLobbyPlayer AddLobbyPlayer(NetworkConnection conn)
        {
            NetworkLobbyPlayer player = Instantiate(lobbyPlayerPrefab.gameObject).GetComponent<NetworkLobbyPlayer>();
            player.slot = (byte)lobbySlots.Count;
            DontDestroyOnLoad(player.gameObject);
            lobbySlots.Add(player);
            NetworkServer.AddPlayerForConnection(conn, player.gameObject, 0);
            return player;
        }

        /// <summary>Every lobby player is ready: the match starts.</summary>
        public virtual void OnLobbyServerPlayersReady() => ServerChangeScene(playScene);

        public virtual void ServerChangeScene(string newSceneName)
        {
            Engine.LoadScene(Array.IndexOf(Engine.sceneNames, newSceneName), () =>
            {
                NetworkServer.SpawnSceneObjects();
                GameObject[] points = GameObject.FindGameObjectsWithTag("SpawnPoint");
                foreach (NetworkLobbyPlayer lobbyPlayer in lobbySlots.Where(p => p).ToArray())
                {
                    Transform point = points.Length > 0 ? points[lobbyPlayer.slot % points.Length].transform : transform;
                    GameObject gamePlayer = Instantiate(gamePlayerPrefab, point.position, point.rotation);
                    if (OnLobbyServerSceneLoadedForPlayer(lobbyPlayer.gameObject, gamePlayer))
                    {
                        NetworkServer.AddPlayerForConnection(lobbyPlayer.connectionToClient, gamePlayer, 0);
                    }
                }
            });
        }

        /// <summary>Called for each lobby player and its new game player before the game player is added.</summary>
        public virtual bool OnLobbyServerSceneLoadedForPlayer(GameObject lobbyPlayer, GameObject gamePlayer) => true;
    }
}
