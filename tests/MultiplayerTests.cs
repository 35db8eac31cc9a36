/*
 * Plays networked matches from the host's side: Lobby saves a name and opens the lobby, Match adds
 * Bob, starts and runs past loading, and tests read Player0, the local plane, Player1, UI texts
 * and Canvas arrows. The helpers build on one another: Grant gives a random power, Shield repeats
 * it until the plane's tag is sheild, and Hit fires as Bob and moves his shot onto the plane so
 * the collision falls in the next 0.05 s. Synced positions are given as x,y,z.
 */
using System;
using System.Linq;
using System.Reflection;
using Prototype.NetworkLobby;
using UnityEngine;
using Xunit;

/// <summary>
/// The multiplayer match as the host plays it: Ace hosts, Bob joins on connection 1 with plane 3;
/// Bob's network messages are typed as `call Player1 ...`.
/// </summary>
public class MultiplayerTests
{
    /// <summary>
    /// The first call brings bullets; each later one swaps in one different weapon, except that
    /// over N4's hundred calls a shield comes exactly once.
    /// </summary>
    const string Grant = "call WeaponsControllerNetwork.AssignRandomPower";

    /// <summary>Ace, by the name saved in the menu, hosts the lobby.</summary>
    static Play Lobby() => new Play("call NameController.NameChange Ace", "call LoadSceneOnClick.Multiplayer");

    /// <summary>The match 3.5 s after it started, the local plane wired; Bob's lobby took that match length.</summary>
    static Play Match(int matchLength = 10)
    {
        var play = Lobby();
        play.Get<MatchLengthReference>("MatchLengthReference").matchLength = matchLength;
        // Loading ends between 2.9 and 3.1 s after start, as N1 shows, so at 3.5 s the match is
        // running.
        play.Do("join Bob 3", "start", "run 3.5");
        return play;
    }

    /// <summary>Power-ups until the local plane has a shield.</summary>
    static void Shield(Play play)
    {
        // At most 100 grants, stopping once the tag is sheild; callers check the tag themselves.
        for (int i = 0; i < 100 && play.Obj("Player0").tag != "sheild"; i++) play.Do(Grant);
    }

    /// <summary>Bob fires; the shot is put on the local plane, or dy above it (inside its shield, off its body).</summary>
    static void Hit(Play play, string fire, float dy = 0)
    {
        Vector3 at = play.Obj("Player0").transform.position;
        // Invariant formatting keeps a '.' decimal point in the move command whatever the culture.
        play.Do("call Player1 PlayerShoot." + fire, FormattableString.Invariant($"move BulletPlayer1 {at.x} {at.y + dy}"), "run 0.05");
    }

    /// <summary>The local plane's health, as its big health bar shows it: 3 is full.</summary>
    static float Health(Play play) => play.Obj("BigHealthBarInner").transform.localScale.x;

    /// <summary>
    /// Active Arrow(Clone) objects directly under Canvas.
    /// </summary>
    static int Arrows(Play play) =>
        play.Obj("Canvas").transform.Cast<Transform>().Count(t => t.name == "Arrow(Clone)" && t.gameObject.activeSelf);

    [Fact]
    public void N1_LobbyStartsTheMatch()
    {
        var play = Lobby();
        var lobby = play.Get<LobbyPlayer>("LobbyPlayer(Clone)");
        Assert.Equal("Ace", lobby.playerName);
        // Set on Ace's lobby player before Bob joins, these reach Ace's plane as playerColor and
        // mLength; Bob keeps length 10.
        lobby.playerColor = new Color(1, 0, 0);
        lobby.matchLength = 5;
        play.Do("join Bob 3", "start", "run 2.9");
        Assert.True(play.Active("LoadingImage"));
        play.Do("run 0.2");
        Assert.False(play.Active("LoadingImage"));

        var ace = play.Get<PlayerNetworkManager>("Player0");
        var bob = play.Get<PlayerNetworkManager>("Player1");
        Assert.Equal(("Ace", new Color(1, 0, 0), 1, 5), (ace.pname, ace.playerColor, ace.pNumber, ace.mLength));
        Assert.Equal(("Bob", 3, 10, "Plane3"), (bob.pname, bob.pNumber, bob.mLength, bob.GetComponent<SpriteRenderer>().sprite.name));
        Assert.Equal(ace.transform.position.x, play.Obj("Main Camera").transform.position.x);
        Assert.Equal("Player0", play.Get<LocalPlayerReference>("LocalPlayerReference").localPlayerName);
        // Bullets come only with a grant, so one is needed before FireBullet makes BulletPlayer0.
        play.Do(Grant, "call WeaponsControllerNetwork.FireBullet");
        Assert.True(play.Active("BulletPlayer0"));

        Assert.False(play.Active("Title") || play.Get<UnityEngine.UI.Image>("TopPanel").enabled);
        // Escape shows Title and BackButton and a second Escape hides them.
        play.Do("key Escape", "run 0.1");
        Assert.True(play.Active("Title") && play.Active("BackButton"));
        play.Do("key Escape", "run 0.1");
        Assert.False(play.Active("Title") || play.Active("BackButton"));
    }

