/*
 * Builds the single-player scene: a camera, a tiled sky, a star and power-ups to pick up, the
 * player's plane, and two inactive enemy planes. The player's controller also receives the prefabs
 * and UI elements it is wired to, along with the mission, pause, game-over and ad panels. Rocket
 * and Shot make the projectile prefabs that BuildGame and EnemyPlane share the code for, and each
 * call produces a fresh prefab. Objects are linked by direct field assignment, so an element
 * exists before the field naming it is set. Many panels and buttons start inactive.
 */
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>A body that flies on its own push along its nose, as the rockets' prefabs do.</summary>
    static GameObject Rocket(string name, string tag, float lifetime)
    {
        GameObject rocket = Prefab(name, tag);
        Add<SpriteRenderer>(rocket, r => r.sprite = Blank(name));
        Add<Rigidbody>(rocket, b => b.drag = 4);
        // The force acts along the rocket's own x axis, so it keeps flying whichever way it faces
        // when spawned. The drag of 4 set above works against that push.
        Add<ConstantForce>(rocket, f => f.relativeForce = new Vector3(100, 0, 0));
        Box(rocket, 0.6f, 0.3f);
        // Each spawned copy is removed after lifetime seconds. Callers pass 3 for plain missiles
        // and enemy rockets, and 4 for guided missiles.
        Add<DestroyByTime>(rocket, d => d.lifetime = lifetime);
        return rocket;
    }

    /// <summary>
    /// A projectile with no force or drag, a square collider of side width, and timed removal.
    /// Callers use 0.3 and 2 seconds for bullets, and 0.6 and 15 seconds for mines.
    /// </summary>
    static GameObject Shot(string name, string tag, float width, float lifetime)
    {
        GameObject shot = Prefab(name, tag);
        Add<SpriteRenderer>(shot, r => r.sprite = Blank(name));
        Add<Rigidbody>(shot);
        Box(shot, width, width);
        Add<DestroyByTime>(shot, d => d.lifetime = lifetime);
        return shot;
    }

    /// <summary>Scene 1: the single-player dog-fight.</summary>
    static void BuildGame()
    {
        // One explosion prefab with a 2-second life is shared by the player and both enemy planes.
        // One arrow prefab is shared by the star pointer and every enemy pointer.
        GameObject explosion = Explosion("BigExplosion", 2);
        GameObject arrow = ArrowPrefab("Arrow");

        GameObject camera = Obj("Main Camera", tag: "MainCamera", z: -10);
        Add<Camera>(camera);
        Add<maincamerascript>(camera);
        // Added but switched off, so the camera does not shake until a script enables it.
        Add<ShakeCamera>(camera, s => s.enabled = false);

        for (int i = 0; i < 9; i++)
        {
            // i % 3 picks the column and i / 3 the row, each shifted by -1 so the 3 by 3 grid is
            // centred on the origin. For i = 5 that gives x = (2 - 1) * 25 = 25 and y = (1 - 1) *
            // 16 = 0. z = 10 puts the sky farther from the camera than the planes at -5.
            GameObject tile = Obj("background", x: (i % 3 - 1) * 25, y: (i / 3 - 1) * 16, z: 10);
            Add<SpriteRenderer>(tile, r => r.sprite = Blank("Sky"));
            Add<background>(tile);
        }

        GameObject star = Prefab("star", "star");
        Add<SpriteRenderer>(star, r => r.sprite = Blank("Star"));
        Box(star, 0.8f, 0.8f);
        Add<starPointer>(star, s =>
        {
            s.pointerPrefab = arrow;
            // The pointer script is given the star prefab itself, alongside the arrow it uses.
            s.starPrefab = star;
        });
        // Unity names a copy after its prefab with a (Clone) suffix. Renaming it to star lets
        // lookups by name, such as Session.Find, reach it.
        Object.Instantiate(star, new Vector3(8, 5, -5), Quaternion.identity).name = "star";

        // Each power-up is a tagged object with a sprite and a collider, and no script of its own.
        foreach (Vector3 at in new[] { new Vector3(12, 4, -5), new Vector3(-10, 8, -5), new Vector3(0, -12, -5) })
        {
            GameObject powerUp = Obj("powerUp", tag: "powerUp", x: at.x, y: at.y, z: at.z);
            Add<SpriteRenderer>(powerUp, r => r.sprite = Blank("PowerUp"));
            Box(powerUp, 0.8f, 0.8f);
        }

        // A null parent leaves the canvas at the scene root. Every UI element below hangs from it
        // or from one of its panels.
        GameObject canvas = Ui("Canvas", null);
        GameObject player = Obj("Player", tag: "Player", z: -5);
        PlaneBody(player, "RedPlane", 1.5f, 1f);
        var pc = player.AddComponent<playerController>();
        pc.speed = 5;
        pc.rotSpeed = 120;
        pc.startWait = 5;
        pc.starCollect = new AudioClip("StarCollect");
        pc.bulletHit = new AudioClip("BulletHit");
        pc.RedPlane = Blank("RedPlane");
        pc.GreenPlane = Blank("GreenPlane");
        pc.EnemyPlane = Blank("EnemyPlane");
        pc.BlackPlane = Blank("BlackPlane");
        pc.BluePlane = Blank("BluePlane");
        pc.BigExplosion = explosion;
        pc.mainCamera = camera;
        // Each Shot and Rocket call makes a separate prefab, so the player's bullet and mine are
        // distinct objects from the enemies', even where sizes and lifetimes match.
        pc.bullet = Shot("bullet", "bullet", 0.3f, 2);
        pc.missile = Rocket("Missile", "Missile", 3);
        pc.missileGuided = Rocket("missileGuided", "missileGuided", 4);
        pc.mine = Shot("mine", "mine", 0.6f, 15);
        pc.sheild = Prefab("sheild", "sheild");
        Add<SpriteRenderer>(pc.sheild, r => r.sprite = Blank("Sheild"));
        Box(pc.sheild, 2.5f, 2.5f);
        Add<sheildController>(pc.sheild);

        // The joystick's two inner parts are children of the outer ring, so moving or hiding
        // Controller_Outer carries them along.
        pc.control = Ui("Controller_Outer", canvas);
        pc.InnerCircle = Ui("Inner_Circle", pc.control);
        pc.InnerStatic = Ui("Inner_Static", pc.control);
        pc.allFireButtons = Ui("FireButtons", canvas);
        // The four weapon buttons start inactive under an active FireButtons group. Only the
        // bullet button gets a fire-rate script, set to 0.1.
        pc.bulletButton = Ui("BulletButton", pc.allFireButtons, false);
        Add<BulletButtonController>(pc.bulletButton, b => b.fireRate = 0.1f);
        pc.bulletButtonText = Label("BulletButtonText", pc.bulletButton);
        pc.fireButton = Ui("RocketButton", pc.allFireButtons, false);
        pc.fireButtonText = Label("RocketButtonText", pc.fireButton, "Rockets\nx3");
        pc.mineButton = Ui("MineButton", pc.allFireButtons, false);
        pc.mineButtonText = Label("MineButtonText", pc.mineButton, "Mine\nx3");
        pc.missileGuidedButton = Ui("GuidedMissileButton", pc.allFireButtons, false);
        pc.pauseButton = Ui("PauseButton", canvas);
        pc.healthBarOuter = Ui("HealthBarOuter", canvas);
        pc.healthBarInner = Ui("HealthBarInner", canvas);
        pc.healthBarInner.transform.localScale = new Vector3(3, 1, 1);
        pc.scoreTextStar = Label("ScoreStar", canvas, "0");
        pc.scoreTextPlane = Label("ScorePlane", canvas, "0");
        pc.timeText = Label("Time", canvas);
        // These two labels are stored as GameObjects rather than Text, and start inactive with
        // their final wording already set.
        pc.objectiveText = Label("ObjectiveText", canvas, "Objective Complete", false).gameObject;
        pc.missionText = Label("MissionText", canvas, "Mission Complete", false).gameObject;

        var missions = canvas.AddComponent<MissionsTextAtStart>();
        missions.showTime = 3;
        missions.missionsTextPanel = Ui("MissionsTextPanel", canvas, false);
        missions.missionSetText = Label("MissionsTextSet", missions.missionsTextPanel);
        missions.objectiveText1 = Label("MissionsText1", missions.missionsTextPanel);
        missions.objectiveText2 = Label("MissionsText2", missions.missionsTextPanel);
        missions.objectiveText3 = Label("MissionsText3", missions.missionsTextPanel);

        pc.pausePanel = Ui("PausePanel", canvas, false);
        pc.missionSetText = Label("MissionSet", pc.pausePanel);
        pc.pausePanelText1 = Label("PausePanelText1", pc.pausePanel);
        pc.pausePanelText2 = Label("PausePanelText2", pc.pausePanel);
        pc.pausePanelText3 = Label("PausePanelText3", pc.pausePanel);
        // Check marks start inactive and skip buttons active, but all six sit inside the inactive
        // pause panel. None of them is active in the hierarchy until the panel is.
        pc.check1 = Ui("Check1", pc.pausePanel, false);
        pc.check2 = Ui("Check2", pc.pausePanel, false);
        pc.check3 = Ui("Check3", pc.pausePanel, false);
        pc.skip1 = Ui("Skip1", pc.pausePanel);
        pc.skip2 = Ui("Skip2", pc.pausePanel);
        pc.skip3 = Ui("Skip3", pc.pausePanel);
        pc.muteBtn = Ui("MuteButton", pc.pausePanel, false);
        pc.unmuteBtn = Ui("UnmuteButton", pc.pausePanel, false);

        pc.panel = Ui("GameOverPanel", canvas);
        pc.highScore = Label("HighScore", pc.panel);
        pc.yourScore = Label("YourScore", pc.panel);
        pc.muteBtn1 = Ui("MuteButton1", pc.panel, false);
        pc.unmuteBtn1 = Ui("UnmuteButton1", pc.panel, false);
        pc.respawnPanel = Ui("RespawnPanel", canvas, false);

        pc.adsPanel = Ui("AdPanel", canvas, false);
        // The ads script is handed the same ad panel and respawn panel objects the controller
        // holds, plus the player object itself.
        Add<AdsController>(canvas, a =>
        {
            a.adPanel = pc.adsPanel;
            a.adsPanelText = Label("AdPanelText", pc.adsPanel);
            a.okAd = Ui("OkAd", pc.adsPanel);
            a.adBack = Ui("AdBack", pc.adsPanel);
            a.continueGameButton = Ui("ContinueButton", pc.adsPanel, false);
            a.respawnPanel = pc.respawnPanel;
            a.player = player;
        });
        Add<SetFalseByTime>(Label("StartPanel", canvas, "Get ready").gameObject);

        pc.enemyPlane1 = EnemyPlane("EnemyPlane1", explosion, arrow);
        pc.enemyPlane2 = EnemyPlane("EnemyPlane2", explosion, arrow);
    }

    /// <summary>An enemy plane, inactive until the player's script brings it in, with its pool of five missiles.</summary>
    static GameObject EnemyPlane(string name, GameObject explosion, GameObject arrow)
    {
        // Created inactive, tagged enemy, at the same depth of -5 as the player.
        GameObject plane = Obj(name, active: false, tag: "enemy", z: -5);
        PlaneBody(plane, "EnemyPlane", 1.2f, 0.8f);
        var enemy = plane.AddComponent<enemyPlane>();
        enemy.mRotspeed = 90;
        enemy.Mspeed = 4.5f;
        enemy.fireRate = 0.5f;
        enemy.rocketMineFireRate = 5;
        enemy.BigExplosion = explosion;
        enemy.bullet = Shot("EnemyBullet", "bullet", 0.3f, 2);
        enemy.mine = Shot("EnemyMine", "mine", 0.6f, 15);
        // Tagged Missile like the player's missile. Its pointer script is added switched off, with
        // a blink speed of 10.
        enemy.rocket = Rocket("EnemyRocket", "Missile", 3);
        Add<rocketPointer>(enemy.rocket, r =>
        {
            r.pointerPrefab = arrow;
            r.blinkSpeed = 10;
            r.enabled = false;
        });
        // A child 1 unit above the plane, widened to 2 on x, so it moves with the plane.
        enemy.healthBarInner = Obj("HealthBarInner", plane, y: 1);
        enemy.healthBarInner.transform.localScale = new Vector3(2, 1, 1);
        // The five missiles are scene objects, not prefabs, created inactive and unparented. Their
        // names join the plane name and a 1-based index, such as EnemyPlane2Missile3, so every
        // name is unique across both planes.
        GameObject[] pool = new GameObject[5];
        for (int i = 0; i < 5; i++)
        {
            pool[i] = Obj(name + "Missile" + (i + 1), active: false, tag: "temp", z: -5);
            Add<SpriteRenderer>(pool[i], r => r.sprite = Blank("EnemyMissile"));
            Add<Rigidbody>(pool[i]);
            Box(pool[i], 0.6f, 0.3f);
            // Each missile arms after 1 second and lives 8, with rotation speed 60 and maxForward
            // 7, and shares the plane's explosion prefab.
            Add<missileController1>(pool[i], m =>
            {
                m.maxForward = 7;
                m.mRotspeed = 60;
                m.armTime = 1;
                m.lifeTime = 8;
                m.BigExplosion = explosion;
            });
            Add<EnemyMissilePointer>(pool[i], p => p.pointerPrefab = arrow);
        }
        // The pool is handed over slot by slot; the array itself is not kept.
        enemy.missile1 = pool[0];
        enemy.missile2 = pool[1];
        enemy.missile3 = pool[2];
        enemy.missile4 = pool[3];
        enemy.missile5 = pool[4];
        return plane;
    }
}
