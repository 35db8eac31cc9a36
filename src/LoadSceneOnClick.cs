/*
 * Drives the game's main menu: panels, audio toggles, a five-plane selection carousel, star-priced
 * plane unlocks, a mission list and rewarded-video rewards. All state lives in PlayerPrefs, so it
 * survives scene loads. Start rebuilds the screen from stored keys such as "set" (carousel
 * position), "select" (chosen plane), the "check*" unlock flags and "missionNumber". Public
 * methods are UI button handlers that change those keys and show or hide GameObjects. The `unlock`
 * field links the carousel to the upgrade panel and buy button. The `ad` field is set before a
 * rewarded video and read in HandleShowResult to pick the reward.
 */
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LoadSceneOnClick : MonoBehaviour
{
    /// <summary>
    /// Labels refreshed from PlayerPrefs; highScore and scoreStar show the raw float values with no
    /// formatting.
    /// </summary>
    public Text highScore;
    public Text scoreStar;
    public Text loadingText;
    public Text adsPanelText;
    public Text missionsPanelText1;
    public Text missionsPanelText2;
    public Text missionsPanelText3;
    public Text upgradePanelText;
    public Text quotes;
    public Text missionSetText;

    /// <summary>
    /// Panels and buttons switched with SetActive; mainPanel being active is what lets Escape open
    /// the exit dialog.
    /// </summary>
    public GameObject Aboutbtn, aboutPanel, mainPanel, creditsPanel, errorPanel, adPanel, okAd, adBack, playBtn, muteBtn, musicOffBtn;
    public GameObject missionsPanel, upgradePanel, unlockButton, upgradePanelImage, exitPanel, controlsPanel;
    /// <summary>
    /// Carousel plane images. The one shown sits at local y 190 and hidden ones are parked at y
    /// 1000, so only the two planes involved in a step are moved.
    /// </summary>
    public GameObject redp, blackp, bluep, enemyp, greenp;
    public GameObject check1, check2, check3;
    /// <summary>
    /// Upgrade indicators that DisableUp hides and the UpgradeButton* methods show in growing
    /// subsets per plane.
    /// </summary>
    public GameObject up5, up7, up8, up9, up10, up11, up12;
    public GameObject skip1, skip2, skip3, unlockButtonBig;
    
    /// <summary>
    /// unlock is the carousel index (1 red, 2 blue, 3 enemy, 4 green, 5 black) used to dispatch buy
    /// and upgrade calls; ad is the pending video reward code (1 to 3 skip a mission objective, 4
    /// grants stars).
    /// </summary>
    public int unlock, ad;



    // Use this for initialization
    void Start()
    {
        // Resets time scale so scaled waits such as WaitForSeconds in LoadByIndex actually elapse;
        // at 0 they would never finish.
        Time.timeScale = 1;
        // audio 1 means muted; the global listener volume is restored to silent on every menu
        // load.
        if(PlayerPrefs.GetInt("audio")==1)
        {
            AudioListener.volume = 0;
            muteBtn.SetActive(true);
        }
        // Only the button state is restored here; the camera AudioSource is switched only by
        // musicOn and musicOff.
        if (PlayerPrefs.GetInt("music") == 1)
        {
            musicOffBtn.SetActive(true);
        }
        // Restores the carousel. "set" is lowered by one and scrollRight steps it forward again,
        // which reshows that plane. Example: stored 3 becomes 2, and scrollRight's set==2 branch
        // shows greenp, sets unlock to 4 and writes 3 back.
        if(PlayerPrefs.GetFloat("set")!=0)
        {
            PlayerPrefs.SetFloat("set", PlayerPrefs.GetFloat("set") - 1);
            scrollRight();
        }
        else
        {
            // With "set" at 0, which is also the default on first run, the red plane is selected
            // and shown.
            PlayerPrefs.SetFloat("select", 1);
            redp.GetComponent<RectTransform>().localPosition = new Vector3(0, 190, 0);
        }
        // If any of the four unlock flags is 1, unlockButton starts hidden; the UpgradeButton*
        // methods turn it back on per plane.
        if (PlayerPrefs.GetFloat("checkGreen") == 1)
        {
            unlockButton.SetActive(false);
        }
        if (PlayerPrefs.GetFloat("checkBlue") == 1)
        {
            unlockButton.SetActive(false);
        }
        if (PlayerPrefs.GetFloat("checkBlack") == 1)
        {
            unlockButton.SetActive(false);
        }
        if (PlayerPrefs.GetFloat("checkEnemy") == 1)
        {
            unlockButton.SetActive(false);
        }
        // GetFloat returns 0 for missing keys, so a fresh install shows 0 for both values.
        highScore.text = "" + PlayerPrefs.GetFloat("Highscore");
        scoreStar.text = "" + PlayerPrefs.GetFloat("scoreStar");
    }

    public void MoreGames()
    {
        Application.OpenURL("https://store.example/apps/more-games");
    }

    //Load game 
    public void loadScene()
    {
        // Starts the panel's exit animation, then the coroutine does the actual load.
        mainPanel.GetComponent<Animator>().SetBool("anim1", true);
        StartCoroutine(LoadByIndex());
    }

    /// <summary>
    /// Shows the loading text and a random quote, holds them for two seconds, then loads build
    /// index 1.
    /// </summary>
    System.Collections.IEnumerator LoadByIndex()
    {
        loadingText.text = "Loading...";
        Quotes();
        yield return new WaitForSeconds(2);
        SceneManager.LoadScene(1);
    }

    // Update is called once per frame
    void Update()
    {
        // Escape opens the exit dialog only from the main panel; on other panels it does nothing.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // MAIN MENU
            if (mainPanel.activeInHierarchy)
            {
                ShowExitDialog();
            }
        }
    }
    void ShowExitDialog()
    {
        exitPanel.SetActive(true);
    }
    public void Exit()
    {
        Application.Quit();
    }
    public void CancelExit()
    {
        exitPanel.SetActive(false);
    }
    /// <summary>
    /// Buys the green plane for 5000 stars. It deducts the price, persists checkGreen, selects
    /// plane 2 and reports the achievement at full progress. Example: 6200 stars leaves 1200; 4999
    /// stars opens the error panel and changes nothing.
    /// </summary>
    public void PlaneGreen()
    {
        if (PlayerPrefs.GetFloat("scoreStar") >= 5000)
        {
            PlayerPrefs.SetFloat("scoreStar", PlayerPrefs.GetFloat("scoreStar") - 5000);
            scoreStar.text = "" + PlayerPrefs.GetFloat("scoreStar");
            PlayerPrefs.SetFloat("checkGreen", 1);
            unlockButton.SetActive(false);
            unlockButtonBig.SetActive(false);
            playBtn.SetActive(true);
            PlayerPrefs.SetFloat("select", 2);
            // The callback only logs whether Play Games accepted the report; a failed report
            // leaves the local unlock in place.
            PlayGamesPlatform.Instance.ReportProgress("ACHIEVEMENT_ID_PLANE_GREEN", 100.0, (bool success) => { Debug.Log("(Lollygagger) Welcome Unlock: " + success); });
        }
        else
        {
            spawnError();
        }
    }

    /// <summary>
    /// Same purchase flow as PlaneGreen for the enemy plane: price 2000, flag checkEnemy, select
    /// value 3.
    /// </summary>
    public void PlaneEnemy()
    {
        if (PlayerPrefs.GetFloat("scoreStar") >= 2000)
        {
            PlayerPrefs.SetFloat("scoreStar", PlayerPrefs.GetFloat("scoreStar") - 2000);
            scoreStar.text = "" + PlayerPrefs.GetFloat("scoreStar");
            PlayerPrefs.SetFloat("checkEnemy", 1);
            unlockButton.SetActive(false);
            unlockButtonBig.SetActive(false);
            playBtn.SetActive(true);
            PlayerPrefs.SetFloat("select", 3);
            PlayGamesPlatform.Instance.ReportProgress("ACHIEVEMENT_ID_PLANE_ENEMY", 100.0, (bool success) => { Debug.Log("(Lollygagger) Welcome Unlock: " + success); });
        }
        else
        {
            spawnError();
        }
    }

    /// <summary>
    /// Same purchase flow for the black plane: price 8000, flag checkBlack, select value 4.
    /// </summary>
    public void PlaneBlack()
    {
        if (PlayerPrefs.GetFloat("scoreStar") >= 8000)
        {
            PlayerPrefs.SetFloat("scoreStar", PlayerPrefs.GetFloat("scoreStar") - 8000);
            scoreStar.text = "" + PlayerPrefs.GetFloat("scoreStar");
            PlayerPrefs.SetFloat("checkBlack", 1);
            unlockButtonBig.SetActive(false);
            unlockButton.SetActive(false);
            playBtn.SetActive(true);
            PlayerPrefs.SetFloat("select", 4);
            PlayGamesPlatform.Instance.ReportProgress("ACHIEVEMENT_ID_PLANE_BLACK", 100.0, (bool success) => { Debug.Log("(Lollygagger) Welcome Unlock: " + success); });
        }
        else
        {
            spawnError();
        }
    }

    /// <summary>
    /// Same purchase flow for the blue plane: price 1000, flag checkBlue, select value 5. Example:
    /// 1200 stars leaves 200.
    /// </summary>
    public void PlaneBlue()
    {
        if (PlayerPrefs.GetFloat("scoreStar") >= 1000)
        {
            PlayerPrefs.SetFloat("scoreStar", PlayerPrefs.GetFloat("scoreStar") - 1000);
            scoreStar.text = "" + PlayerPrefs.GetFloat("scoreStar");
            PlayerPrefs.SetFloat("checkBlue", 1);
            unlockButton.SetActive(false);
            unlockButtonBig.SetActive(false);
            playBtn.SetActive(true);
            PlayerPrefs.SetFloat("select", 5);
            PlayGamesPlatform.Instance.ReportProgress("ACHIEVEMENT_ID_PLANE_BLUE", 100.0, (bool success) => { Debug.Log("(Lollygagger) Welcome Unlock: " + success); });
        }
        else
        {
            spawnError();
        }
    }

    /// <summary>
    /// Shown whenever a purchase lacks stars; AdBack or back closes it.
    /// </summary>
    public void spawnError()
    {
        errorPanel.SetActive(true);
    }

    /// <summary>
    /// Swaps to the missions panel and fills it in from the stored mission state.
    /// </summary>
    public void missionButton()
    {
        missionsPanel.SetActive(true);
        mainPanel.SetActive(false);

        missionsMenu();
    }

    public void missionsMenu()
    {
        // Mission numbers are stored from 0 and shown from 1, so a stored 3 displays "Mission 4".
        missionSetText.text = "Mission " + (PlayerPrefs.GetInt("missionNumber") + 1);
        // These blocks only mark finished objectives; they never clear a check or restore a skip
        // button. HandleShowResult does that itself when a mission set is finished.
        if (PlayerPrefs.GetInt("Obj1") == 1)
        {
            check1.SetActive(true);
            skip1.SetActive(false);
        }
        if (PlayerPrefs.GetInt("Obj2") == 1)
        {
            check2.SetActive(true);
            skip2.SetActive(false);
        }
        if (PlayerPrefs.GetInt("Obj3") == 1)
        {
            check3.SetActive(true);
            skip3.SetActive(false);
        }
        // Stored values 0 to 9 pick the three objective texts. 10 is the finished state, and any
        // other value leaves the labels unchanged.
        switch (PlayerPrefs.GetInt("missionNumber"))
        {
            case 0:
                {
                    missionsPanelText1.text = "Collect 3 stars.";
                    missionsPanelText2.text = "Destroy 3 planes.";
                    missionsPanelText3.text = "Survive for 30 seconds.";
                    break;
                }
            case 1:
                {
                    missionsPanelText1.text = "Destroy 2 planes using bullets.";
                    missionsPanelText2.text = "Collect 3 powerups.";
                    missionsPanelText3.text = "Collide 2 missiles 1 times.";
                    break;
                }
            case 2:
                {
                    missionsPanelText1.text = "Destroy a plane with enemy missiles.";
                    missionsPanelText2.text = "Destroy 2 planes with guided missiles.";
                    missionsPanelText3.text = "Survive for 40 secs without firing.";
                    break;
                }
            case 3:
                {
                    missionsPanelText1.text = "Destroy 2 planes with enemy missiles.";
                    missionsPanelText2.text = "Collect 5 powerups.";
                    missionsPanelText3.text = "Destroy a plane using mine.";
                    break;
                }
            case 4:
                {
                    missionsPanelText1.text = "Destroy 2 planes with rockets.";
                    missionsPanelText2.text = "Survive for 60 seconds without firing.";
                    missionsPanelText3.text = "Destroy 4 planes with bullets.";
                    break;
                }
            case 5:
                {
                    missionsPanelText1.text = "Destroy 3 missiles using mines.";
                    missionsPanelText2.text = "Collide 2 missiles 2 times.";
                    missionsPanelText3.text = "Do not get hit before 30 seconds.";
                    break;
                }
            case 6:
                {
                    missionsPanelText1.text = "Survive for 80 seconds.";
                    missionsPanelText2.text = "Destroy a plane using shield.";
                    missionsPanelText3.text = "Destroy 2 planes using mines.";
                    break;
                }
            case 7:
                {
                    missionsPanelText1.text = "Survive after getting hit by 2 missiles.";
                    missionsPanelText2.text = "Destroy 3 planes using rockets.";
                    missionsPanelText3.text = "Destroy 6 planes using bullets.";
                    break;
                }
            case 8:
                {
                    missionsPanelText1.text = "Survive for 100 seconds.";
                    missionsPanelText2.text = "Collide 2 missiles 8 times.";
                    missionsPanelText3.text = "Destroy 3 enemy planes using mines.";
                    break;
                }
            case 9:
                {
                    missionsPanelText1.text = "Do not get hit before 50 seconds.";
                    missionsPanelText2.text = "Destroy 8 planes using bullets.";
                    missionsPanelText3.text = "Survive for 120 seconds.";
                    break;
                }
            // Reached after HandleShowResult advances past mission 9; it overrides the "Mission
            // 11" heading set above.
            case 10:
                {
                    missionSetText.text = "Congrats!";
                    missionsPanelText1.text = "All Missions Complete";
                    missionsPanelText2.text = "All Missions Complete";
                    missionsPanelText3.text = "All Missions Complete";
                    break;
                }

        }
    }

    public void Credits()
    {
        creditsPanel.SetActive(true);
        mainPanel.SetActive(false);
    }
    public void about()
    {
        aboutPanel.SetActive(true);
        mainPanel.SetActive(false);
    }

    /// <summary>
    /// Loads build index 2 at once, with no animation or loading delay.
    /// </summary>
    public void Multiplayer()
    {
        SceneManager.LoadScene(2);
    }
    public void ControlsPanel()
    {
        controlsPanel.SetActive(true);
        mainPanel.SetActive(false);
        // Requires a FlipButtonsUI component on controlsPanel; Flip runs each time the panel
        // opens.
        controlsPanel.GetComponent<FlipButtonsUI>().Flip();
    }

    /// <summary>
    /// Shared return handler that closes every overlay panel and shows the main panel, so any
    /// panel's back button can use it.
    /// </summary>
    public void back()
    {
        aboutPanel.SetActive(false);
        creditsPanel.SetActive(false);
        errorPanel.SetActive(false);
        controlsPanel.SetActive(false);
        mainPanel.SetActive(true);
        adPanel.SetActive(false);
        missionsPanel.SetActive(false);
        upgradePanel.SetActive(false);
    }

    /// <summary>
    /// Moves the carousel one plane forward in the order red, blue, enemy, green, black. It
    /// persists "set" and shows the play button only if that plane is unlocked, otherwise the big
    /// unlock button. At set 4 no branch matches and nothing changes.
    /// </summary>
    public void scrollRight()
    {
        // Each branch reads "set" once and then overwrites it, so the else-if chain makes each
        // call take exactly one step.
        if (PlayerPrefs.GetFloat("set") == 0)
        {
            redp.GetComponent<RectTransform>().localPosition = new Vector3(0, 1000, 0);
            bluep.GetComponent<RectTransform>().localPosition = new Vector3(0, 190, 0);
            // Keeps unlock in step with the plane now shown so UnlockButton and
            // UnlockButtonBigFunction act on it.
            unlock = 2;
            PlayerPrefs.SetFloat("set", 1);
            playBtn.SetActive(false);
            unlockButtonBig.SetActive(true);
            // "select" changes only for unlocked planes, so a locked plane leaves the earlier
            // selection stored while its play button is hidden.
            if (PlayerPrefs.GetFloat("checkBlue") == 1)
            {
                PlayerPrefs.SetFloat("select", 5);
                playBtn.SetActive(true);
                unlockButtonBig.SetActive(false);
            }
        }
        else if (PlayerPrefs.GetFloat("set") == 1)
        {
            bluep.GetComponent<RectTransform>().localPosition = new Vector3(0, 1000, 0);
            enemyp.GetComponent<RectTransform>().localPosition = new Vector3(0, 190, 0);
            unlock = 3;
            PlayerPrefs.SetFloat("set", 2);
            playBtn.SetActive(false);
            unlockButtonBig.SetActive(true);
            if (PlayerPrefs.GetFloat("checkEnemy") == 1)
            {
                PlayerPrefs.SetFloat("select", 3);
                playBtn.SetActive(true);
                unlockButtonBig.SetActive(false);
            }
        }
        else if (PlayerPrefs.GetFloat("set") == 2)
        {
            enemyp.GetComponent<RectTransform>().localPosition = new Vector3(0, 1000, 0);
            greenp.GetComponent<RectTransform>().localPosition = new Vector3(0, 190, 0);
            unlock = 4;
            PlayerPrefs.SetFloat("set", 3);
            playBtn.SetActive(false);
            unlockButtonBig.SetActive(true);
            if (PlayerPrefs.GetFloat("checkGreen") == 1)
            {
                unlockButtonBig.SetActive(false);
                PlayerPrefs.SetFloat("select", 2);
                playBtn.SetActive(true);
            }
        }
        else if (PlayerPrefs.GetFloat("set") == 3)
        {
            greenp.GetComponent<RectTransform>().localPosition = new Vector3(0, 1000, 0);
            blackp.GetComponent<RectTransform>().localPosition = new Vector3(0, 190, 0);
            unlock = 5;
            PlayerPrefs.SetFloat("set", 4);
            playBtn.SetActive(false);
            unlockButtonBig.SetActive(true);
            if (PlayerPrefs.GetFloat("checkBlack") == 1)
            {
                unlockButtonBig.SetActive(false);
                PlayerPrefs.SetFloat("select", 4);
                playBtn.SetActive(true);
            }
        }
    }
    /// <summary>
    /// Mirror of scrollRight, moving one plane back; at set 0 nothing happens.
    /// </summary>
    public void scrollLeft()
    {
        if (PlayerPrefs.GetFloat("set") == 1)
        {
            bluep.GetComponent<RectTransform>().localPosition = new Vector3(0, 1000, 0);
            redp.GetComponent<RectTransform>().localPosition = new Vector3(0, 190, 0);
            unlock = 1;
            PlayerPrefs.SetFloat("set", 0);
            // Red needs no unlock, so stepping back to it always selects plane 1 and shows play.
            unlockButtonBig.SetActive(false);
            PlayerPrefs.SetFloat("select", 1);
            playBtn.SetActive(true);
        }
        else if (PlayerPrefs.GetFloat("set") == 2)
        {
            enemyp.GetComponent<RectTransform>().localPosition = new Vector3(0, 1000, 0);
            bluep.GetComponent<RectTransform>().localPosition = new Vector3(0, 190, 0);
            unlock = 2;
            PlayerPrefs.SetFloat("set", 1);
            playBtn.SetActive(false);
            unlockButtonBig.SetActive(true);
            if (PlayerPrefs.GetFloat("checkBlue") == 1)
            {
                unlockButtonBig.SetActive(false);
                PlayerPrefs.SetFloat("select", 5);
                playBtn.SetActive(true);
            }
        }
        else if (PlayerPrefs.GetFloat("set") == 3)
        {
            greenp.GetComponent<RectTransform>().localPosition = new Vector3(0, 1000, 0);
            enemyp.GetComponent<RectTransform>().localPosition = new Vector3(0, 190, 0);
            unlock = 3;
            PlayerPrefs.SetFloat("set", 2);
            playBtn.SetActive(false);
            unlockButtonBig.SetActive(true);
            if (PlayerPrefs.GetFloat("checkEnemy") == 1)
            {
                unlockButtonBig.SetActive(false);
                PlayerPrefs.SetFloat("select", 3);
                playBtn.SetActive(true);
            }
        }
        else if (PlayerPrefs.GetFloat("set") == 4)
        {
            blackp.GetComponent<RectTransform>().localPosition = new Vector3(0, 1000, 0);
            greenp.GetComponent<RectTransform>().localPosition = new Vector3(0, 190, 0);
            unlock = 4;
            PlayerPrefs.SetFloat("set", 3);
            playBtn.SetActive(false);
            unlockButtonBig.SetActive(true);
            if (PlayerPrefs.GetFloat("checkGreen") == 1)
            {
                PlayerPrefs.SetFloat("select", 2);
                playBtn.SetActive(true);
                unlockButtonBig.SetActive(false);
            }
        }
    }

    public void facebookCall()
    {
        Application.OpenURL("https://social.example/game-page");
    }
    public void twitterCall()
    {
        Application.OpenURL("https://microblog.example/game-page");
    }
    public void RateUsCall()
    {
        Application.OpenURL("https://store.example/apps/details?id=com.example.game");
    }



    //Ads
    public void ShowAdsPanelForStars()
    {
        // Prepares the star reward: code 4 tells HandleShowResult to add 500 stars, and okAd is
        // shown in place of the back button.
        adPanel.SetActive(true);
        adsPanelText.text = "You will get 500 stars after\n watching full video";
        adBack.SetActive(false);
        okAd.SetActive(true);
        ad = 4;
    }
    /// <summary>
    /// The three mission variants differ only in code 1, 2 or 3, which HandleShowResult maps to
    /// objective flags Obj1, Obj2 and Obj3.
    /// </summary>
    public void ShowAdsPanelForMission1()
    {
        adPanel.SetActive(true);
        adsPanelText.text = "Mission will be skipped after\n watching full video";
        adBack.SetActive(false);
        okAd.SetActive(true);
        ad = 1;
    }
    public void ShowAdsPanelForMission2()
    {
        adPanel.SetActive(true);
        adsPanelText.text = "Mission will be skipped after\n watching full video";
        adBack.SetActive(false);
        okAd.SetActive(true);
        ad = 2;
    }
    public void ShowAdsPanelForMission3()
    {
        adPanel.SetActive(true);
        adsPanelText.text = "Mission will be skipped after\n watching full video";
        adBack.SetActive(false);
        okAd.SetActive(true);
        ad = 3;
    }
    /// <summary>
    /// Plays the "rewardedVideo" placement with HandleShowResult as its callback. When no video is
    /// ready it reuses the ad panel for a message and shows only the back button; `ad` keeps its
    /// value either way.
    /// </summary>
    public void ShowRewardedAd()
    {
        if (!Advertisement.IsReady("rewardedVideo"))
        {
            adPanel.SetActive(true);
            adsPanelText.text = "Video is not ready yet.\nPlease try after some time\nand make sure that you are\nconnected to internet";
            adBack.SetActive(true);
            okAd.SetActive(false);
            return;
        }

        var options = new ShowOptions { resultCallback = HandleShowResult };
        Advertisement.Show("rewardedVideo", options);
    }
    /// <summary>
    /// Grants the reward chosen by `ad` only when the video finished; Failed and Skipped return
    /// without changes.
    /// </summary>
    void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:

                // Example: 300 stars become 800, and the label is refreshed from the stored value.
                if (ad == 4)
                {
                    PlayerPrefs.SetFloat("scoreStar", 500 + PlayerPrefs.GetFloat("scoreStar"));
                    scoreStar.text = "" + PlayerPrefs.GetFloat("scoreStar");
                    adPanel.SetActive(true);
                    adsPanelText.text = "Congrats,\nyou got 500 stars";
                    adBack.SetActive(true);
                    okAd.SetActive(false);
                }
                // Marks the objective done, then missionsMenu shows its check and hides its skip
                // button.
                if (ad == 1)
                {
                    PlayerPrefs.SetInt("Obj1", 1);
                    missionsMenu();
                    adPanel.SetActive(true);
                    adsPanelText.text = "Congrats,\nMission 1 was skipped";
                    adBack.SetActive(true);
                    okAd.SetActive(false);
                }
                if (ad == 2)
                {
                    PlayerPrefs.SetInt("Obj2", 1);
                    missionsMenu();
                    adPanel.SetActive(true);
                    adsPanelText.text = "Congrats,\nMission 2 was skipped";
                    adBack.SetActive(true);
                    okAd.SetActive(false);
                }
                if (ad == 3)
                {
                    PlayerPrefs.SetInt("Obj3", 1);
                    missionsMenu();
                    adPanel.SetActive(true);
                    adsPanelText.text = "Congrats,\nMission 3 was skipped";
                    adBack.SetActive(true);
                    okAd.SetActive(false);
                }
                // Runs after any finished video, whatever `ad` was. When all three objectives are
                // done it clears them and advances missionNumber by one.
                if(PlayerPrefs.GetInt("Obj1")==1 && PlayerPrefs.GetInt("Obj2") == 1 && PlayerPrefs.GetInt("Obj3") == 1)
                {
                    // Flags and checks are cleared before missionsMenu runs again, because
                    // missionsMenu can only turn checks on.
                    PlayerPrefs.SetInt("Obj1", 0);
                    PlayerPrefs.SetInt("Obj2", 0);
                    PlayerPrefs.SetInt("Obj3", 0);
                    check1.SetActive(false);
                    check2.SetActive(false);
                    check3.SetActive(false);
                    // Each case moves 0..9 to the next number and reports that mission's
                    // achievement. At 10 there is no case, so the number stays at 10.
                    switch (PlayerPrefs.GetInt("missionNumber"))
                    {
                        case 0:
                            {
                                PlayerPrefs.SetInt("missionNumber",1);
                                PlayGamesPlatform.Instance.ReportProgress("ACHIEVEMENT_ID_MISSION_1", 100.0, (bool success) => { Debug.Log("(Lollygagger) Welcome Unlock: " + success); });
                                break;
                            }
                        case 1:
                            {
                                PlayerPrefs.SetInt("missionNumber",2);
                                PlayGamesPlatform.Instance.ReportProgress("ACHIEVEMENT_ID_MISSION_2", 100.0, (bool success) => { Debug.Log("(Lollygagger) Welcome Unlock: " + success); });
                                break;
                            }
                        case 2:
                            {
                                PlayerPrefs.SetInt("missionNumber",3);
                                PlayGamesPlatform.Instance.ReportProgress("ACHIEVEMENT_ID_MISSION_3", 100.0, (bool success) => { Debug.Log("(Lollygagger) Welcome Unlock: " + success); });
                                break;
                            }
                        case 3:
                            {
                                PlayerPrefs.SetInt("missionNumber",4);
                                PlayGamesPlatform.Instance.ReportProgress("ACHIEVEMENT_ID_MISSION_4", 100.0, (bool success) => { Debug.Log("(Lollygagger) Welcome Unlock: " + success); });
                                break;
                            }
                        case 4:
                            {
                                PlayerPrefs.SetInt("missionNumber",5);
                                PlayGamesPlatform.Instance.ReportProgress("ACHIEVEMENT_ID_MISSION_5", 100.0, (bool success) => { Debug.Log("(Lollygagger) Welcome Unlock: " + success); });
                                break;
                            }
                        case 5:
                            {
                                PlayerPrefs.SetInt("missionNumber",6);
                                PlayGamesPlatform.Instance.ReportProgress("ACHIEVEMENT_ID_MISSION_6", 100.0, (bool success) => { Debug.Log("(Lollygagger) Welcome Unlock: " + success); });
                                break;
                            }
                        case 6:
                            {
                                PlayerPrefs.SetInt("missionNumber",7);
                                PlayGamesPlatform.Instance.ReportProgress("ACHIEVEMENT_ID_MISSION_7", 100.0, (bool success) => { Debug.Log("(Lollygagger) Welcome Unlock: " + success); });
                                break;
                            }
                        case 7:
                            {
                                PlayerPrefs.SetInt("missionNumber",8);
                                PlayGamesPlatform.Instance.ReportProgress("ACHIEVEMENT_ID_MISSION_8", 100.0, (bool success) => { Debug.Log("(Lollygagger) Welcome Unlock: " + success); });
                                break;
                            }
                        case 8:
                            {
                                PlayerPrefs.SetInt("missionNumber",9);
                                PlayGamesPlatform.Instance.ReportProgress("ACHIEVEMENT_ID_MISSION_9", 100.0, (bool success) => { Debug.Log("(Lollygagger) Welcome Unlock: " + success); });
                                break;
                            }
                        case 9:
                            {
                                PlayerPrefs.SetInt("missionNumber",10);
                                PlayGamesPlatform.Instance.ReportProgress("ACHIEVEMENT_ID_MISSION_10", 100.0, (bool success) => { Debug.Log("(Lollygagger) Welcome Unlock: " + success); });
                                break;
                            }

                    }
                    // Redraws the panel for the new mission number, then restores all skip
                    // buttons, which missionsMenu never re-enables.
                    missionsMenu();
                    skip1.SetActive(true);
                    skip2.SetActive(true);
                    skip3.SetActive(true);
                }

                break;
            // Nothing is granted and the panel stays as ShowAdsPanelFor* left it.
            case ShowResult.Failed:
                break;
            case ShowResult.Skipped:
                break;

        }
    }

    /// <summary>
    /// Closes only the ad and error overlays, so whatever panel is underneath, such as missions,
    /// stays visible.
    /// </summary>
    public void AdBack()
    {
        adPanel.SetActive(false);
        errorPanel.SetActive(false);
    }
    

    /// <summary>
    /// Silences all audio through the global listener and persists audio = 1 so Start applies it
    /// again next time.
    /// </summary>
    public void muteAudio()
    {
        AudioListener.volume = 0F;
        PlayerPrefs.SetInt("audio", 1);
        muteBtn.SetActive(true);
    }
    public void unmuteAudio()
    {
        AudioListener.volume = 1F;
        PlayerPrefs.SetInt("audio", 0);
        muteBtn.SetActive(false);
    }

    public void musicOn()
    {
        PlayerPrefs.SetInt("music", 0);
        // Looks the camera up by name on each call; the scene needs an object named "Main Camera"
        // with an AudioSource.
        GameObject.Find("Main Camera").GetComponent<AudioSource>().enabled = true;
        musicOffBtn.SetActive(false);
    }
    /// <summary>
    /// music = 1 is the stored off state that Start reads to show musicOffBtn.
    /// </summary>
    public void musicOff()
    {
        PlayerPrefs.SetInt("music", 1);
        GameObject.Find("Main Camera").GetComponent<AudioSource>().enabled = false;
        musicOffBtn.SetActive(true);
    }

    /// <summary>
    /// Red needs no unlock, so the panel shows "Unlocked" with no buy button and no upgrade
    /// indicators.
    /// </summary>
    public void UpgradeButtonRed()
    {
        upgradePanelImage.GetComponent<Image>().sprite = redp.GetComponent<Image>().sprite;
        unlockButton.SetActive(false);
        upgradePanelText.text = "Unlocked";
        unlock = 1;
        // DisableUp must run before the panel opens so indicators left by an earlier plane do not
        // carry over.
        DisableUp();
        upgradePanel.SetActive(true);
    }
    /// <summary>
    /// Shows the blue plane's price unless checkBlue is 1, then shows a single upgrade indicator.
    /// DisableUp runs before the indicators are enabled; the reverse order would hide them again.
    /// </summary>
    public void UpgradeButtonBlue()
    {
        upgradePanelImage.GetComponent<Image>().sprite = bluep.GetComponent<Image>().sprite;
        unlockButton.SetActive(true);
        upgradePanelText.text = "Unlock this airplane for 1000 stars";
        if (PlayerPrefs.GetFloat("checkBlue") == 1)
        {
            unlockButton.SetActive(false);
            upgradePanelText.text = "Unlocked";
        }
        unlock = 2;
        DisableUp();
        upgradePanel.SetActive(true);
        up5.SetActive(true);
    }
    /// <summary>
    /// Enemy plane shows price 2000 unless unlocked, and four indicators (5, 7, 8, 10).
    /// </summary>
    public void UpgradeButtonEnemy()
    {
        upgradePanelImage.GetComponent<Image>().sprite = enemyp.GetComponent<Image>().sprite;
        unlockButton.SetActive(true);
        upgradePanelText.text = "Unlock this airplane for 2000 stars";
        if (PlayerPrefs.GetFloat("checkEnemy") == 1)
        {
            unlockButton.SetActive(false);
            upgradePanelText.text = "Unlocked";
        }
        unlock = 3;
        DisableUp();
        upgradePanel.SetActive(true);
        up5.SetActive(true);
        up7.SetActive(true);
        up8.SetActive(true);
        up10.SetActive(true);
    }
    /// <summary>
    /// Green plane shows price 5000 unless unlocked, and adds indicator 9 to the enemy set.
    /// </summary>
    public void UpgradeButtonGreen()
    {
        upgradePanelImage.GetComponent<Image>().sprite = greenp.GetComponent<Image>().sprite;
        unlockButton.SetActive(true);
        upgradePanelText.text = "Unlock this airplane for 5000 stars";
        if (PlayerPrefs.GetFloat("checkGreen") == 1)
        {
            unlockButton.SetActive(false);
            upgradePanelText.text = "Unlocked";
        }
        unlock = 4;
        DisableUp();
        upgradePanel.SetActive(true);
        up5.SetActive(true);
        up7.SetActive(true);
        up8.SetActive(true);
        up9.SetActive(true);
        up10.SetActive(true);
    }
    /// <summary>
    /// Black plane shows price 8000 unless unlocked, and shows all seven indicators.
    /// </summary>
    public void UpgradeButtonBlack()
    {
        upgradePanelImage.GetComponent<Image>().sprite = blackp.GetComponent<Image>().sprite;
        unlockButton.SetActive(true);
        upgradePanelText.text = "Unlock this airplane for 8000 stars";
        if (PlayerPrefs.GetFloat("checkBlack") == 1)
        {
            unlockButton.SetActive(false);
            upgradePanelText.text = "Unlocked";
        }
        unlock = 5;
        DisableUp();
        upgradePanel.SetActive(true);
        up5.SetActive(true);
        up7.SetActive(true);
        up8.SetActive(true);
        up9.SetActive(true);
        up10.SetActive(true);
        up11.SetActive(true);
        up12.SetActive(true);
    }
    /// <summary>
    /// Resets every upgrade indicator; each UpgradeButton* method calls it before enabling its own
    /// subset.
    /// </summary>
    void DisableUp()
    {
        up5.SetActive(false);
        up7.SetActive(false);
        up8.SetActive(false);
        up9.SetActive(false);
        up10.SetActive(false);
        up11.SetActive(false);
        up12.SetActive(false);
    }
    /// <summary>
    /// Buys the plane given by `unlock`; 1 (red) or any unset value does nothing. Price checks and
    /// error display happen in the Plane* methods.
    /// </summary>
    public void UnlockButton()
    {
        switch (unlock)
        {
            case 2:
                {
                    PlaneBlue();

                    break;
                }
            case 3:
                {
                    PlaneEnemy();
                    break;

                }
            case 4:
                {
                    PlaneGreen();

                    break;
                }
            case 5:
                {
                    PlaneBlack();
                    break;
                }
        }
    }

    /// <summary>
    /// Opens the upgrade panel for the plane currently in the carousel; red (1) has no case.
    /// </summary>
    public void UnlockButtonBigFunction()
    {
        switch (unlock)
        {
            case 2:
                {
                    UpgradeButtonBlue();

                    break;
                }
            case 3:
                {
                    UpgradeButtonEnemy();
                    break;

                }
            case 4:
                {
                    UpgradeButtonGreen();

                    break;
                }
            case 5:
                {
                    UpgradeButtonBlack();
                    break;
                }
        }
    }

    /// <summary>
    /// Picks one of 25 loading-screen texts at random.
    /// </summary>
    void Quotes()
    {
        // The int overload's upper bound is exclusive, so num is 0 to 24 and exactly one branch
        // below matches.
        int num = Random.Range(0, 25);
        if (num == 0)
        {
            quotes.text = "\"In war there is no prize for the runner-up.\"";
        }
        if (num == 1)
        {
            quotes.text = "\"Cost of a single F22 Raptor: $135 million\"";
        }
        if (num == 2)
        {
            quotes.text = "\"Death is nothing, but to live defeated and inglorious is to die daily.\"";
        }
        if (num == 3)
        {
            quotes.text = "\"He who fears being conquered is sure of defeat.\"";
        }
        if (num == 4)
        {
            quotes.text = "\"You must not fight too often with one enemy, or you will teach him all your art of war.\"";
        }
        if (num == 5)
        {
            quotes.text = "\"History will be kind to me for I intend to write it.\"\n";
        }
        if (num == 6)
        {
            quotes.text = "\"Our greatest glory is not in never failing, but in rising up every time we fail.\"";
        }
        if (num == 7)
        {
            quotes.text = "\"A hero is no braver than an ordinary man, but he is brave five minutes longer.\"";
        }
        if (num == 8)
        {
            quotes.text = "\"Better to fight for something than live for nothing.\"";
        }
        if (num == 9)
        {
            quotes.text = "\"Courage is fear holding on a minute longer.\"";
        }
        if (num == 10)
        {
            quotes.text = "\"Never interrupt your enemy when he is making a mistake.\"";
        }
        if (num == 11)
        {
            quotes.text = "\"All warfare is based on deception.\"";
        }
        if (num == 12)
        {
            quotes.text = "\"He conquers who endures.\"";
        }
        if (num == 13)
        {
            quotes.text = "\"Incoming fire has the right of way.\"";
        }
        if (num == 14)
        {
            quotes.text = "\"Cost of a single B2 Bomber: $2.2 Billion\"";
        }
        if (num == 15)
        {
            quotes.text = "\"Aim towards the Enemy.\"\n— Instruction printed on US Rocket Launcher";
        }
        if (num == 16)
        {
            quotes.text = "\"Aim towards the Enemy.\"\n— Instruction printed on US Rocket Launcher";
        }
        // Cases 15 and 16, and also 18 and 19, set the same text, so those two quotes come up
        // twice as often as each of the others.
        if (num == 17)
        {
            quotes.text = "\"Cost of a single Javelin Missile: $80,000\"";
        }
        if (num == 18)
        {
            quotes.text = "\"If the enemy is in range, so are you.\"";
        }
        if (num == 19)
        {
            quotes.text = "\"If the enemy is in range, so are you.\"";
        }
        if (num == 20)
        {
            quotes.text = "\"A leader leads by example, not by force.\"";
        }
        if (num == 21)
        {
            quotes.text = "\"Cost of a single Tomahawk cruise Missile: $900,000\"";
        }
        if (num == 22)
        {
            quotes.text = "\"If at first you don't succeed, call an air strike.\"";
        }
        if (num == 23)
        {
            quotes.text = "\"An eye for an eye makes the whole world blind.\"";
        }
        if (num == 24)
        {
            quotes.text = "\"A man who would not risk his life for something does not deserve to live.\"";
        }
        
    }
}