    [Fact]
    public void N2_LocalPlaneFliesInsideTheArena()
    {
        var play = Match();
        Transform plane = play.Obj("Player0").transform, camera = play.Obj("Main Camera").transform;
        // A one-second touch at (1536, 800) leaves the plane at 90 degrees and moving up at 5
        // units a second, with the camera on it.
        play.Do("touch 1536 800 Began", "run 1", "touch off");
        Assert.Equal(90, plane.eulerAngles.z, 1);
        Assert.Equal(5, plane.GetComponent<Rigidbody>().velocity.y, 1);
        Assert.Equal((plane.position.x, plane.position.y), (camera.position.x, camera.position.y));
        // syncPos is private, so it is read by reflection.
        var synced = (Vector3)typeof(PlayerSyncPos).GetField("syncPos", BindingFlags.Instance | BindingFlags.NonPublic)
            .GetValue(plane.GetComponent<PlayerSyncPos>());
        Assert.True((synced - plane.position).magnitude < 0.2f);

        play.Do("call Player1 PlayerSyncPos.CmdProvidePostionToServer 5,-3,-5", "run 1");
        Assert.True((new Vector3(5, -3, -5) - play.Obj("Player1").transform.position).magnitude < 0.1f);

        play.Do("move Player0 50 0", "run 0.05");
        Assert.Equal(new Vector2(50, -16), (Vector2)play.Obj("background 1").transform.position);
        play.Do("move Player0 100 -70", "run 0.02");
        // A move to (100, -70) leaves the plane at (60, -40): it is held at a limit on both axes.
        Assert.Equal(new Vector2(60, -40), (Vector2)plane.position);
    }

