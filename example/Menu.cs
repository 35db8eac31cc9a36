/*
 * Builds the main menu: a camera with music, and a canvas whose MainPanel holds the score labels,
 * quote, play button, a five-plane carousel and the name input. The about, credits, error, exit,
 * ad, missions, upgrade, controls and how-to-play panels sit beside it on the canvas, all
 * inactive. Most elements are stored on the one LoadSceneOnClick component. NameController,
 * FlipButtonsUI, quotesController and HowToPlay get their own elements instead.
 */
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>Scene 0: the main menu as a fresh start shows it.</summary>
    static void BuildMenu()
    {
        GameObject camera = Obj("Main Camera", tag: "MainCamera", z: -10);
        // The music source is added switched off, on the same camera as MusicController.
        Add<AudioSource>(camera, a => a.enabled = false);
        Add<MusicController>(camera);

        GameObject canvas = Ui("Canvas", null);
        GameObject main = Ui("MainPanel", canvas);
        Add<Animator>(main);
        // The menu script lives on the canvas, not on MainPanel, which carries the Animator.
        var menu = canvas.AddComponent<LoadSceneOnClick>();
        menu.mainPanel = main;
        menu.highScore = Label("HighScore", main);
        menu.scoreStar = Label("Stars", main);
        menu.loadingText = Label("LoadingText", main);
        menu.quotes = Label("Quote", main);
        // The quote label and its script share one object, and the script is given that label's
        // own Text.
        Add<quotesController>(menu.quotes.gameObject, q => q.quotes = menu.quotes);
        menu.playBtn = Ui("PlayButton", main);
        menu.unlockButtonBig = Ui("UnlockButtonBig", main, false);
        menu.muteBtn = Ui("MuteButton", main, false);
        menu.musicOffBtn = Ui("MusicOffButton", main, false);
        GameObject carousel = Ui("Planes", main);
        // Each carousel entry is a UI image under Planes. All five start at the same spot, 1000
        // pixels above the carousel's origin.
        GameObject Plane(string name)
        {
            GameObject plane = Ui(name, carousel, y: 1000);
            Add<Image>(plane, i => i.sprite = Blank(name));
            return plane;
        }
        menu.redp = Plane("RedPlane");
        menu.bluep = Plane("BluePlane");
        menu.enemyp = Plane("EnemyPlane");
        menu.greenp = Plane("GreenPlane");
        menu.blackp = Plane("BlackPlane");

        GameObject name = Ui("NameInput", main);
        Add<NameController>(name, n =>
        {
            n.namePlaceholder = Label("Placeholder", name).gameObject;
            n.text = Label("Text", name).gameObject;
            n.showText = Label("ShowText", name).gameObject;
            // ShowText stays active but its Text is disabled, so the texts command skips it until
            // something enables it.
            n.showText.GetComponent<Text>().enabled = false;
        });

        menu.aboutPanel = Ui("AboutPanel", canvas, false);
        menu.creditsPanel = Ui("CreditsPanel", canvas, false);
        menu.errorPanel = Ui("ErrorPanel", canvas, false);
        menu.exitPanel = Ui("ExitPanel", canvas, false);

        menu.adPanel = Ui("AdPanel", canvas, false);
        menu.adsPanelText = Label("AdPanelText", menu.adPanel);
        menu.okAd = Ui("OkAd", menu.adPanel);
        menu.adBack = Ui("AdBack", menu.adPanel);

        menu.missionsPanel = Ui("MissionsPanel", canvas, false);
        menu.missionSetText = Label("MissionSet", menu.missionsPanel);
        menu.missionsPanelText1 = Label("Mission1", menu.missionsPanel);
        menu.missionsPanelText2 = Label("Mission2", menu.missionsPanel);
        menu.missionsPanelText3 = Label("Mission3", menu.missionsPanel);
        menu.check1 = Ui("Check1", menu.missionsPanel, false);
        menu.check2 = Ui("Check2", menu.missionsPanel, false);
        menu.check3 = Ui("Check3", menu.missionsPanel, false);
        menu.skip1 = Ui("Skip1", menu.missionsPanel);
        menu.skip2 = Ui("Skip2", menu.missionsPanel);
        menu.skip3 = Ui("Skip3", menu.missionsPanel);

        menu.upgradePanel = Ui("UpgradePanel", canvas, false);
        menu.upgradePanelText = Label("UpgradePanelText", menu.upgradePanel);
        menu.upgradePanelImage = Ui("UpgradePanelImage", menu.upgradePanel);
        Add<Image>(menu.upgradePanelImage);
        menu.unlockButton = Ui("UnlockButton", menu.upgradePanel);
        menu.up5 = Ui("Up5", menu.upgradePanel, false);
        menu.up7 = Ui("Up7", menu.upgradePanel, false);
        menu.up8 = Ui("Up8", menu.upgradePanel, false);
        menu.up9 = Ui("Up9", menu.upgradePanel, false);
        menu.up10 = Ui("Up10", menu.upgradePanel, false);
        menu.up11 = Ui("Up11", menu.upgradePanel, false);
        menu.up12 = Ui("Up12", menu.upgradePanel, false);

        menu.controlsPanel = Ui("ControlsPanel", canvas, false);
        Add<FlipButtonsUI>(menu.controlsPanel, f =>
        {
            // Positions are in screen pixels. The two buttons share the row at y 150, and the
            // control sits at x 1536, y 308.
            f.bulletButton = Ui("BulletButton", menu.controlsPanel, x: 192, y: 150);
            f.mineButton = Ui("MineButton", menu.controlsPanel, x: 480, y: 150);
            f.control = Ui("Control", menu.controlsPanel, x: 1536, y: 308);
        });

        // The how-to-play panel is created inside the callback and starts inactive.
        Add<HowToPlay>(canvas, h => h.howToPlayPanel = Ui("HowToPlayPanel", canvas, false));
    }
}
