/*
 * Drives the menu scene through Play, one Play per test since xUnit makes a new instance for each,
 * and checks PlayerPrefs, which objects are active and what texts show. Bare names become
 * LoadSceneOnClick calls, a dotted first word becomes a call on that type, and anything else with
 * a space, such as run, scene, ad or key, passes through unchanged. A pressed key counts only in
 * the next frame, so key commands are followed by a short run. Prefs written in one scene are read
 * back after a scene 0 reload to show what is saved.
 */
using System.Linq;
using Prototype.NetworkLobby;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The main menu as a player uses it, through the example's commands.</summary>
public class MenuTests
{
    /// <summary>
    /// Carousel order: the menu starts on index 0, and scrollRight moves one index up.
    /// </summary>
    static readonly string[] Planes = { "Red", "Blue", "Enemy", "Green", "Black" };
    readonly Play p = new Play();

    /// <summary>Runs commands; a bare name is a LoadSceneOnClick button, TYPE.METHOD [ARG] a call.</summary>
    string Do(params string[] commands) => p.Do(commands.Select(c =>
        c.Split(' ')[0].Contains('.') ? "call " + c : c.Contains(' ') ? c : "call LoadSceneOnClick." + c).ToArray());

    /// <summary>
    /// Sets finished ads, opens the stars panel and watches n rewarded ads; at the 500 stars one
    /// finished ad gives in M5, Ads(32) yields 16000, exactly what M3 spends on 1000 + 2000 + 5000
    /// + 8000.
    /// </summary>
    static string[] Ads(int n) => new[] { "ad Finished", "ShowAdsPanelForStars" }.Concat(Enumerable.Repeat("ShowRewardedAd", n)).ToArray();
    /// <summary>
    /// Skip(1, 3) gives ad Finished, ShowAdsPanelForMission1, ShowRewardedAd,
    /// ShowAdsPanelForMission3, ShowRewardedAd.
    /// </summary>
    static string[] Skip(params int[] n) =>
        n.SelectMany(i => new[] { "ShowAdsPanelForMission" + i, "ShowRewardedAd" }).Prepend("ad Finished").ToArray();
    static float F(string key) => PlayerPrefs.GetFloat(key);
    static int I(string key) => PlayerPrefs.GetInt(key);
    /// <summary>
    /// Names of the given objects that are active, in the order given; empty when none is.
    /// </summary>
    string On(params string[] names) => string.Join(" ", names.Where(p.Active));
    /// <summary>
    /// Active direct children of Canvas in child order, not in the order the panels were opened.
    /// </summary>
    string Panels() => On(p.Obj("Canvas").transform.Cast<Transform>().Select(t => t.name).ToArray());

    /// <summary>Volume, sound flag, camera music, music flag, buttons shown.</summary>
    string Sound() =>
        $"{AudioListener.volume} {I("audio")} {p.Get<AudioSource>("Main Camera").enabled} {I("music")} {On("MuteButton", "MusicOffButton")}";

    /// <summary>The one plane on screen, and its Play or Unlock button.</summary>
    string Carousel() => Planes.Single(n => p.Obj(n + "Plane").transform.localPosition.y == 190) + " " + On("PlayButton", "UnlockButtonBig");

    [Fact]
    public void M1_StartUpRestoresSavedState()
    {
        Assert.Equal(("1 0 True 0 ", "Red PlayButton"), (Sound(), Carousel()));
        // The 2.1 s run passes the two-second load into the game scene, where the two
        // playerController calls produce the 10 later shown as high score and stars.
        Do("muteAudio", "musicOff", "scrollRight", "scrollRight", "loadScene", "run 2.1",
            "playerController.AddScorePlane", "playerController.Highscore");
        // AudioListener.volume is static and a scene load does not reset it, so without this the
        // restored 0 could not be told from the leftover one.
        AudioListener.volume = 1; // as a new launch
        Do("scene 0");
        // The reload restores mute, music off and the Enemy plane, still with Unlock because it
        // was never bought.
        Assert.Equal(("0 1 False 1 MuteButton MusicOffButton", "Enemy UnlockButtonBig", "10", "10"),
            (Sound(), Carousel(), p.Text("HighScore"), p.Text("Stars")));
    }

