/*
 * Drives scene 1 through Play's text commands and checks object names, tags, UI texts, PlayerPrefs
 * values and transforms for steering, weapons, stars, the enemy plane and its missiles, health,
 * missions, pause, ads and restart. Each test starts from Game, which opens a fresh Play, can skip
 * mission sets through rewarded ads in the menu, and then loads scene 1. The helpers turn moves
 * into collisions: MoveTo puts an object on a target's position and runs a short step, Hit aims at
 * the player, and Launch makes the enemy fire a missile and returns it. Timed effects are checked
 * after "run" commands of set lengths, often just before and just after a threshold.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;
using static System.FormattableString;

public class SinglePlayerTests
{
    /// <summary>Scene 1, after skipping that many mission sets by ads in the menu.</summary>
    static Play Game(int missionSets = 0)
    {
        // The ad outcome is set to Finished before the menu's rewarded-ad calls and set back to
        // none before the scene loads, so in-game ads need their own "ad Finished", as S6 and S8
        // send.
        var play = new Play("ad Finished");
        // Each set is three panels, with i % 3 + 1 cycling through missions 1, 2, 3. For
        // missionSets 4 the loop runs 12 times, so Game(missionSets: 7) starts in mission 8, as
        // the test that uses it expects.
        for (int i = 0; i < missionSets * 3; i++)
        {
            play.Do($"call LoadSceneOnClick.ShowAdsPanelForMission{i % 3 + 1}", "call LoadSceneOnClick.ShowRewardedAd");
        }
        play.Do("ad none", "scene 1");
        return play;
    }

    /// <summary>Brings the named object onto the target and runs a frame.</summary>
    static void MoveTo(Play play, string name, GameObject target)
    {
        // Invariant formats the floats with a dot decimal separator, so the command text does not
        // depend on the machine's culture. Only x and y go into the command.
        Vector3 p = target.transform.position;
        play.Do(Invariant($"move {name} {p.x} {p.y}"), "run 0.02");
    }

    /// <summary>
    /// The name is looked up when the move runs, so the object that moves is whichever one the
    /// "move" command finds under that name.
    /// </summary>
    static void Hit(Play play, string name) => MoveTo(play, name, play.Obj("Player"));

    /// <summary>Two heavy hits from the red plane's own mines empty its bar.</summary>
    static void Die(Play play)
    {
        // S5 shows one mine hit taking the bar from 3 to 1.5, so two hits from full take it to 0.
        // Each round fires a new mine before moving it onto the player.
        for (int i = 0; i < 2; i++)
        {
            play.Do("call playerController.FireMine");
            Hit(play, "mine(Clone)");
        }
    }

    /// <summary>
    /// The bar's x scale stands for health in these tests: 3 at full, 1.5 after one mine, 1.65
    /// after 3.1 seconds of regrowth.
    /// </summary>
    static float Health(Play play) => play.Obj("HealthBarInner").transform.localScale.x;

    /// <summary>
    /// Names must match exactly, so "bullet(Clone)" counts only spawned copies and never a prefab
    /// or scene object with a shorter name.
    /// </summary>
    static int Count(string name) => Engine.ActiveObjects().Count(o => o.name == name);

    /// <summary>The enemy in play, put at that offset from the player, launches a missile from its pool; answers that missile.</summary>
    static GameObject Launch(Play play, float dx = -12, float dy = -8)
    {
        Vector3 p = play.Obj("Player").transform.position;
        // The plane is moved before SpawnMissile so the missile appears at the offset. The default
        // (-12, -8) puts it below and to the left of the player.
        play.Do(Invariant($"move EnemyPlane1 {p.x + dx} {p.y + dy}"), "call EnemyPlane1 enemyPlane.SpawnMissile");
        Vector3 at = play.Obj("EnemyPlane1").transform.position;
        // No frame runs between the spawn and this search, so the new missile still sits exactly
        // on the plane. Exact Vector3 equality picks it out from other pooled missiles, and First
        // throws if none matches.
        return Engine.ActiveObjects().First(o => o.name.StartsWith("EnemyPlane1Missile") && o.transform.position.Equals(at));
    }

    /// <summary>
    /// Reads the private instance field "pointer" by reflection. If the component's type has no
    /// such field, GetField returns null and the call throws.
    /// </summary>
    static GameObject Pointer(Component owner) =>
        (GameObject)owner.GetType().GetField("pointer", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);

    [Fact]
    public void S1_TouchOnTheControlSideSteersAndCameraAndSkyFollow()
    {
        var play = Game();
        Transform player = play.Obj("Player").transform;
        // The first touch must leave the heading at 0. The second touch, held for a second and
        // then released, has to leave a 90° heading and the plane above y 12 after three more
        // seconds.
        play.Do("touch 300 900 Began", "run 0.5");
        Assert.Equal(0, player.eulerAngles.z, 1);
        play.Do("touch 1536 900 Began", "run 1", "touch 1536 900 Ended", "run 3");
        Assert.Equal(90, player.eulerAngles.z, 1);
        Assert.True(player.position.y > 12);
        Assert.True(play.Active("Inner_Static"));
        Vector3 camera = play.Obj("Main Camera").transform.position;
        // Only x and y are compared, because the camera keeps its own depth (-10, as S5 checks).
        Assert.Equal((Vector2)player.position, (Vector2)camera);
        Assert.Contains(Engine.ActiveObjects(), o => o.name == "background" && o.transform.position.y == 32);
    }

    [Fact]
    public void S2_WeaponsFireAndCountDownByPlane()
    {
        var play = Game();
        Hit(play, "powerUp");
        play.Do("press BulletButton", "run 1", "release BulletButton");
        // The count starts at 100 and the range 89 to 91 allows for frame timing. Every bullet
        // fired must still be alive, so the live count equals 100 - left.
        int left = play.Get<playerController>("Player").fireCounter;
        Assert.InRange(left, 89, 91);
        Assert.Equal(100 - left, Count("bullet(Clone)"));
        Assert.Equal("Bullets\nx" + left, play.Text("BulletButtonText"));
        play.Do("call playerController.GuidedMissile");
        Assert.Equal(1, Count("missileGuided(Clone)"));
        Assert.False(play.Active("GuidedMissileButton"));
        // Four calls give three mines: the fourth is refused and the mine button is hidden.
        for (int i = 0; i < 4; i++) play.Do("call playerController.FireMine");
        Assert.Equal(3, Count("mine(Clone)"));
        Assert.False(play.Active("MineButton"));
        // The red plane starts without rockets, so FireMissile spawns nothing here.
        play.Do("call playerController.FireMissile");
        Assert.Equal(0, Count("Missile(Clone)"));

        // The enemy plane, bought for 2000 stars, fires three bullets a shot and two rockets a press.
        var enemy = new Play("ad Finished");
        // Four rewarded star ads come before buying and unlocking the enemy plane.
        for (int i = 0; i < 4; i++) enemy.Do("call LoadSceneOnClick.ShowAdsPanelForStars", "call LoadSceneOnClick.ShowRewardedAd");
        enemy.Do("call LoadSceneOnClick.UpgradeButtonEnemy", "call LoadSceneOnClick.UnlockButton", "scene 1");
        enemy.Do("call playerController.GunFire", "call playerController.FireMissile");
        Assert.Equal(3, Count("bullet(Clone)"));
        Assert.Equal(2, Count("Missile(Clone)"));
        Assert.Equal("Rockets\nx2", enemy.Text("RocketButtonText"));

        // Mission 5 starts with rockets; the red plane's rocket, fired at a 30° heading, misses it.
        var rockets = Game(missionSets: 4);
        Assert.Equal("Rockets\nx3", rockets.Text("RocketButtonText"));
        // The touch held for 0.4 seconds sets the 30° heading checked next. Health staying at 3
        // shows the plane's own rocket did not hit it.
        rockets.Do("touch 1882.41 508.57 Began", "run 0.4", "call playerController.FireMissile", "run 0.02");
        Assert.Equal(30, rockets.Obj("Player").transform.eulerAngles.z, 1);
        Assert.Equal(1, Count("Missile(Clone)"));
        Assert.Equal(3, Health(rockets), 3);
    }

    [Fact]
    public void S3_StarsScoreAndComeBackAndPowerUpsGiveBulletsFirst()
    {
        var play = Game();
        // The first star sets the score text to 5. A new object tagged star must then exist within
        // 20 units of the player on both axes.
        Hit(play, "star");
        Assert.Equal("5", play.Text("ScoreStar"));
        GameObject star = GameObject.FindGameObjectWithTag("star");
        Vector3 player = play.Obj("Player").transform.position;
        Assert.InRange(star.transform.position.x - player.x, -20, 20);
        Assert.InRange(star.transform.position.y - player.y, -20, 20);
        GameObject arrow = Pointer(star.GetComponent<starPointer>());
        // At (5, 3) from the player the arrow is hidden. At 15 straight above, it shows and points
        // at 90°.
        play.Do(Invariant($"move {star.name} {player.x + 5} {player.y + 3}"), "run 0.02");
        Assert.False(arrow.activeSelf);
        play.Do(Invariant($"move {star.name} {player.x} {player.y + 15}"), "run 0.02");
        Assert.True(arrow.activeSelf);
        Assert.Equal(90, arrow.transform.eulerAngles.z, 1);
        // Mirrored across an axis, 50 units apart: the star comes back.
        play.Do(Invariant($"move {star.name} 25 0"), "move Player -25 0", "run 0.02");
        // With the star at x 25 and the player at -25, the star is expected back on the player's
        // side, between -45 and -5.
        Assert.InRange(GameObject.FindGameObjectWithTag("star").transform.position.x, -45, -5);

        Hit(play, "powerUp");
        Assert.True(play.Active("BulletButton"));
        // The first power-up always gives the bullet button with 100 bullets.
        Assert.Equal("Bullets\n x100", play.Text("BulletButtonText"));
        // Later ones pick at random; a shield, once it comes, is not broken by the power-up under it.
        for (int i = 0; i < 30 && Count("sheild(Clone)") == 0; i++)
        {
            // The loop makes up to 30 pickups and stops as soon as a shield exists. The extra 0.1
            // seconds then checks that the power-up under the shield left exactly one shield
            // alive, and the test fails if no shield came.
            play.Do("move powerUp 0 -100", "run 0.02");
            Hit(play, "powerUp");
        }
        play.Do("run 0.1");
        Assert.Equal(1, Count("sheild(Clone)"));
    }

    [Fact]
    public void S4_EnemyComesAfterStartWaitAndGoesDownToPlayerWeapons()
    {
        var play = Game();
        // The enemy must arrive between 4.9 and 5.1 seconds.
        play.Do("run 4.9");
        Assert.False(play.Active("EnemyPlane1"));
        play.Do("run 0.2");
        Assert.True(play.Active("EnemyPlane1"));
        play.Do("call playerController.FireMine");
        // Moving the plane onto the mine gives 10 points, uses up the mine and leaves one big
        // explosion. The plane stays active but is placed more than 19 units left of the player.
        MoveTo(play, "EnemyPlane1", play.Obj("mine(Clone)"));
        Assert.Equal("10", play.Text("ScorePlane"));
        Assert.Equal(0, Count("mine(Clone)"));
        Assert.Equal(1, Count("BigExplosion(Clone)"));
        Assert.True(play.Active("EnemyPlane1"));
        Assert.True(play.Obj("EnemyPlane1").transform.position.x < play.Obj("Player").transform.position.x - 19);

        play.Do("call EnemyPlane1 enemyPlane.SpawnMissile", "run 0.02");
        Assert.True(Pointer(play.Get<EnemyMissilePointer>("EnemyPlane1Missile1")).activeSelf);
        // A rocket fired at a 30° heading flies clear of its plane.
        Vector3 at = play.Obj("Player").transform.position;
        // The rotation is set straight on the transform, since no command sets headings.
        play.Obj("EnemyPlane1").transform.rotation = Quaternion.Euler(0, 0, 30);
        play.Do(Invariant($"move EnemyPlane1 {at.x - 12} {at.y - 8}"), "call EnemyPlane1 enemyPlane.RocketFire", "run 0.02");
        Assert.True(play.Get<rocketPointer>("EnemyRocket(Clone)").enabled);
        // The score is still 10, so the rocket did not hit its own plane.
        Assert.Equal("10", play.Text("ScorePlane"));
    }

    [Fact]
    public void S5_HitsShrinkTheBarWhichRegrowsAndAnEmptyBarEndsTheGame()
    {
        var play = Game();
        play.Do("call playerController.FireMine");
        Hit(play, "mine(Clone)");
        // One mine takes the bar from 3 to 1.5, and 3.1 seconds of regrowth bring it to 1.65.
        Assert.Equal(1.5, Health(play), 3);
        play.Do("run 3.1");
        Assert.Equal(1.65, Health(play), 3);
        Die(play);
        Assert.False(play.Get<maincamerascript>("Main Camera").enabled);
        Assert.True(play.Get<ShakeCamera>("Main Camera").enabled);
        Assert.Equal(3, Count("BigExplosion(Clone)"));
        // After 2.1 seconds the game-over state must show. The score of 3 is written to Highscore
        // and scoreStar and shown in both texts, and the follow camera is back on at depth -10.
        play.Do("run 2.1");
        Assert.True(play.Active("GameOverPanel"));
        Assert.False(play.Active("Player"));
        Assert.Equal(3, PlayerPrefs.GetFloat("Highscore"));
        Assert.Equal("3", play.Text("YourScore"));
        Assert.Equal("HighScore 3", play.Text("HighScore"));
        Assert.Equal(3, PlayerPrefs.GetFloat("scoreStar"));
        Assert.True(play.Get<maincamerascript>("Main Camera").enabled);
        Assert.Equal(-10, play.Obj("Main Camera").transform.position.z);
    }

    [Fact]
    public void S6_ObjectivesDoneInPlayTickAndTheThirdAdvancesTheMissionSet()
    {
        var play = Game();
        play.Do("run 0.1");
        Assert.Equal("Collect 3 stars.", play.Text("MissionsText1"));
        // The star is looked up again on each pass, because every pickup leaves a new star under
        // the star tag.
        for (int i = 0; i < 3; i++) Hit(play, GameObject.FindGameObjectWithTag("star").name);
        Assert.Equal(1, PlayerPrefs.GetInt("Obj1"));
        Assert.True(play.Obj("Check1").activeSelf);
        Assert.False(play.Obj("Skip1").activeSelf);
        Assert.True(play.Active("ObjectiveText"));
        // Five seconds lets the enemy arrive, so its three kills by mine can complete the second
        // objective.
        play.Do("run 5");
        for (int i = 0; i < 3; i++)
        {
            play.Do("call playerController.FireMine");
            MoveTo(play, "EnemyPlane1", play.Obj("mine(Clone)"));
        }
        Assert.Equal(1, PlayerPrefs.GetInt("Obj2"));
        // Skipping the third objective by ad moves missionNumber to 1 and clears Obj1. MissionText
        // shows for about 3 seconds, and then the panel reads "Mission 2".
        play.Do("ad Finished", "call AdsController.ShowAdsPanelForMission3", "call AdsController.ShowRewardedAd");
        Assert.Equal(1, PlayerPrefs.GetInt("missionNumber"));
        Assert.Equal(0, PlayerPrefs.GetInt("Obj1"));
        Assert.True(play.Active("MissionText"));
        play.Do("run 3.1");
        Assert.False(play.Active("MissionText"));
        Assert.True(play.Active("MissionsTextPanel"));
        Assert.Equal("Mission 2", play.Text("MissionsTextSet"));
        Assert.Equal("Destroy 2 planes using bullets.", play.Text("MissionsText1"));
    }

    [Fact]
    public void S7_EscapePausesAndContinuesAndSoundSwitches()
    {
        var play = Game();
        // While paused the player must not move across a full second.
        play.Do("key Escape", "run 0.1");
        Assert.True(play.Active("PausePanel"));
        Vector3 at = play.Obj("Player").transform.position;
        play.Do("run 1");
        Assert.Equal(at, play.Obj("Player").transform.position);
        play.Do("call playerController.muteAudio");
        // Muting sets the listener volume to 0 and stores audio as 1.
        Assert.Equal(0, AudioListener.volume);
        Assert.Equal(1, PlayerPrefs.GetInt("audio"));
        Assert.True(play.Active("UnmuteButton"));
        play.Do("call playerController.unmuteAudio", "key Escape", "run 0.1");
        Assert.Equal(1, AudioListener.volume);
        Assert.False(play.Active("PausePanel"));
        // After resuming, the position must differ from the paused one.
        Assert.NotEqual(at, play.Obj("Player").transform.position);
    }

    [Fact]
    public void S8_AFinishedAdRespawnsThePlaneAndSkipsAMission()
    {
        var play = Game();
        // Set in the game scene so that the respawn ad completes.
        play.Do("ad Finished");
        Hit(play, "powerUp");
        play.Do("call playerController.GunFire");
        Die(play);
        // A bullet still in flight that reaches the wreck does not bring it down again.
        Hit(play, "bullet(Clone)");
        play.Do("run 2.1");
        Assert.True(play.Active("RespawnPanel"));
        play.Do("call AdsController.ShowAdsPanelForRespawn", "call AdsController.ShowRewardedAd");
        Assert.True(play.Active("ContinueButton"));
        play.Do("call AdsController.ContinueGame", "run 0.1");
        // Continuing restores the full bar of 3, shows the player, hides game over and sets
        // timeScale back to 1.
        Assert.Equal(3, Health(play), 3);
        Assert.True(play.Active("Player"));
        Assert.False(play.Active("GameOverPanel"));
        Assert.Equal(1, Time.timeScale);
        // A mission can also be skipped from the pause panel, which ticks Check2.
        play.Do("call playerController.pauseGame", "call AdsController.ShowAdsPanelForMission2", "call AdsController.ShowRewardedAd");
        Assert.Equal(1, PlayerPrefs.GetInt("Obj2"));
        Assert.True(play.Obj("Check2").activeSelf);

        var back = Game();
        back.Do("ad Finished");
        Die(back);
        // Declining the respawn through RespawnPanelBack leads to the game-over panel.
        back.Do("run 2.1", "call playerController.RespawnPanelBack");
        Assert.True(back.Active("GameOverPanel"));
    }

    [Fact]
    public void S9_RestartReloadsTheGameAndHomeTheMenu()
    {
        var play = Game();
        Die(play);
        play.Do("run 2.1");
        // Do returns only the text printed by its own commands, so the banner check cannot match
        // the earlier load of scene 1.
        Assert.Contains("-- scene 1 (Game) --", play.Do("call Player playerController.RestartGame", "run 0.5"));
        Assert.True(play.Active("Player"));
        Assert.True(play.Obj("Player").transform.position.x > 2);
        Assert.Contains("-- scene 0 (Menu) --", play.Do("call playerController.LoadHome"));
    }

    [Fact]
    public void S10_TimedHelpersRemoveAndHideTheirObjects()
    {
        var play = Game();
        // The start panel must still show at 0.5 seconds and be gone by 1.1. The bullet must
        // outlive 1.1 seconds and be gone by 2.1.
        play.Do("call playerController.GunFire", "run 0.5");
        Assert.True(play.Active("StartPanel"));
        play.Do("run 0.6");
        Assert.False(play.Active("StartPanel"));
        Assert.Equal(1, Count("bullet(Clone)"));
        play.Do("run 1");
        Assert.Equal(0, Count("bullet(Clone)"));
    }

    [Fact]
    public void EnemyMissileIsIgnoredByPlanesUntilArmed()
    {
        var play = Game();
        // 5.1 seconds lets the enemy arrive before it launches.
        play.Do("run 5.1");
        GameObject missile = Launch(play);
        MoveTo(play, "EnemyPlane1", missile);
        // A new missile is tagged temp and its plane passes through it. After 1.1 seconds it is
        // tagged missile1, the collision scores 10, and the missile is made inactive rather than
        // removed.
        Assert.Equal("temp", missile.tag);
        Assert.Equal("0", play.Text("ScorePlane"));
        Assert.True(missile.activeSelf);
        play.Do("run 1.1");
        Assert.Equal("missile1", missile.tag);
        MoveTo(play, "EnemyPlane1", missile);
        Assert.Equal("10", play.Text("ScorePlane"));
        Assert.False(missile.activeSelf);
    }

    [Fact]
    public void TwoEnemyMissilesMeetingCountTwoCollisions()
    {
        var play = Game(missionSets: 1);
        play.Do("run 5.1");
        GameObject first = Launch(play);
        // A second missile spawned on the same spot meets the first. The first goes inactive and
        // Obj3 is set, while missileCollideCounter stays 0.
        play.Do("call EnemyPlane1 enemyPlane.SpawnMissile", "run 0.02");
        Assert.False(first.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("Obj3"));
        Assert.Equal(0, play.Get<playerController>("Player").missileCollideCounter);
    }

    [Fact]
    public void MissileHitsSurvivedInMissionEightAreCountedApartFromMissileCollisions()
    {
        var play = Game(missionSets: 7);
        play.Do("run 5.1");
        Launch(play);
        play.Do("call EnemyPlane1 enemyPlane.SpawnMissile", "run 0.02");
        // Only the name of the new missile is passed, so Hit moves whichever missile "move" finds
        // under it.
        Hit(play, Launch(play).name);
        // An offset of -200 launches far from the player, so that missile does not reach the
        // player during the 3-second run.
        Launch(play, -200, 0);
        play.Do("run 3");
        Hit(play, Launch(play).name);
        Assert.True(Health(play) > 0);
        Assert.Equal(1, PlayerPrefs.GetInt("Obj1"));
    }

    [Fact]
    public void MissilesDownedByMinesCountInMissionSix()
    {
        var play = Game(missionSets: 5);
        play.Do("run 5.1");
        for (int i = 0; i < 3; i++)
        {
            GameObject missile = Launch(play);
            play.Do("call playerController.FireMine");
            // Each missile is moved onto its own new mine, and all three mines must be used up.
            MoveTo(play, missile.name, play.Obj("mine(Clone)"));
            Assert.False(missile.activeSelf);
        }
        Assert.Equal(0, Count("mine(Clone)"));
        Assert.Equal(1, PlayerPrefs.GetInt("Obj1"));
    }

    [Fact]
    public void AnEnemyMissileGoesBackIntoItsPlanesPoolAfterItsLifetime()
    {
        var play = Game();
        play.Do("run 5.1");
        GameObject missile = Launch(play, -200, 0);
        // The lifetime ends between 7.9 and 8.1 seconds. The next launch, with a missile again
        // tagged temp, shows the pool handing out unarmed missiles again.
        play.Do("run 7.9");
        Assert.True(missile.activeSelf);
        play.Do("run 0.2");
        Assert.False(missile.activeSelf);
        Assert.Equal("temp", Launch(play, -200, 0).tag);
    }

    [Fact]
    public void RocketMarkerShowsAgainWhenTheRocketLeavesTheScreen()
    {
        var play = Game();
        play.Do("run 5.1", "call EnemyPlane1 enemyPlane.RocketFire");
        Vector3 p = play.Obj("Player").transform.position;
        // Five units above the player the marker is hidden, and twelve units above it shows.
        play.Do(Invariant($"move EnemyRocket(Clone) {p.x} {p.y + 5}"), "run 0.02");
        GameObject marker = Pointer(play.Get<rocketPointer>("EnemyRocket(Clone)"));
        Assert.False(marker.activeSelf);
        play.Do(Invariant($"move EnemyRocket(Clone) {p.x} {p.y + 12}"), "run 0.02");
        Assert.True(marker.activeSelf);
    }

    [Fact]
    public void TheBulletThatEmptiesTheBarKills()
    {
        var play = Game();
        play.Do("call playerController.FireMine");
        Hit(play, "mine(Clone)");
        // After one mine the bar stands at 1.5, and eight bullet hits must bring it to 0 or below.
        // The camera shake shows that the last of them killed the plane.
        for (int i = 0; i < 8; i++)
        {
            play.Do("call playerController.GunFire");
            Hit(play, "bullet(Clone)");
        }
        Assert.True(Health(play) <= 0);
        Assert.True(play.Get<ShakeCamera>("Main Camera").enabled);
    }
}
