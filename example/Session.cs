/*
 * Turns each typed line into what Unity would hand the scripts. That covers scene loads, frames,
 * touches and keys, pointer presses, reflective method calls, and remote lobby players' network
 * messages. Execute dispatches on the first word and reports any exception as one output line, so
 * a bad command does not end the session. Find looks objects up by name, preferring active ones,
 * while Call and Convert turn words into a component method and its arguments. The constructor
 * resets the engine and hooks the scene builder before loading scene 0, and that builder sets the
 * loaded flag Execute checks.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Prototype.NetworkLobby;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.EventSystems;
using UnityEngine.Networking;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The player's side of the game: typed commands become what Unity hands the scripts (frames,
/// touches, keys, button presses, network messages). The game starts in scene 0.
/// </summary>
public class Session
{
    const string Help = "commands: scene N | call [OBJECT] TYPE.METHOD [ARG...] | run SECONDS | touch X Y PHASE | touch off | key NAME"
        + " | press OBJECT | release OBJECT | move OBJECT X Y | show OBJECT | texts | prefs | ad none|Finished|Skipped|Failed"
        + " | join NAME [PLANE] | start | leave OBJECT";

    /// <summary>
    /// Every Component type from the scripts' assembly and the engine's, gathered once. Call looks
    /// a type up by its short name and takes the first match.
    /// </summary>
    static readonly Type[] componentTypes = typeof(playerController).Assembly.GetTypes()
        .Concat(typeof(GameObject).Assembly.GetTypes()).Where(t => typeof(Component).IsAssignableFrom(t)).ToArray();

    readonly TextWriter output;
    /// <summary>
    /// Connection ids given to joining clients start at 1 and rise by one per join.
    /// </summary>
    int nextConnection = 1;
    /// <summary>
    /// Set only by the scene-builder callback and cleared at the start of Execute, so it tells
    /// whether the current command loaded a scene.
    /// </summary>
    bool loaded;

    public Session(TextWriter output)
    {
        this.output = output;
        Engine.Reset();
        // Hooked before scene 0 is requested, so that first load already runs Scenes.Build and
        // sets loaded.
        Engine.sceneBuilder = index =>
        {
            Scenes.Build(index);
            loaded = true;
        };
        Engine.sceneNames = Scenes.Names;
        Execute("scene 0");
    }

    public bool Quit => Engine.quitRequested;

    public void Execute(string line)
    {
        // Runs of spaces collapse, so multi-word names are rejoined with single spaces. A missing
        // word, as in a bare scene, throws IndexOutOfRangeException, which the catch reports with
        // its type name.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        string rest = string.Join(" ", words.Skip(1));
        loaded = false;
        try
        {
            switch (words[0])
            {
                case "scene":
                    int index = int.Parse(words[1]);
                    // Checked here so that a bad index prints as a plain message.
                    if (index < 0 || index >= Scenes.Names.Length) throw new ArgumentException("no scene " + index);
                    SceneManager.LoadScene(index);
                    break;
                case "call": Call(words.Skip(1).ToArray()); break;
                case "run": Engine.Run(Number(words[1])); break;
                case "touch":
                    if (rest == "off") Input.ClearTouch();
                    else Input.SetTouch(new Vector2(Number(words[1]), Number(words[2])), Enum.Parse<TouchPhase>(words[3], true));
                    break;
                case "key": Input.PressKey(Enum.Parse<KeyCode>(rest, true)); break;
                case "press":
                    // Every pointer-down handler on the object and its children gets a new, empty
                    // event.
                    foreach (var h in Find(rest).GetComponentsInChildren<IPointerDownHandler>()) h.OnPointerDown(new PointerEventData());
                    break;
                case "release":
                    foreach (var h in Find(rest).GetComponentsInChildren<IPointerUpHandler>()) h.OnPointerUp(new PointerEventData());
                    break;
                case "move":
                    // All words but the last two form the object name, and the last two are x and
                    // y. z is always -5, the depth the scenes give planes and pick-ups, so move
                    // EnemyPlane1 10 2 gives (10, 2, -5).
                    Find(string.Join(" ", words.Skip(1).SkipLast(2))).transform.position =
                        new Vector3(Number(words[^2]), Number(words[^1]), -5);
                    break;
                case "show": Show(Find(rest)); break;
                case "texts":
                    foreach (GameObject go in Engine.ActiveObjects())
                    {
                        Text text = go.GetComponent<Text>();
                        // Only active objects with an enabled Text are listed.
                        if (text != null && text.enabled) output.WriteLine($"{go.name}: {Escape(text.text)}");
                    }
                    break;
                case "prefs":
                    foreach (var pref in Engine.Prefs.OrderBy(p => p.Key)) output.WriteLine($"{pref.Key} = {pref.Value}");
                    break;
                case "ad":
                    // none clears the result; any other word must name a ShowResult, matched
                    // case-insensitively.
                    Advertisement.readyResult = rest == "none" ? null : Enum.Parse<ShowResult>(rest, true);
                    break;
                case "join":
                    if (words.Length < 2) throw new ArgumentException("join NAME [PLANE]");
                    // Without a plane number the client joins with plane 1.
                    Join(words[1], words.Length > 2 ? int.Parse(words[2]) : 1);
                    break;
                case "start": StartMatch(); break;
                case "leave":
                    NetworkBehaviour plane = Find(rest).GetComponent<NetworkBehaviour>();
                    // Only a plane tied to a client connection, and not the host's own, can leave.
                    if (plane == null || plane.connectionToClient == null || plane.isLocalPlayer) throw new ArgumentException(rest + " is not a remote player");
                    NetworkServer.DestroyPlayersForConnection(plane.connectionToClient);
                    output.WriteLine(rest + " left");
                    break;
                default:
                    output.WriteLine("unknown command. " + Help);
                    break;
            }
        }
        catch (Exception e)
        {
            // Argument and format errors print only their message; any other exception also names
            // its type.
            output.WriteLine(e is ArgumentException || e is FormatException ? e.Message : $"{e.GetType().Name}: {e.Message}");
        }
        // A scene a command loaded shows its first frame, so that its scripts have started.
        if (loaded && words[0] != "run") Engine.Frame(1f / 60);
    }

    /// <summary>
    /// The invariant culture makes 0.5 parse the same whatever the machine's locale.
    /// </summary>
    static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

    /// <summary>
    /// Keeps output on one line: the label text Rockets, newline, x3 prints as Rockets\nx3.
    /// </summary>
    static string Escape(string text) => text.Replace("\n", "\\n");

    /// <summary>A scene object by name, the active one first.</summary>
    public static GameObject Find(string name)
    {
        // Among duplicates the first in engine order wins. A missing name throws
        // ArgumentException, which Execute prints as its message.
        return Engine.ActiveObjects().FirstOrDefault(o => o.name == name)
            ?? Engine.SceneObjects().FirstOrDefault(o => o.name == name)
            ?? throw new ArgumentException("no object named '" + name + "'");
    }

    /// <summary>What a button, an input field or a network message does: a method of a component, with its arguments.</summary>
    void Call(string[] words)
    {
        // The first word shaped like Name.Name is the script and method; words before it form the
        // object name, and words after it are the arguments. A decimal such as 1.5 fits that shape
        // too, so it can only appear after the method word.
        int at = Array.FindIndex(words, w => Regex.IsMatch(w, @"^\w+\.\w+$"));
        if (at < 0) throw new ArgumentException("call [OBJECT] TYPE.METHOD [ARG...]");
        string[] parts = words[at].Split('.');
        Type type = componentTypes.FirstOrDefault(t => t.Name == parts[0]) ?? throw new ArgumentException("no script " + parts[0]);
        string objectName = string.Join(" ", words.Take(at));
        // With no object named, the first active object carrying the component is used.
        Component target = objectName.Length > 0
            ? Find(objectName).GetComponent(type)
            : Engine.ActiveObjects().Select(o => o.GetComponent(type)).FirstOrDefault(c => c != null);
        if (target == null) throw new ArgumentException($"no {type.Name} on {(objectName.Length > 0 ? objectName : "an active object")}");
        string[] args = words.Skip(at + 1).ToArray();
        // Only the name and the parameter count pick the method, public or not. Among same-count
        // overloads the first found wins, and static methods are not searched.
        MethodInfo method = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
            .FirstOrDefault(m => m.Name == parts[1] && m.GetParameters().Length == args.Length)
            ?? throw new ArgumentException($"no {type.Name}.{parts[1]} taking {args.Length} argument(s)");
        object[] values = method.GetParameters().Select((p, i) => Convert(args[i], p.ParameterType)).ToArray();
        try
        {
            object result = method.Invoke(target, values);
            // Non-void results are printed, so values can be read back this way.
            if (method.ReturnType != typeof(void)) output.WriteLine(result);
        }
        catch (TargetInvocationException e)
        {
            // An exception thrown inside the script arrives wrapped; the inner one is reported
            // together with the script and method name.
            output.WriteLine($"{e.InnerException.GetType().Name}: {e.InnerException.Message} ({type.Name}.{parts[1]})");
        }
    }

    static object Convert(string word, Type type)
    {
        if (type == typeof(string)) return word;
        if (type == typeof(GameObject)) return Find(word);
        // Enum names match case-insensitively.
        if (type.IsEnum) return Enum.Parse(type, word, true);
        if (type == typeof(Vector3) || type == typeof(Vector2))
        {
            // Vectors are written without spaces as x,y or x,y,z, so 3,4 gives (3, 4, 0). A
            // Vector2 drops z.
            float[] v = word.Split(',').Select(Number).ToArray();
            Vector3 vector = new Vector3(v[0], v[1], v.Length > 2 ? v[2] : 0);
            return type == typeof(Vector2) ? (object)(Vector2)vector : vector;
        }
        // Other types, such as int, float or bool, go through ChangeType with the invariant
        // culture.
        return System.Convert.ChangeType(word, type, CultureInfo.InvariantCulture);
    }

    void Show(GameObject go)
    {
        Transform t = go.transform;
        // Only the z Euler angle is shown, to one decimal.
        string line = $"{go.name}: {(go.activeInHierarchy ? "active" : "inactive")}, position {t.position}, rotation {t.eulerAngles.z:0.0}, scale {t.localScale}, tag {go.tag}";
        Text text = go.GetComponent<Text>();
        if (text != null) line += $", text \"{Escape(text.text)}\"";
        // A SpriteRenderer's sprite takes precedence over an Image's when an object has both.
        Sprite sprite = go.GetComponent<SpriteRenderer>()?.sprite ?? go.GetComponent<Image>()?.sprite;
        if (sprite != null) line += ", sprite " + sprite.name;
        output.WriteLine(line);
    }

    /// <summary>
    /// The first active LobbyManager, or an error with a hint when there is none.
    /// </summary>
    static LobbyManager Lobby() =>
        Engine.ActiveObjects().Select(o => o.GetComponent<LobbyManager>()).FirstOrDefault(m => m != null)
        ?? throw new ArgumentException("no lobby: load scene 2 first");

    /// <summary>A remote client joins; its lobby player takes what that client's lobby sends.</summary>
    void Join(string name, int plane)
    {
        // Each join gets a new connection id, the lobby adds a player for it, and the result is
        // cast to LobbyPlayer.
        var player = (LobbyPlayer)Lobby().AddLobbyPlayer(new NetworkConnection(nextConnection));
        player.playerName = name;
        player.planeNumber = plane;
        player.matchLength = Find("MatchLengthReference").GetComponent<MatchLengthReference>().matchLength;
        // The postfix increment prints the id just used, then advances it, so the first join
        // reports 1 and the next 2.
        output.WriteLine($"{name} joined on connection {nextConnection++} with plane {plane}");
    }

    /// <summary>
    /// Everyone is ready; then each remote client sends what its plane sends when it starts: its
    /// identity request (PlayerIdentity) and its position (PlayerSyncPos).
    /// </summary>
    void StartMatch()
    {
        // Planes are gathered only after the ready call, and only those that are not the host's
        // local player get the client commands.
        Lobby().OnLobbyServerPlayersReady();
        const BindingFlags any = BindingFlags.Instance | BindingFlags.NonPublic;
        foreach (PlayerIdentity plane in Engine.ActiveObjects().Select(o => o.GetComponent<PlayerIdentity>()).Where(p => p != null && !p.isLocalPlayer))
        {
            // Both commands are non-public instance methods found by name and called directly in
            // place of a client's message. If a name is not found, GetMethod returns null and the
            // resulting NullReferenceException is printed by Execute.
            typeof(PlayerIdentity).GetMethod("CmdGetNetIdentity", any).Invoke(plane, null);
            // Each plane reports its transform's position at this moment.
            typeof(PlayerSyncPos).GetMethod("CmdProvidePostionToServer", any).Invoke(plane.GetComponent<PlayerSyncPos>(), new object[] { plane.transform.position });
        }
        output.WriteLine("match started");
    }
}