    [Fact]
    public void M2_CarouselShowsPlayOnlyForOwnedPlanes()
    {
        // Scrolling left from the first plane stays on it; the repeated 4 in the loop below
        // likewise checks that scrolling right from Black stays on Black.
        Do("scrollRight", "scrollLeft", "scrollLeft");
        Assert.Equal("Red PlayButton", Carousel());
        foreach (int i in new[] { 1, 2, 3, 4, 4 })
        {
            Do("scrollRight");
            Assert.Equal((Planes[i] + " UnlockButtonBig", 1f), (Carousel(), F("select")));
        }
        Do(Ads(32));
        // Buys each plane from Black down before moving left, ending on Red with all 16000 stars
        // spent.
        for (int i = 4; i > 0; i--) Do("UnlockButtonBigFunction", "UnlockButton", "scrollLeft");
        float[] select = { 1, 5, 3, 2, 4 };
        // Current index, so each step picks the scroll direction along the path 0 to 4 and back to
        // 0.
        int at = 0;
        foreach (int i in new[] { 1, 2, 3, 4, 3, 2, 1, 0 })
        {
            Do(i > at ? "scrollRight" : "scrollLeft");
            at = i;
            Assert.Equal((Planes[i] + " PlayButton", select[i]), (Carousel(), F("select")));
        }
    }

    string Upgrade() => p.Get<Image>("UpgradePanelImage").sprite.name + ": " + p.Text("UpgradePanelText") + ": "
        + string.Join(" ", new[] { 5, 7, 8, 9, 10, 11, 12 }.Where(n => p.Active("Up" + n)));

    [Fact]
    public void M3_ShopSellsPlanesForStars()
    {
        // With no stars, buying opens ErrorPanel and saves nothing.
        Do("UpgradeButtonBlue", "UnlockButton");
        Assert.Equal((true, 0f, 0f), (p.Active("ErrorPanel"), F("scoreStar"), F("checkBlue")));
        Do(Ads(32));
        // Stars left: 16000 - 1000 = 15000, then 13000, 8000 and 0.
        foreach (var (plane, price, left, select, ups) in new[] { ("Blue", 1000, 15000f, 5f, "5"), ("Enemy", 2000, 13000f, 3f, "5 7 8 10"),
            ("Green", 5000, 8000f, 2f, "5 7 8 9 10"), ("Black", 8000, 0f, 4f, "5 7 8 9 10 11 12") })
        {
            Do("scrollRight", "UnlockButtonBigFunction");
            Assert.Equal($"{plane}Plane: Unlock this airplane for {price} stars: {ups}", Upgrade());
            Assert.Contains($"Achievement ACHIEVEMENT_ID_PLANE_{plane.ToUpper()}: 100", Do("UnlockButton"));
            Assert.Equal((left, 1f, select, plane + " PlayButton"), (F("scoreStar"), F("check" + plane), F("select"), Carousel()));
        }
        Do("UpgradeButtonRed");
        Assert.Equal("RedPlane: Unlocked: ", Upgrade());
    }

    string Missions() => string.Join(" | ", new[] { "MissionSet", "Mission1", "Mission2", "Mission3" }.Select(p.Text))
        + " | " + On("Check1", "Skip1", "Check2", "Skip2", "Check3", "Skip3");

    [Fact]
    public void M4_MissionsPanelShowsSavedMissionSet()
    {
        Do("missionButton");
        Assert.Equal("Mission 1 | Collect 3 stars. | Destroy 3 planes. | Survive for 30 seconds. | Skip1 Skip2 Skip3", Missions());
        // Skipping objective 2 turns its Skip marker into a check.
        Do(Skip(2));
        Assert.EndsWith(" | Skip1 Check2 Skip3", Missions());
        Do(Skip(1, 3));
        // With objective 2 already skipped, Skip(1, 3) completes the first set; nine more full
        // rounds follow before the reload shows all missions complete.
        for (int i = 1; i < 10; i++) Do(Skip(1, 2, 3));
        Do("scene 0", "missionButton");
        Assert.StartsWith("Congrats! | All Missions Complete |", Missions());
    }

    [Fact]
    public void M5_FinishedAdsRewardStarsOrSkipObjectives()
    {
        // Before an outcome is set, and after Skipped or Failed, rewarded ads give no stars.
        Do("ShowAdsPanelForStars", "ShowRewardedAd", "ad Skipped", "ShowRewardedAd", "ad Failed", "ShowRewardedAd");
        Assert.Equal(0, F("scoreStar"));
        Assert.StartsWith("Video is not ready yet.", p.Text("AdPanelText"));
        Do("ad Finished", "ShowRewardedAd");
        Assert.Equal((500f, "500"), (F("scoreStar"), p.Text("Stars")));
        Do("AdBack");
        Assert.False(p.Active("AdPanel"));
        // Completing the first set resets the objective flags but leaves the stars at 500:
        // skipping grants none.
        Assert.Contains("Achievement ACHIEVEMENT_ID_MISSION_1: 100", Do(Skip(1, 2, 3)));
        Assert.Equal((0, 0, 0, 1, 500f), (I("Obj1"), I("Obj2"), I("Obj3"), I("missionNumber"), F("scoreStar")));
    }

