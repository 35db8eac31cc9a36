/*
 * Builds the two multiplayer scenes. The lobby holds the LobbyManager with its hook, top panel,
 * lobby-player prefab and match-plane prefab, and then starts hosting. The match holds the camera,
 * sky, spawn points, power-up spawner and HUD, into which the lobby manager adds the planes.
 * PlanePrefab assembles one plane prefab carrying the networked scripts, plus fresh bullet, mine,
 * missile, rocket and shield prefabs that share a single explosion. Private fields are filled
 * through Set, the rest by direct assignment.
 */
using Prototype.NetworkLobby;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>Scene 2: the lobby, with the host's own lobby player in it.</summary>
    static void BuildLobby()
    {
        GameObject lobby = Obj("LobbyManager");
        var manager = lobby.AddComponent<LobbyManager>();
        // The hook component sits on the same object as the manager and is handed to it as
        // lobbyHooks.
        manager.lobbyHooks = lobby.AddComponent<NetworkLobbyHook>();
        // The same name as entry 3 of Scenes.Names, the scene BuildMatch creates.
        manager.playScene = "Match";
        // A UI element under the non-UI manager object. Its LobbyTopPanel component is added only
        // after the image, title and back button exist.
        GameObject top = Ui("TopPanel", lobby);
        Add<Image>(top);
        Label("Title", top, "Lobby");
        Ui("BackButton", top);
        manager.topPanel = top.AddComponent<LobbyTopPanel>();

        GameObject lobbyPlayer = Prefab("LobbyPlayer");
        manager.lobbyPlayerPrefab = lobbyPlayer.AddComponent<LobbyPlayer>();
        // Every match plane copies this one prefab, which is built anew each time the lobby scene
        // loads.
        manager.gamePlayerPrefab = PlanePrefab();

        // Session.Join finds this object by its name and copies matchLength, here 10, into each
        // joining lobby player.
        Add<MatchLengthReference>(Obj("MatchLengthReference"), m => m.matchLength = 10);
        // Hosting starts last, after the hook and both prefabs have been assigned.
        manager.StartHost();
    }

    /// <summary>A plane of the match, with every script the multiplayer files put on a plane; the local-only ones off.</summary>
    static GameObject PlanePrefab()
    {
        // A 3-second explosion shared by the mine, missile, rocket, health and collision scripts
        // of this plane.
        GameObject explosion = Explosion("BigExplosion", 3);
        GameObject arrow = ArrowPrefab("Arrow");
        GameObject plane = Prefab("Plane", "Player");
        PlaneBody(plane, "OrangePlane", 1.5f, 1f);
        // Both bars are children 1 unit above the plane. The inner one is widened to 2 on x and
        // also becomes PlayerHealth's healthBar.
        GameObject healthBarOuter = Obj("HealthBarOuter", plane, y: 1);
        GameObject healthBarInner = Obj("HealthBarInner", plane, y: 1);
        healthBarInner.transform.localScale = new Vector3(2, 1, 1);
        // Holds eight plane sprites and both health bar objects.
        Add<PlayerNetworkManager>(plane, p =>
        {
            p.orangePlane = Blank("OrangePlane");
            p.plane2 = Blank("Plane2");
            p.plane3 = Blank("Plane3");
            p.plane4 = Blank("Plane4");
            p.bluePlane = Blank("BluePlane");
            p.redPlane = Blank("RedPlane");
            p.greenPlane = Blank("GreenPlane");
            p.blackPlane = Blank("BlackPlane");
            p.healthBarInner = healthBarInner;
            p.healthBarOuter = healthBarOuter;
        });
        Add<PlayerIdentity>(plane);
        // Added switched off, as are PowerupIndicatorNetwork and BoundaryController further down.
        Add<PlayerController_Network>(plane, c =>
        {
            c.speed = 5;
            c.rotSpeed = 120;
            c.enabled = false;
        });
        Add<PlayerSyncPos>(plane, s =>
        {
            s.lerpRate = 15;
            s.rotSpeed = 360;
            // myTransform is not public, so Set writes it by reflection. It points at the plane's
            // own transform.
            Set(s, "myTransform", plane.transform);
        });
        Add<PlayerShoot>(plane, s =>
        {
            // Tagged Bullet with a capital B, unlike the single-player bullet tag, bullet.
            s.bulletPrefab = Prefab("Bullet", "Bullet");
            Add<SpriteRenderer>(s.bulletPrefab, r => r.sprite = Blank("Bullet"));
            Box(s.bulletPrefab, 0.3f, 0.3f);
            Add<BulletControllerNetwork>(s.bulletPrefab, b => b.speed = 20);

            s.minePrefab = Prefab("Mine", "Mine");
            Add<SpriteRenderer>(s.minePrefab, r => r.sprite = Blank("Mine"));
            Box(s.minePrefab, 0.6f, 0.6f);
            Add<MineControllerNetwork>(s.minePrefab, m => m.BigExplosion = explosion);

            s.missilePrefab = Prefab("Missile", "Missile");
            Add<SpriteRenderer>(s.missilePrefab, r => r.sprite = Blank("Missile"));
            // Of the five prefabs built in this callback, only the missile gets a Rigidbody.
            Add<Rigidbody>(s.missilePrefab);
            Box(s.missilePrefab, 0.6f, 0.3f);
            Add<MissileContollerNetwork>(s.missilePrefab, m =>
            {
                m.maxForward = 8;
                m.mRotspeed = 90;
                m.blinkSpeed = 5;
                m.BigExplosion = explosion;
                // Six sprite variants and six trail prefabs. Each trail is an Explosion prefab
                // that removes itself after 0.5 seconds.
                m.missile1 = Blank("Missile1");
                m.missile2 = Blank("Missile2");
                m.missile3 = Blank("Missile3");
                m.missile4 = Blank("Missile4");
                m.missile5 = Blank("Missile5");
                m.missile6 = Blank("Missile6");
                m.missileTrail1 = Explosion("Trail1", 0.5f);
                m.missileTrail2 = Explosion("Trail2", 0.5f);
                m.missileTrail3 = Explosion("Trail3", 0.5f);
                m.missileTrail4 = Explosion("Trail4", 0.5f);
                m.missileTrail5 = Explosion("Trail5", 0.5f);
                m.missileTrail6 = Explosion("Trail6", 0.5f);
            });
            Add<MissileIndicatorNetwork>(s.missilePrefab, m => m.missilePointer = arrow);

            s.rocketPrefab = Prefab("Rocket", "Rocket");
            Add<SpriteRenderer>(s.rocketPrefab, r => r.sprite = Blank("Rocket"));
            Box(s.rocketPrefab, 0.6f, 0.3f);
            Add<RocketControllerNetwork>(s.rocketPrefab, r =>
            {
                r.speed = 25;
                r.BigExplosion = explosion;
            });

            // Unlike the other prefabs in this callback, the shield gets no tag.
            s.sheildPrefab = Prefab("Sheild");
            Add<SpriteRenderer>(s.sheildPrefab, r => r.sprite = Blank("Sheild"));
            Box(s.sheildPrefab, 2.5f, 2.5f);
            Add<SheildControllerNetwork>(s.sheildPrefab);
        });
        Add<PlayerHealth>(plane, h =>
        {
            h.healthBar = healthBarInner.transform;
            // BigExplosion is set through Set here, while CollisionDetection's is assigned
            // directly below.
            Set(h, "BigExplosion", explosion);
        });
        Add<CollisionDetection>(plane, c =>
        {
            c.BigExplosion = explosion;
            c.powerSound = new AudioClip("Power");
        });
        Add<ScoreControllerNetwork>(plane);
        Add<PlaneIndicatorNetwork>(plane, p => p.pointerPrefab = arrow);
        Add<PowerupIndicatorNetwork>(plane, p =>
        {
            p.pointerPrefab = arrow;
            p.enabled = false;
        });
        Add<BoundaryController>(plane, b =>
        {
            // The bounds span 120 by 80 units centred on the origin. Every spawn point in
            // BuildMatch lies inside them.
            b.minX = -60;
            b.maxX = 60;
            b.minY = -40;
            b.maxY = 40;
            b.enabled = false;
        });
        return plane;
    }

    /// <summary>Scene 3: the match the lobby starts; the lobby manager adds the planes.</summary>
    static void BuildMatch()
    {
        // Farther back than the single-player camera at z -10.
        GameObject camera = Obj("Main Camera", tag: "MainCamera", z: -15);
        Add<Camera>(camera);
        Add<MainCameraScriptNetwork>(camera);
        Add<ShakeCameraNetwork>(camera, s => s.enabled = false);

        for (int i = 1; i <= 9; i++)
        {
            // The same 3 by 3 grid as the single-player sky, but counted from 1. Using (i - 1)
            // restores the 0-based maths, so i = 9 lands at x = 25, y = 16. The numbered names
            // keep the nine tiles distinct.
            GameObject tile = Obj("background " + i, x: ((i - 1) % 3 - 1) * 25, y: ((i - 1) / 3 - 1) * 16, z: 10);
            Add<SpriteRenderer>(tile, r => r.sprite = Blank("Sky"));
            Add<BackgroundNetwork>(tile);
        }

        foreach (Vector2 at in new[] { new Vector2(-20, 0), new Vector2(20, 0), new Vector2(0, 15), new Vector2(0, -15) })
        {
            // Four spawn points, 20 units left and right and 15 up and down from the origin, all
            // tagged SpawnPoint.
            Obj("SpawnPoint", tag: "SpawnPoint", x: at.x, y: at.y, z: -5);
        }
        foreach (Vector2 at in new[] { new Vector2(-10, 10), new Vector2(10, -10), new Vector2(30, 20) })
        {
            Obj("PowerSpawnPoint", tag: "PowerSpawnPoint", x: at.x, y: at.y, z: -5);
        }
        GameObject powerUp = Prefab("powerUp", "powerUp");
        Add<SpriteRenderer>(powerUp, r => r.sprite = Blank("PowerUp"));
        Box(powerUp, 0.8f, 0.8f);
        Add<PowerUpController>(powerUp);
        // powerUpPrefab is written through Set rather than assigned directly.
        Add<PowerSpawnerNetwork>(Obj("PowerSpawner"), p => Set(p, "powerUpPrefab", powerUp));

        GameObject canvas = Ui("Canvas", null);
        GameObject control = Ui("Controller_Outer", canvas);
        Ui("Inner_Circle", control);
        Ui("Inner_Static", control);
        Ui("BigHealthBarInner", canvas).transform.localScale = new Vector3(3, 1, 1);
        GameObject buttons = Ui("FireButtons", canvas);
        // The buttons are created inside the setup callback and stored on the component. All four
        // start inactive.
        Add<WeaponsControllerNetwork>(buttons, w =>
        {
            w.bulletButton = Ui("BulletButton", buttons, false);
            w.bulletButtonText = Label("BulletButtonText", w.bulletButton);
            w.mineButton = Ui("MineButton", buttons, false);
            w.mineButtonText = Label("MineButtonText", w.mineButton);
            w.missileButton = Ui("MissileButton", buttons, false);
            w.rocketButton = Ui("RocketButton", buttons, false);
            w.rocketButtonText = Label("RocketButtonText", w.rocketButton);
        });
        Add<LocalPlayerReference>(Obj("LocalPlayerReference"), r =>
        {
            // The game-over label starts inactive with its text. The player-left label starts
            // inactive and empty.
            r.gameOverPanel = Label("GameOverPanel", canvas, "Game Over", false).gameObject;
            r.playerLeftText = Label("PlayerLeftText", canvas, "", false);
        });
        Label("LoadingImage", canvas, "Loading");
    }
}
