/*
 * Runs a rewarded-video flow that either skips a mission or grants a respawn. A ShowAdsPanel
 * method opens the prompt and records in ad which reward to give; ShowRewardedAd then plays the
 * "rewardedVideo" placement, and HandleShowResult reads ad to decide what to grant once playback
 * finishes. A respawn reward reveals continueGameButton, whose ContinueGame handler hides the
 * panel and respawns the player. A ShowAdsPanel method has to run before the video so that ad
 * names the intended reward.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class AdsController : MonoBehaviour {

	public GameObject adPanel,adBack,okAd,player,continueGameButton,respawnPanel;
	public Text adsPanelText;
	/// <summary>
	/// Reward selector: 1 to 3 are missions and 4 is respawn. It stays 0 until a ShowAdsPanel
	/// method sets it, and a finished video with 0 grants nothing because no branch matches.
	/// </summary>
	int ad;

	public void ShowAdsPanelForMission1(){
		adPanel.SetActive (true);
		adsPanelText.text = "Mission will be skipped after\n watching full video";
		adBack.SetActive (false);
		okAd.SetActive (true);
		ad = 1;
	}

	public void ShowAdsPanelForMission2(){
		adPanel.SetActive (true);
		adsPanelText.text = "Mission will be skipped after\n watching full video";
		adBack.SetActive (false);
		okAd.SetActive (true);
		ad = 2;
	}

	public void ShowAdsPanelForMission3(){
		adPanel.SetActive (true);
		adsPanelText.text = "Mission will be skipped after\n watching full video";
		adBack.SetActive (false);
		okAd.SetActive (true);
		ad = 3;
	}

	public void ShowAdsPanelForRespawn(){
		respawnPanel.SetActive (false);
		adPanel.SetActive (true);
		adsPanelText.text = "You would be respawned after\n watching full video";
		adBack.SetActive (false);
		okAd.SetActive (true);
		ad = 4;
	}

	/// <summary>
	/// When the placement isn't ready, the same panel becomes an error notice with the back button
	/// shown and the OK button hidden, and no video starts.
	/// </summary>
	public void ShowRewardedAd()
	{
		if (Advertisement.IsReady("rewardedVideo"))
		{
			var options = new ShowOptions { resultCallback = HandleShowResult };
			Advertisement.Show("rewardedVideo", options);
		}else{
			adPanel.SetActive (true);
			adsPanelText.text = "Video is not ready yet.\nPlease try after some time\nand make sure that you are\nconnected to internet";
			adBack.SetActive (true);
			okAd.SetActive (false);
		}
	}

	private void HandleShowResult(ShowResult result)
	{
		switch (result)
		{
		// For a mission, a finished video sets that mission's PlayerPrefs flag to 1 and reports
		// the objective complete to the player controller. For respawn it hides both panel
		// buttons, so continueGameButton is the way to leave the panel.
		case ShowResult.Finished:
				if(ad==1){
					PlayerPrefs.SetInt ("Obj1", 1);
					adPanel.SetActive (true);
					adsPanelText.text = "Congrats,\nMission 1 was skipped";
					adBack.SetActive (true);
					okAd.SetActive (false);
					player.GetComponent<playerController> ().ObjectiveComplete ();

				}
				if(ad==2){
					PlayerPrefs.SetInt ("Obj2", 1);
					adPanel.SetActive (true);
					adsPanelText.text = "Congrats,\nMission 2 was skipped";
					adBack.SetActive (true);
					okAd.SetActive (false);
					player.GetComponent<playerController> ().ObjectiveComplete ();

				}
				if(ad==3){
					PlayerPrefs.SetInt ("Obj3", 1);
					adPanel.SetActive (true);
					adsPanelText.text = "Congrats,\nMission 3 was skipped";
					adBack.SetActive (true);
					okAd.SetActive (false);
					player.GetComponent<playerController> ().ObjectiveComplete ();

				}

				if(ad==4){
					adPanel.SetActive (true);
					adsPanelText.text = "Congrats,\nYou got another chance";
					adBack.SetActive (false);
					okAd.SetActive (false);
					continueGameButton.SetActive (true);
				}
		    break;
		// Skipped and failed results leave the panel and rewards as they were.
		case ShowResult.Skipped:
		    break;
		case ShowResult.Failed:
		    break;
		}
	}

	public void AdBack(){
		adPanel.SetActive (false);
	}

	public void ContinueGame(){
		continueGameButton.SetActive (false);
		adPanel.SetActive (false);
		player.GetComponent<playerController> ().RespawnPlane ();
	}
}