    [Fact]
    public void M6_SoundAndMusicSwitchAndAreSaved()
    {
        // The saved audio and music flags are 1 when that sound is off.
        Do("muteAudio");
        Assert.Equal("0 1 True 0 MuteButton", Sound());
        Do("unmuteAudio", "musicOff");
        Assert.Equal("1 0 False 1 MusicOffButton", Sound());
        Do("musicOn");
        Assert.Equal("1 0 True 0 ", Sound());
    }

    [Fact]
    public void M7_PanelsOpenCloseAndEscapeAsksToExit()
    {
        Do("ControlsPanel", "about", "Credits", "ShowAdsPanelForStars", "missionButton", "UpgradeButtonBlue", "UnlockButton",
            "HowToPlay.HowToPlayPanel", "key Escape", "run 0.1");
        Assert.Equal("AboutPanel CreditsPanel ErrorPanel AdPanel MissionsPanel UpgradePanel ControlsPanel HowToPlayPanel", Panels());
        Do("back", "HowToPlay.ReturnToMainPanel", "key Escape", "run 0.1");
        Assert.Equal("MainPanel ExitPanel", Panels());
        Do("CancelExit", "Exit");
        Assert.Equal(("MainPanel", true), (Panels(), Engine.quitRequested));
    }

    /// <summary>
    /// On the 1920-pixel-wide screen the two sides mirror each other: 1728 + 192 = 1440 + 480 = 384
    /// + 1536 = 1920.
    /// </summary>
    string Side() =>
        I("controlsPos") + ": " + string.Join(" ", new[] { "BulletButton", "MineButton", "Control" }.Select(n => p.Obj(n).transform.position.x));

    [Fact]
    public void M8_ControlsSideTogglesAndIsSaved()
    {
        // The reload shows that the saved side 1 is applied when the scene loads.
        Do("ControlsPanel", "FlipButtonsUI.ControlsPos", "scene 0", "ControlsPanel");
        Assert.Equal("1: 1728 1440 384", Side());
        Do("FlipButtonsUI.ControlsPos");
        Assert.Equal("0: 192 480 1536", Side());
    }

    [Fact]
    public void M9_PlayerNameIsSavedAndNamesTheLobbyPlayer()
    {
        Assert.Equal("NOOBIE", PlayerPrefs.GetString("PlayerName"));
        Do("NameController.NameChange Ace", "NameController.NameChanged Ace");
        Assert.Equal(("Ace", "Ace", true), (PlayerPrefs.GetString("PlayerName"), p.Text("ShowText"), p.Get<Text>("ShowText").enabled));
        Do("scene 0");
        Assert.Equal("Ace", p.Text("Placeholder"));
        Do("Multiplayer");
        Assert.Equal("Ace", p.Get<LobbyPlayer>("LobbyPlayer(Clone)").playerName);
    }

    [Fact]
    public void M10_PlayLoadsTheGameAfterTwoSeconds()
    {
        Assert.StartsWith("\"", p.Text("Quote"));
        p.Get<Text>("Quote").text = ""; // so the quote seen next is loading's
        // At 1.9 s loading has begun but no scene has loaded; 0.2 s more crosses two seconds and
        // loads scene 1.
        string said = Do("loadScene", "run 1.9");
        Assert.Equal((true, "Loading...", '"'),
            (p.Get<Animator>("MainPanel").GetBool("anim1"), p.Text("LoadingText"), p.Text("Quote")[0]));
        Assert.DoesNotContain("-- scene", said);
        Assert.Contains("-- scene 1 (Game) --", Do("run 0.2"));
        // Multiplayer loads the lobby within the same command run, with no wait.
        Assert.Contains("-- scene 2 (Lobby) --", Do("scene 0", "Multiplayer"));
    }

    [Fact]
    public void M11_LinksOpenTheirAddresses()
    {
        foreach (var (call, url) in new[] { ("MoreGames", "store.example/apps/more-games"), ("facebookCall", "social.example/game-page"),
            ("twitterCall", "microblog.example/game-page"), ("RateUsCall", "store.example/apps/details?id=com.example.game") })
            Assert.Equal("Open URL: https://" + url, Do(call).Trim());
    }
}