    [Fact]
    public void N3_FireButtonsFireNamedProjectiles()
    {
        var play = Match();
        Transform plane = play.Obj("Player0").transform;
        play.Do(Grant, "call WeaponsControllerNetwork.FireBullet");
        Transform bullet = play.Obj("BulletPlayer0").transform;
        Assert.Equal("Bullets\nx99", play.Text("BulletButtonText"));
        float x = bullet.position.x;
        // The bullet starts 2 ahead of the plane and covers 10 in 0.5 s, 20 units a second.
        Assert.Equal(plane.position.x + 2, x, 3);
        play.Do("run 0.5");
        Assert.Equal(x + 10, bullet.position.x, 1);

        foreach (string weapon in new[] { "Mine", "Missile", "Rocket" })
        {
            for (int i = 0; i < 100 && !play.Active(weapon + "Button"); i++) play.Do(Grant);
            play.Do("call WeaponsControllerNetwork.Fire" + weapon);
            Transform shot = GameObject.FindGameObjectWithTag(weapon).transform;
            Assert.Equal("BulletPlayer0", shot.name);
            // Every projectile is named BulletPlayer0 and found by tag; the mine appears 1.5
            // behind the plane, missile and rocket 1.2 ahead.
            Assert.Equal(weapon == "Mine" ? -1.5 : 1.2, shot.position.x - plane.position.x, 3);
        }
        // The local missile uses Missile6 and Bob's Missile4; after one firing the rocket button
        // reads x2 and the missile button is hidden.
        Assert.Equal("Missile6", GameObject.FindGameObjectWithTag("Missile").GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal("Rockets\nx2", play.Text("RocketButtonText"));
        Assert.False(play.Active("MissileButton"));

        play.Do("move Player0 20 15", "call Player1 PlayerShoot.CmdFireMissile", "run 1");
        GameObject missile = play.Obj("BulletPlayer1");
        Assert.Equal("Missile4", missile.GetComponent<SpriteRenderer>().sprite.name);
        Assert.InRange(missile.transform.eulerAngles.z, 45, 135);
    }

    [Fact]
    public void N4_PowerUpIsTakenAndComesBack()
    {
        var play = Match();
        GameObject[] powerUps = GameObject.FindGameObjectsWithTag("powerUp");
        // Each power-up stands on a spawn point, in the same order as the lookup returns them.
        Assert.Equal(GameObject.FindGameObjectsWithTag("PowerSpawnPoint").Select(p => p.transform.position), powerUps.Select(p => p.transform.position));
        var sprite = powerUps[0].GetComponent<SpriteRenderer>();
        play.Do(FormattableString.Invariant($"move Player0 {sprite.transform.position.x} {sprite.transform.position.y}"), "run 0.05");
        Assert.False(sprite.enabled || sprite.GetComponent<BoxCollider>().enabled);
        Assert.True(play.Active("BulletButton"));
        play.Do("move Player0 30 -30", "run 0.05");
        Assert.Equal(2, Arrows(play));
        play.Do("run 19.8");
        Assert.False(sprite.enabled);
        play.Do("run 0.2");
        // Still hidden 19.85 s after the pickup move, back with its collider 0.2 s later.
        Assert.True(sprite.enabled && sprite.GetComponent<BoxCollider>().enabled);
    }

    [Fact]
    public void N4_RandomPowerFollowsTheGrantRules()
    {
        var play = Match();
        GameObject plane = play.Obj("Player0");
        string[] weapons = { "MineButton", "MissileButton", "RocketButton" };
        play.Do(Grant);
        Assert.True(play.Active("BulletButton"));
        Assert.DoesNotContain(weapons, play.Active);
        int shields = 0;
        for (int i = 0; i < 100; i++)
        {
            string[] before = weapons.Where(play.Active).ToArray();
            bool shielded = plane.tag == "sheild";
            play.Do(Grant);
            string[] after = weapons.Where(play.Active).ToArray();
            // A shielding grant leaves the weapons as they were; any other leaves exactly one
            // weapon, one not held before.
            if (!shielded && plane.tag == "sheild")
            {
                shields++;
                Assert.Equal(before, after);
            }
            else
            {
                Assert.DoesNotContain(Assert.Single(after), before);
            }
        }
        Assert.Equal(1, shields);
        Assert.Equal("BulletPlayer0", Assert.Single(plane.GetComponentsInChildren<SheildControllerNetwork>()).name);
    }

    [Fact]
    public void N5_HitsKillAndTheKillerScores()
    {
        var play = Match(2);
        GameObject plane = play.Obj("Player0"), bob = play.Obj("Player1");
        // Bob and Ace are placed far apart, so only the moved shots reach the plane.
        play.Do("call Player1 PlayerSyncPos.CmdProvidePostionToServer 40,30,-5", "move Player0 -40 20");
        Shield(play);
        // Shots 1 above the plane land inside the shield; a bullet then a mine remove it.
        Hit(play, "CmdFireBullet", 1);
        Hit(play, "CmdFireMine", 1);
        Assert.Equal("Player", plane.tag);
        Assert.Null(plane.GetComponentInChildren<SheildControllerNetwork>());
        Shield(play);
        // The second shield lasts through four bullets and is gone after the fifth, health still
        // full.
        for (int i = 0; i < 5; i++)
        {
            Assert.Equal("sheild", plane.tag);
            Hit(play, "CmdFireBullet", 1);
        }
        Assert.Equal("Player", plane.tag);
        Assert.Equal(3, Health(play));
        Hit(play, "CmdFireBullet");
        // A direct bullet costs 0.3 of the 3.
        Assert.Equal(2.7, Health(play), 3);

        Hit(play, "CmdFireRocket");
        Assert.False(plane.GetComponent<SpriteRenderer>().enabled);
        Assert.Equal(1, bob.GetComponent<ScoreControllerNetwork>().kills);
        // After a kill the camera sits 0.3 above the hidden plane and the weapons are gone; a
        // match of 2 is not over at one kill.
        Assert.Equal(0.3, play.Obj("Main Camera").transform.position.y - plane.transform.position.y, 3);
        Assert.False(play.Active("BulletButton") || play.Active("GameOverPanel"));
        play.Do("run 3");
        Assert.True(plane.GetComponent<SpriteRenderer>().enabled);
        Assert.Contains(GameObject.FindGameObjectsWithTag("SpawnPoint"), p => (p.transform.position - plane.transform.position).magnitude < 1);
        Assert.Equal(3, Health(play));
        Assert.True(play.Active("BulletButton"));

        Hit(play, "CmdFireRocket");
        Assert.Equal(2, bob.GetComponent<ScoreControllerNetwork>().kills);
        // The second kill reaches the length of 2 and shows the game-over panel; afterwards both
        // planes stay hidden and no kill is added.
        Assert.True(play.Active("GameOverPanel"));

        play.Do("run 3", "move Player0 40 30", "run 0.05");
        Assert.False(plane.GetComponent<SpriteRenderer>().enabled || bob.GetComponent<SpriteRenderer>().enabled);
        Assert.Equal(2, bob.GetComponent<ScoreControllerNetwork>().kills);
    }

    [Fact]
    public void N6_EdgeArrowsPointAtWhatIsOffScreen()
    {
        var play = Match();
        Assert.Equal(3, Arrows(play));
        play.Do("run 1");
        Assert.Equal(4, Arrows(play));
        play.Do("call Player1 PlayerShoot.CmdFireMissile", "run 0.1");
        Assert.Equal(5, Arrows(play));
        for (int i = 0; i < 100 && !play.Active("MissileButton"); i++) play.Do(Grant);
        play.Do("call WeaponsControllerNetwork.FireMissile", "run 0.1");
        Assert.Equal(5, Arrows(play));
        play.Do("move Player0 -10 6", "call Player1 PlayerSyncPos.CmdProvidePostionToServer -5,3,-5", "run 0.5");
        // With the two planes brought close together, the count falls back to 3.
        Assert.Equal(3, Arrows(play));
    }

    [Fact]
    public void N7_LeavingPlayerIsAnnounced()
    {
        var play = Match();
        play.Do("leave Player1", "run 2.9");
        // The notice is still up at 2.9 s and gone by 3.1 s.
        Assert.Null(GameObject.Find("Player1"));
        Assert.True(play.Active("PlayerLeftText"));
        Assert.Equal("Bob left the game!", play.Text("PlayerLeftText"));
        play.Do("run 0.2");
        Assert.False(play.Active("PlayerLeftText"));
    }
}
