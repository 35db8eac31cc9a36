using UnityEngine;
using UnityEngine.UI;
using System.Collections;

/// <summary>
/// Shows the current mission set and its three objectives, as playerController keeps them, for
/// showTime seconds: when a run starts, and again after the mission-complete banner.
/// </summary>
public class MissionsTextAtStart : MonoBehaviour {

	public GameObject missionsTextPanel;
	public Text missionSetText, objectiveText1, objectiveText2, objectiveText3;
	public float showTime;

	void Start () {
		ShowText ();
	}

	public void ShowText () {
		StartCoroutine (ShowForAWhile ());
	}

	IEnumerator ShowForAWhile () {
		// playerController writes the texts in its own Start, which may come after this one.
		yield return null;
		playerController player = GameObject.FindGameObjectWithTag ("Player").GetComponent<playerController> ();
		missionSetText.text = player.missionSetText.text;
		objectiveText1.text = player.pausePanelText1.text;
		objectiveText2.text = player.pausePanelText2.text;
		objectiveText3.text = player.pausePanelText3.text;
		missionsTextPanel.SetActive (true);
		yield return new WaitForSeconds (showTime);
		missionsTextPanel.SetActive (false);
	}
}
