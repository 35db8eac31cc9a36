/*
 * Runs the player's plane in a touch-steered shooter and drives its HUD, scoring and mission
 * progress. Start reads the saved plane choice, control layout and mission flags from PlayerPrefs.
 * Update turns a touch on the control's half of the screen into a target heading that the plane
 * turns toward and flies along. LateUpdate runs the timed mission checks and health regeneration.
 * OnTriggerEnter handles pickups and damage, using the health bar's x scale as the health value;
 * reaching zero leads through PlayerDeath and Delay to a respawn offer or GameOver. The objective
 * flags Obj1 to Obj3 and missionNumber are stored in PlayerPrefs, and ObjectiveComplete advances
 * the mission once all three are set.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
using GooglePlayGames;

public class playerController : MonoBehaviour
{
	/// <summary>
	/// Screen-space vector from the control's centre to the last steering touch. FireMissile
	/// normalizes it and uses it to offset new rockets, so rockets follow the last stick direction
	/// even while the plane is still turning.
	/// </summary>
	Vector2 direction = new Vector2(1,0);
	/// <summary>
	/// Target rotation built from the last steering touch. Update keeps turning the plane toward it
	/// after the finger lifts.
	/// </summary>
	Quaternion q;
	float angle1;
	public AudioClip starCollect, bulletHit;
	/// <summary>
	/// Ammo shared by rockets and mines. It is reset to 3 whenever either weapon is granted, so
	/// both buttons draw from this one count.
	/// </summary>
	public int fireCounter1 = 3;
	public float speed, startWait, rotSpeed;
	public GameObject sheild, control, InnerCircle, InnerStatic;
	public GameObject missile, missileGuided, mine, enemyPlane1, enemyPlane2;
	public GameObject panel, mineButton, fireButton, missileGuidedButton, pausePanel, pauseButton, BigExplosion;
	public GameObject muteBtn, unmuteBtn, bullet, bulletButton, healthBarInner, healthBarOuter;
	/// <summary>
	/// Speed bonus added to speed, set in Start from the chosen plane: 0 for plane 1, 0.5 for
	/// planes 2 and 3, 0.7 for plane 4, and 0 for plane 5 or any other value.
	/// </summary>
	float pSpeed;
	/// <summary>
	/// powerUpCounter, missileCollideCounter and missileHitCounter count events for mission
	/// objectives only. They start at zero each time the scene loads.
	/// </summary>
	public int powerUpCounter, missileCollideCounter, missileHitCounter;
	public Text scoreTextStar, scoreTextPlane, highScore, yourScore;
	public Text fireButtonText, bulletButtonText, timeText, mineButtonText, pausePanelText1, pausePanelText2, pausePanelText3;
	public Text missionSetText;
	/// <summary>
	/// Star and plane points kept separately. A star adds 5 and a plane adds 10; the time score is
	/// added only at death.
	/// </summary>
	int scoreStar, scorePlane;
	GameObject sheildFinder;
	public GameObject objectiveText, missionText, mainCamera;
	public GameObject check1, check2, check3, allFireButtons;
	public GameObject muteBtn1, unmuteBtn1;
	public GameObject skip1, skip2, skip3;
	public Sprite EnemyPlane, RedPlane, GreenPlane, BluePlane, BlackPlane;
	int r;
	/// <summary>
	/// Whole seconds survived, recorded in PlayerDeath and included in the final and high score.
	/// </summary>
	int scoreTime;
	/// <summary>
	/// fireCounter is the bullet ammo. healthTime is the time of the last regeneration step; the
	/// next step fires once level time passes healthTime plus 3.
	/// </summary>
	public int fireCounter, healthTime;
	/// <summary>
	/// spawnEnemyPlane makes the second enemy appear only once. noFire is cleared by every weapon
	/// method, even one pressed with no ammo. noHit is cleared by every damaging collision. The
	/// mission checks read the last two.
	/// </summary>
	bool spawnEnemyPlane = true, noFire = true, noHit = true;
	/// <summary>
	/// Incremented by EnemyDeathCounter1 and EnemyDeathCounter2 and read by EnemyDeath. Each is
	/// reset to zero when it reaches the target for the current mission.
	/// </summary>
	public int enemyDeathCounter1, enemyDeathCounter2;
	/// <summary>
	/// Saved plane choice read as a float and compared with the whole numbers 1 to 5 throughout
	/// damage and weapon code.
	/// </summary>
	float PlaneSelect;
	/// <summary>
	/// Alternates the gun side for planes 1 and 5 so that successive shots come from the upper and
	/// lower offsets in turn.
	/// </summary>
	bool switchFire;
	GameObject clone1, clone2, clone3;
	/// <summary>
	/// True when the control sits on the left. Update then accepts steering touches on the left
	/// half of the screen instead of the right.
	/// </summary>
	bool controlBool;
	/// <summary>
	/// Set in Start from the saved layout choice.
	/// </summary>
	Vector2 controlPos;
	public Transform flameEffect1, flameEffect2;


	public GameObject respawnPanel, adsPanel;
	/// <summary>
	/// Starts at zero on each scene load. Delay raises it when it shows the respawn panel, so the
	/// respawn offer appears at most once per run.
	/// </summary>
	byte respawnCount;
	/// <summary>
	/// Set on death and cleared on respawn. While it is set, Escape cannot open the pause panel.
	/// </summary>
	bool gameOverBool;

	/// <summary>
	/// Restores saved progress and the plane setup before play starts. MissionsText runs after the
	/// check marks are restored, and SelectPower picks the starting weapon button for the current
	/// mission.
	/// </summary>
	void Start () 
	{
		fireCounter1 = 3;
		// A saved flag of 1 means that objective was completed in an earlier run of the same
		// mission. Its tick is shown and its skip control is hidden.
		if(PlayerPrefs.GetInt ("Obj1") == 1)
		{
			check1.SetActive(true);
			skip1.SetActive(false);
		}
		if(PlayerPrefs.GetInt ("Obj2") == 1)
		{
			check2.SetActive(true);
			skip2.SetActive(false);
		}
		if(PlayerPrefs.GetInt ("Obj3") == 1)
		{
			check3.SetActive(true);
			skip3.SetActive(false);
		}
		MissionsText ();
		fireCounter = 100;
		// Time.timeScale keeps its value across scene loads. Pause and Delay set it to 0, so a
		// restart through RestartGame would otherwise begin frozen.
		Time.timeScale = 1f;
		PlaneSelect = PlayerPrefs.GetFloat("select");
		if (PlaneSelect == 1)
		{
			GetComponent<SpriteRenderer>().sprite = RedPlane;
			pSpeed = 0;
		}
		if (PlaneSelect == 2)
		{
			GetComponent<SpriteRenderer>().sprite = GreenPlane;
			pSpeed = 0.5f;
		}
		if (PlaneSelect == 3)
		{
			GetComponent<SpriteRenderer>().sprite = EnemyPlane;
			pSpeed = 0.5f;
		}
		if (PlaneSelect == 4)
		{
			GetComponent<SpriteRenderer>().sprite = BlackPlane;
			pSpeed = 0.7f;
		}
		if (PlaneSelect == 5)
		{
			GetComponent<SpriteRenderer>().sprite = BluePlane;
			pSpeed = 0;
		}

		InnerStatic.SetActive(true);
		InnerCircle.SetActive(false);
		// Places the control two sevenths of the way up the screen, at one fifth of the width from
		// the left or right edge. On a 1080 by 1920 screen, the left layout gives (216, 548.6) and
		// the right layout gives (864, 548.6).
		if(PlayerPrefs.GetInt ("controlsPos") == 1)
		{
			controlPos = new Vector2(Screen.width/5f, (2*Screen.height)/7f);
			control.transform.position = controlPos;
			controlBool = true;
		}
		else
		{
			controlPos = new Vector2((4*Screen.width)/5f, (2*Screen.height)/7f);
			control.transform.position = controlPos;
		}
		scoreStar = 0;
		scorePlane = 0;
		panel.SetActive (false);
		SelectPower ();
		StartCoroutine (SpawnEnemy ());
	}
	void Update()
	{	
		// Only the first touch steers. && binds tighter than ||, so each of the four lines is its
		// own case: a touch that begins or moves on the control's half of the screen.
		if(Input.touchCount > 0)
		{
			if (Input.GetTouch(0).phase == TouchPhase.Began && (Input.GetTouch(0).position.x > Screen.width/2 && !controlBool) || 
				Input.GetTouch(0).phase == TouchPhase.Moved && (Input.GetTouch(0).position.x > Screen.width/2 && !controlBool) ||
				Input.GetTouch(0).phase == TouchPhase.Began && (Input.GetTouch(0).position.x < Screen.width/2 && controlBool) ||
				Input.GetTouch(0).phase == TouchPhase.Moved && (Input.GetTouch(0).position.x < Screen.width/2 && controlBool))
			{
				InnerCircle.SetActive(true);
				InnerStatic.SetActive(false);
				// Example: with the control at (864, 548.6), a touch at (1000, 700) gives
				// direction (136, 151.4). Atan2 then gives about 48 degrees, which becomes a
				// rotation about the z axis.
				direction = Input.GetTouch(0).position - controlPos;
				angle1 = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg;
				q = Quaternion.AngleAxis(angle1, Vector3.forward);
				control.transform.rotation = q;
			}
			// Lifting the first finger restores the idle control graphic. The target rotation q is
			// kept.
			if (Input.GetTouch(0).phase == TouchPhase.Ended)
			{
				InnerCircle.SetActive(false);
				InnerStatic.SetActive(true);
			}
		}
		// Turns at most rotSpeed degrees per second toward q. A large change of direction
		// therefore takes several frames.
		transform.rotation = Quaternion.RotateTowards(transform.rotation, q, Time.deltaTime*rotSpeed);
		// The plane flies along its current facing, not along the touch direction. A z angle of 90
		// degrees gives the unit vector (0, 1), which is then scaled by speed plus pSpeed.
		float angle2 = transform.localEulerAngles.z;
		Vector2 pos = new Vector2 ( Mathf.Cos( angle2 * Mathf.Deg2Rad) ,
			Mathf.Sin( angle2 * Mathf.Deg2Rad) ) ;
		GetComponent<Rigidbody>().velocity = pos * (speed+ pSpeed);
		// Escape is ignored while the respawn panel is shown. After death it can only close an
		// open pause panel. Update still runs at timeScale 0, so Escape can resume from pause.
		if(Input.GetKeyDown(KeyCode.Escape) && !respawnPanel.activeInHierarchy)
		{
			if(!pausePanel.activeInHierarchy && !gameOverBool)
				pauseGame ();
			else if(pausePanel.activeInHierarchy)
				continueGame ();
		}
	}

	void LateUpdate()
	{
		// Shows whole seconds since the scene loaded. Time.timeSinceLevelLoad is scaled time, so
		// this value stops advancing while the game is paused.
		timeText.text = string.Empty + (int)Time.timeSinceLevelLoad;

		// About 50 seconds in, the second enemy is activated once. It is placed 10 to 9 units to
		// either side of the player and 15 to 24 units above, because integer Random.Range
		// excludes its upper bound.
		if (Time.timeSinceLevelLoad > 50 && spawnEnemyPlane == true) {
			enemyPlane2.transform.position = new Vector3 (transform.position.x + Random.Range (-10, 10), transform.position.y + 10 + Random.Range (5, 15), -5);
			enemyPlane2.SetActive (true);
			spawnEnemyPlane = false;
		}

		// Each timed check is open only during a one-second window, so it can run on many frames.
		// The test for a flag already at 1 makes every run after the first do nothing, and
		// ObjectiveComplete fires once.
		if (Time.timeSinceLevelLoad > 30 && Time.timeSinceLevelLoad < 31) {
			switch (PlayerPrefs.GetInt ("missionNumber")) {
			case 0:
				if (PlayerPrefs.GetInt ("Obj3") != 1) {
					PlayerPrefs.SetInt ("Obj3", 1);
					ObjectiveComplete ();
				}
				break;
			}

		}
		if (Time.timeSinceLevelLoad > 80 && Time.timeSinceLevelLoad < 81) {
			switch (PlayerPrefs.GetInt ("missionNumber")) {
			case 6:
				if (PlayerPrefs.GetInt ("Obj1") != 1) {
					PlayerPrefs.SetInt ("Obj1", 1);
					ObjectiveComplete ();
				}
				break;
			}

		}
		// Survive-without-firing objectives pass only if no weapon method has been called since
		// the scene loaded, because noFire is never set back to true.
		if (Time.timeSinceLevelLoad > 40 && Time.timeSinceLevelLoad < 41 && noFire == true) {
			switch (PlayerPrefs.GetInt ("missionNumber")) {
			case 2:
				if (PlayerPrefs.GetInt ("Obj3") != 1) {
					PlayerPrefs.SetInt ("Obj3", 1);
					ObjectiveComplete ();
				}
				break;
			}
		}
		if (Time.timeSinceLevelLoad > 60 && Time.timeSinceLevelLoad < 61 && noFire == true) {
			switch (PlayerPrefs.GetInt ("missionNumber")) {
			case 4:
				if (PlayerPrefs.GetInt ("Obj2") != 1) {
					PlayerPrefs.SetInt ("Obj2", 1);
					ObjectiveComplete ();
				}
				break;
			}

		}
		// Survive-without-hit objectives pass only if no damaging collision has cleared noHit
		// before the window opens.
		if (Time.timeSinceLevelLoad > 30 && Time.timeSinceLevelLoad < 31 && noHit == true) {
			switch (PlayerPrefs.GetInt ("missionNumber")) {
			case 5:
				if (PlayerPrefs.GetInt ("Obj3") != 1) {
					PlayerPrefs.SetInt ("Obj3", 1);
					ObjectiveComplete ();
				}
				break;
			}
		}
		if (Time.timeSinceLevelLoad > 100 && Time.timeSinceLevelLoad < 101) {
			switch (PlayerPrefs.GetInt ("missionNumber")) {
			case 8:
				if (PlayerPrefs.GetInt ("Obj1") != 1) {
					PlayerPrefs.SetInt ("Obj1", 1);
					ObjectiveComplete ();
				}
				break;
			}

		}
		if (Time.timeSinceLevelLoad > 50 && Time.timeSinceLevelLoad < 51 && noHit == true) {
			switch (PlayerPrefs.GetInt ("missionNumber")) {
			case 9:
				if (PlayerPrefs.GetInt ("Obj1") != 1) {
					PlayerPrefs.SetInt ("Obj1", 1);
					ObjectiveComplete ();
				}
				break;
			}
		}
		if (Time.timeSinceLevelLoad > 120 && Time.timeSinceLevelLoad < 121) {
			switch (PlayerPrefs.GetInt ("missionNumber")) {
			case 9:
				if (PlayerPrefs.GetInt ("Obj3") != 1) {
					PlayerPrefs.SetInt ("Obj3", 1);
					ObjectiveComplete ();
				}
				break;
			}
		}
		// Regenerates at most one step per frame, roughly every 3 seconds. Example: at 3.01
		// seconds healthTime becomes 3 and the bar grows by 0.15; the next step comes after 6
		// seconds. A bar at 2.8 grows to 2.95, because only the starting value is checked against
		// 2.86.
		if(Time.timeSinceLevelLoad > (3+healthTime))
		{
			healthTime += 3;
			#region HealthRegen
			if (healthBarInner.transform.localScale.x < 2.86f) {
				healthBarInner.transform.localScale = new Vector3 (healthBarInner.transform.localScale.x + 0.15f, healthBarInner.transform.localScale.y, healthBarInner.transform.localScale.z);
			}
			#endregion
		}
	}

	/// <summary>
	/// Started once from Start. It waits startWait seconds of scaled time, then activates the first
	/// enemy 15 to 24 units above the player.
	/// </summary>
	IEnumerator SpawnEnemy()
	{
		yield return new WaitForSeconds (startWait);
		enemyPlane1.SetActive (true);
		enemyPlane1.transform.position = new Vector3 (transform.position.x + Random.Range (-10, 10), transform.position.y + 10 + Random.Range (5, 15), -5);
	}

	void StarPowerUpSound()
	{
	}

	/// <summary>
	/// Sorts each trigger contact by tag. Stars and power-ups reward the player. Shield and
	/// guided-missile contacts are ignored. Other tags deal damage, and any tag not named below
	/// kills the plane at once.
	/// </summary>
	void OnTriggerEnter(Collider other)
	{
		
		if (other.tag == "star") {
			AddScoreStar ();
			GetComponent<AudioSource>().PlayOneShot(starCollect, 1);
		}
			
		else if (other.tag == "powerUp") {
			GetComponent<AudioSource>().PlayOneShot(starCollect, 1);
			// Mission targets are tested with equality. Each objective can therefore only be
			// reached on exactly the third or fifth pickup of the run.
			powerUpCounter++;
			switch (PlayerPrefs.GetInt ("missionNumber")) {
			case 1:
				if(powerUpCounter == 3)
				{
					PlayerPrefs.SetInt ("Obj2", 1);
					ObjectiveComplete ();
				}
				break;
			case 3:
				if(powerUpCounter == 5)
				{
					PlayerPrefs.SetInt ("Obj2", 1);
					ObjectiveComplete ();
				}
				break;
			}
			// The first power-up always grants the bullet button with 100 rounds. Later pickups
			// draw a random reward from those not already active.
			if (!bulletButton.activeInHierarchy) {
				bulletButton.SetActive (true);
				bulletButtonText.text = "Bullets\n x100";
				fireCounter = 100;
			} else {
				// A shield is offered only when no object tagged sheild exists. A weapon is
				// offered only when its button is hidden. Each weapon grant hides the other two
				// weapon buttons.
				sheildFinder = GameObject.FindGameObjectWithTag ("sheild");
				List<int> index = new List<int> ();
				if (sheildFinder == null) {
					index.Add (3);
				}
				if (!mineButton.activeInHierarchy) {
					index.Add (0);
				} 
				if (!missileGuidedButton.activeInHierarchy) {
					
					index.Add (1);
				} 
				if (!fireButton.activeInHierarchy) {

					index.Add (2);
				}
				// Integer Random.Range excludes its upper bound, so each offered reward is equally
				// likely. Example: with the shield and mine both offered, index holds [3, 0] and
				// each has a one-in-two chance.
				int i = index [Random.Range (0, index.Count)];
				if (i == 0) {
					mineButton.SetActive (true);
					mineButtonText.text = "Mine\nx3";
					fireCounter1 = 3;
					missileGuidedButton.SetActive (false);
					fireButton.SetActive (false);
				}
				if (i == 1) {
					missileGuidedButton.SetActive (true);
					mineButton.SetActive (false);
					fireButton.SetActive (false);
				}
				if (i == 2) {
					fireButton.SetActive (true);
					fireButtonText.text = "Rockets\nx3";
					fireCounter1 = 3;
					mineButton.SetActive (false);
					missileGuidedButton.SetActive (false);
				}
				if (i == 3) { 
					Instantiate (sheild, transform.position, Quaternion.identity); 
				}
			}
		} else if (other.tag != "sheild" && other.tag != "missileGuided") {
			// Heavy hits (Missile, missile1, temp, mine) take 1.5 from plane 1, 1 from planes 3
			// and 5, and 0.75 from the rest. Bullets take 0.2, 0.15 or 0.1. From the full value of
			// 3 set in RespawnPlane, plane 1 dies after two heavy hits, since 3 − 1.5 − 1.5 = 0.
			if (other.tag == "Missile") {
				Explosion ();
				Destroy (other.gameObject);
				noHit = false;
				if (PlaneSelect == 1) {
					healthBarInner.transform.localScale = new Vector3 (healthBarInner.transform.localScale.x - 1.5f, healthBarInner.transform.localScale.y, healthBarInner.transform.localScale.z);
				} else if (PlaneSelect == 3 || PlaneSelect == 5) {
					healthBarInner.transform.localScale = new Vector3 (healthBarInner.transform.localScale.x - 1f, healthBarInner.transform.localScale.y, healthBarInner.transform.localScale.z);
				} else {
					healthBarInner.transform.localScale = new Vector3 (healthBarInner.transform.localScale.x - 0.75f, healthBarInner.transform.localScale.y, healthBarInner.transform.localScale.z);
				}
				if (healthBarInner.transform.localScale.x <= 0) {
					PlayerDeath ();
				}
			} else if (other.tag == "bullet") {
				noHit = false;
				GetComponent<AudioSource>().PlayOneShot(bulletHit, 0.5f);
				Destroy (other.gameObject);
				if (PlaneSelect == 1) {
					healthBarInner.transform.localScale = new Vector3 (healthBarInner.transform.localScale.x - 0.2f, healthBarInner.transform.localScale.y, healthBarInner.transform.localScale.z);
				} else if (PlaneSelect == 5 || PlaneSelect == 3) {
					healthBarInner.transform.localScale = new Vector3 (healthBarInner.transform.localScale.x - 0.15f, healthBarInner.transform.localScale.y, healthBarInner.transform.localScale.z);
				} else {
					healthBarInner.transform.localScale = new Vector3 (healthBarInner.transform.localScale.x - 0.1f, healthBarInner.transform.localScale.y, healthBarInner.transform.localScale.z);
				}
				if (healthBarInner.transform.localScale.x <= 0) {
					PlayerDeath ();
				}
			} else if (other.tag == "missile1" || other.tag == "temp") {
				noHit = false;
				if (PlaneSelect == 1) {
					healthBarInner.transform.localScale = new Vector3 (healthBarInner.transform.localScale.x - 1.5f, healthBarInner.transform.localScale.y, healthBarInner.transform.localScale.z);
				} else if (PlaneSelect == 3 || PlaneSelect == 5) {
					healthBarInner.transform.localScale = new Vector3 (healthBarInner.transform.localScale.x - 1f, healthBarInner.transform.localScale.y, healthBarInner.transform.localScale.z);
				} else {
					healthBarInner.transform.localScale = new Vector3 (healthBarInner.transform.localScale.x - 0.75f, healthBarInner.transform.localScale.y, healthBarInner.transform.localScale.z);
				}
				if (healthBarInner.transform.localScale.x <= 0) {
					PlayerDeath ();
				}
				else
				{
						// Mission 7 counts missile hits survived in missileHitCounter.
						// The objective needs two hits that leave the plane alive.
						switch (PlayerPrefs.GetInt ("missionNumber")) {
						case 7:
							if (PlayerPrefs.GetInt ("Obj1") != 1) {
								missileHitCounter++;
								if (missileHitCounter == 2) {
									PlayerPrefs.SetInt ("Obj1", 1);
									ObjectiveComplete ();
								}

							}
							break;
				}
				}
			} else if (other.tag == "mine") {

				Explosion ();
				Destroy (other.gameObject);
				noHit = false;
				if (PlaneSelect == 1) {
					healthBarInner.transform.localScale = new Vector3 (healthBarInner.transform.localScale.x - 1.5f, healthBarInner.transform.localScale.y, healthBarInner.transform.localScale.z);
				} else if (PlaneSelect == 3 || PlaneSelect == 5) {
					healthBarInner.transform.localScale = new Vector3 (healthBarInner.transform.localScale.x - 1f, healthBarInner.transform.localScale.y, healthBarInner.transform.localScale.z);
				} else {
					healthBarInner.transform.localScale = new Vector3 (healthBarInner.transform.localScale.x - 0.75f, healthBarInner.transform.localScale.y, healthBarInner.transform.localScale.z);
				}
				if (healthBarInner.transform.localScale.x <= 0) {
					PlayerDeath ();
				}
			} else {
				noHit = false;
				PlayerDeath ();
			}
		}
	} 

	/// <summary>
	/// Called from the rocket button. One press uses one ammo unit but launches one rocket for
	/// planes 1 and 5, two for planes 2 and 3, and three for any other plane. Side rockets are
	/// placed 0.4 units off the plane's up axis.
	/// </summary>
	public void FireMissile()
	{
		noFire = false;
		if(fireCounter1 > 0)
		{
		fireCounter1--;
		direction = direction.normalized;
			if (PlaneSelect == 1 || PlaneSelect == 5) {
				Instantiate (missile, new Vector3 (transform.position.x + 1.2f * direction.x, transform.position.y + 1.2f * direction.y, -5), transform.rotation);
			} else if (PlaneSelect == 3 || PlaneSelect == 2) {
				Instantiate (missile, new Vector3 (transform.position.x + 1.2f * direction.x, transform.position.y + 1.2f * direction.y, -5) + transform.up / 2.5f, transform.rotation);
				Instantiate (missile, new Vector3 (transform.position.x + 1 * direction.x, transform.position.y + 1 * direction.y, -5) - transform.up / 2.5f, transform.rotation);
			} else {
				Instantiate (missile, new Vector3 (transform.position.x + 1.2f * direction.x, transform.position.y + 1.2f * direction.y, -5), transform.rotation);
				Instantiate (missile, new Vector3 (transform.position.x + 1.2f * direction.x, transform.position.y + 1.2f * direction.y, -5) + transform.up / 2.5f, transform.rotation);
				Instantiate (missile, new Vector3 (transform.position.x + 1.2f * direction.x, transform.position.y + 1.2f * direction.y, -5) - transform.up / 2.5f, transform.rotation);
			}
		fireButtonText.text = "Rockets\nx" + fireCounter1;
		// The button hides when ammo runs out. A later power-up can bring it back with a fresh
		// count of 3.
		if(fireCounter1 == 0)
		{
			fireButton.SetActive(false);
		}
		}
	}

	/// <summary>
	/// Fires a single guided missile one unit ahead of the nose and hides the button at once. No
	/// ammo count is kept for it.
	/// </summary>
	public void GuidedMissile()
	{
		noFire = false;
			Instantiate (missileGuided, new Vector3 (transform.position.x + 1*transform.right.x, transform.position.y + 1*transform.right.y, -5), transform.rotation);
		missileGuidedButton.SetActive(false);
	}

	/// <summary>
	/// Uses the same ammo as rockets and drops the mine 1.5 units behind the plane along its
	/// facing.
	/// </summary>
	public void FireMine()
	{
		noFire = false;
		if(fireCounter1 > 0)
		{
			fireCounter1--;
		direction = direction.normalized;
			Instantiate(mine, transform.position - 1.5f*transform.right, transform.rotation);
		mineButtonText.text = "Mine\nx" + fireCounter1;
		if(fireCounter1 == 0)
		{
			mineButton.SetActive(false);
		}
		}
	}

	/// <summary>
	/// Called from the bullet button. One press uses one round. Planes 1 and 5 fire one bullet from
	/// alternating sides; other planes fire three bullets at once. Each bullet starts at 2.5 times
	/// the plane's velocity and gets a forward push of 50.
	/// </summary>
	public void GunFire()
	{
		noFire = false;
		if (fireCounter > 0) {
			fireCounter--;
			if (PlaneSelect == 1 || PlaneSelect == 5) {
				if (switchFire == false) {
					clone1 = Instantiate (bullet, transform.position + 1.2f * transform.right + transform.up / 2.5f, transform.rotation);
					switchFire = true;
				} else {
					clone1 = Instantiate (bullet, transform.position + 1.2f * transform.right - transform.up / 2.5f, transform.rotation);
					switchFire = false;
				}

				clone1.GetComponent<Rigidbody> ().velocity = 2.5f * GetComponent<Rigidbody> ().velocity;
				clone1.GetComponent<Rigidbody> ().AddForce (transform.right * 50);
			} else {
				clone1 = Instantiate (bullet, transform.position + 1.2f * transform.right + transform.up / 2.5f, transform.rotation);
				clone2 = Instantiate (bullet, transform.position + 1.2f * transform.right - transform.up / 2.5f, transform.rotation);
				clone3 = Instantiate (bullet, transform.position + 1.2f * transform.right, transform.rotation);
				clone1.GetComponent<Rigidbody> ().velocity = 2.5f * GetComponent<Rigidbody> ().velocity;
				clone1.GetComponent<Rigidbody> ().AddForce (transform.right * 50);
				clone2.GetComponent<Rigidbody> ().velocity = 2.5f * GetComponent<Rigidbody> ().velocity;
				clone2.GetComponent<Rigidbody> ().AddForce (transform.right * 50);
				clone3.GetComponent<Rigidbody> ().velocity = 2.5f * GetComponent<Rigidbody> ().velocity;
				clone3.GetComponent<Rigidbody> ().AddForce (transform.right * 50);
			}
			bulletButtonText.text = "Bullets\nx" + fireCounter;
		}
	}

	/// <summary>
	/// Loads build index 1. LoadHome loads index 0.
	/// </summary>
	public void RestartGame()
	{
		SceneManager.LoadScene (1);
	}
	/// <summary>
	/// Mission 0's star objective is tested with equality on 15, which is the third star at 5
	/// points each.
	/// </summary>
	public void AddScoreStar()
	{
		scoreStar += 5;
		UpdateScore ();
		switch (PlayerPrefs.GetInt ("missionNumber")) {
		case 0:
			if(PlayerPrefs.GetInt ("Obj1") != 1 && scoreStar == 15)
			{
				PlayerPrefs.SetInt ("Obj1", 1);
				ObjectiveComplete ();
			}
			break;
		}
	}

	/// <summary>
	/// Mission 0's plane objective uses at least 30, which is three kills at 10 points each.
	/// </summary>
	public void AddScorePlane()
	{
		scorePlane += 10;
		UpdateScore ();

		switch (PlayerPrefs.GetInt ("missionNumber")) {
		case 0:
			if(PlayerPrefs.GetInt ("Obj2") != 1 && scorePlane >= 30)
			{
				PlayerPrefs.SetInt ("Obj2", 1);
				ObjectiveComplete ();
			}
			break;
		}
	}
		
	public void UpdateScore()
	{
		scoreTextStar.text = scoreStar +string.Empty;
		scoreTextPlane.text = scorePlane +string.Empty;
	}
	/// <summary>
	/// The total is star points plus plane points plus seconds survived; for example, 20 + 30 + 45
	/// = 95. The total is always added to the running sum stored under scoreStar. The leaderboard
	/// is updated only when the total beats the saved best and a Play Games user is signed in.
	/// </summary>
	public void Highscore()
	{
		PlayerPrefs.SetFloat("scoreStar", scoreTime + scoreStar + scorePlane + PlayerPrefs.GetFloat("scoreStar"));
		if (PlayerPrefs.GetFloat ("Highscore") < (scoreStar + scorePlane + scoreTime)) {
			PlayerPrefs.SetFloat ("Highscore", scoreStar + scorePlane + scoreTime);
			if (GooglePlayGames.PlayGamesPlatform.Instance.localUser.authenticated) {
				GooglePlayGames.PlayGamesPlatform.Instance.ReportScore (scoreStar + scorePlane + scoreTime, "YOUR_LEADERBOARD_ID", (bool success) => {
					Debug.Log ("(Lollygagger) Leaderboard update success: " + success);
				});
			}
		}
	}
	/// <summary>
	/// Hides the HUD and stops scaled time. Only the mute or unmute button that matches the current
	/// volume is shown.
	/// </summary>
	public void pauseGame()
	{
		allFireButtons.SetActive (false);
		healthBarInner.SetActive (false);
		healthBarOuter.SetActive (false);
		pauseButton.SetActive (false);
		control.SetActive (false);
		timeText.enabled = false;
		Time.timeScale = 0.0f;
		pausePanel.SetActive (true);
		if (AudioListener.volume == 1) {
			muteBtn.SetActive (true);
		} else {
			unmuteBtn.SetActive (true);
		}
	}

	/// <summary>
	/// Restores the HUD and normal time. It also hides the ads panel, so it can close that panel as
	/// well as the pause panel.
	/// </summary>
	public void continueGame()
	{
		allFireButtons.SetActive (true);
		control.SetActive (true);
		healthBarInner.SetActive (true);
		healthBarOuter.SetActive (true);
		timeText.enabled = true;
		pauseButton.SetActive (true);
		pausePanel.SetActive (false);
		adsPanel.SetActive (false);
		Time.timeScale = 1f;
	}

	/// <summary>
	/// Freezes the plane, hands the camera from its follow script to the shake script, and pushes
	/// the plane to z 1 behind the play layer. The survival time is recorded before the two-second
	/// Delay.
	/// </summary>
	void PlayerDeath()
	{
		gameOverBool = true;
		allFireButtons.SetActive (false);
		control.SetActive (false);
		healthBarInner.SetActive (false);
		healthBarOuter.SetActive (false);
		pauseButton.SetActive (false);
		GetComponent<Rigidbody> ().isKinematic = true;
		mainCamera.GetComponent<maincamerascript> ().enabled = false;
		mainCamera.GetComponent<ShakeCamera> ().enabled = true;
		Explosion ();
		transform.position = new Vector3 (transform.position.x, transform.position.y, 1);

		scoreTime = (int)Time.timeSinceLevelLoad;
		StartCoroutine (Delay ());
	}

	/// <summary>
	/// WaitForSeconds uses scaled time, so the explosion plays out before time is frozen. A respawn
	/// is offered only on the first death of the run and only when a rewarded video is ready;
	/// otherwise the game ends at once.
	/// </summary>
	IEnumerator Delay()
	{
		yield return new WaitForSeconds (2);
		Time.timeScale = 0;
		enemyPlane1.GetComponent<Rigidbody> ().isKinematic = true;
		enemyPlane2.GetComponent<Rigidbody> ().isKinematic = true;
		if (Advertisement.IsReady ("rewardedVideo") && respawnCount == 0) {
			respawnCount++;
			respawnPanel.SetActive(true);
		}
		if (!respawnPanel.activeInHierarchy) {
			GameOver ();
		}
	}

	/// <summary>
	/// Declining the respawn offer hides the panel and goes straight to the game-over screen.
	/// </summary>
	public void RespawnPanelBack(){
		respawnPanel.SetActive (false);
		GameOver ();
	}

	/// <summary>
	/// Saves and shows the scores, then deactivates the player. That also stops this object's
	/// coroutines and per-frame updates.
	/// </summary>
	void GameOver()
	{
		if(AudioListener.volume == 1)
		{
			muteBtn1.SetActive(true);
		}
		else
		{
			unmuteBtn1.SetActive(true);
		}
		Highscore ();
		highScore.text = "HighScore " + PlayerPrefs.GetFloat("Highscore");
		yourScore.text = string.Empty + (scoreStar + scorePlane + scoreTime);
		panel.SetActive (true);
		timeText.enabled = false;
		gameObject.SetActive (false);
	}

	/// <summary>
	/// Resets health to 3, unfreezes the player and both enemies, and clears gameOverBool so that
	/// Escape can pause again. The plane is moved 15 to 19 units right and up to 20 units up or
	/// down.
	/// </summary>
	public void RespawnPlane()
	{
		gameOverBool = false;
		Time.timeScale = 1;
		bulletButton.GetComponent<BulletButtonController> ().SetCanFireFalse ();
		allFireButtons.SetActive (true);
		control.SetActive (true);
		healthBarInner.SetActive (true);
		healthBarInner.transform.localScale = new Vector3 (3f, healthBarInner.transform.localScale.y, healthBarInner.transform.localScale.z);

		healthBarOuter.SetActive (true);
		enemyPlane1.GetComponent<Rigidbody> ().isKinematic = false;
		enemyPlane2.GetComponent<Rigidbody> ().isKinematic = false;
		pauseButton.SetActive (true);
		GetComponent<Rigidbody> ().isKinematic = false;
		transform.position = new Vector3 (transform.position.x + Random.Range (15, 20), transform.position.y + Random.Range (-20, 20), -5);
	}
	public void LoadHome()
	{
		SceneManager.LoadScene (0);
	}

	/// <summary>
	/// The audio preference is 1 when muted and 0 when unmuted. Both the pause-panel and game-over
	/// button pairs are updated together.
	/// </summary>
	public void muteAudio()
	{
		AudioListener.volume = 0;
		PlayerPrefs.SetInt ("audio", 1);
		unmuteBtn.SetActive(true);
		muteBtn.SetActive(false);
		unmuteBtn1.SetActive(true);
		muteBtn1.SetActive(false);
	}
	public void unmuteAudio()
	{
		AudioListener.volume = 1;
		PlayerPrefs.SetInt ("audio", 0);
		unmuteBtn.SetActive(false);
		muteBtn.SetActive(true);
		unmuteBtn1.SetActive(false);
		muteBtn1.SetActive(true);
	}

	/// <summary>
	/// Shows the objective banner. When all three flags are set, missionNumber moves up by one
	/// (from 0 to 10 at most), the matching achievement is reported, and the flags and ticks are
	/// cleared for the next mission. The ticks are then shown again for any flags still set.
	/// </summary>
	public void ObjectiveComplete()
	{
		ObjectiveCompleteText ();
		if(PlayerPrefs.GetInt("Obj1") == 1 && PlayerPrefs.GetInt("Obj2") == 1 && PlayerPrefs.GetInt("Obj3") == 1)
		{
			MissionCompleteText ();
			switch (PlayerPrefs.GetInt ("missionNumber")) {
			case 0:
				PlayerPrefs.SetInt ("missionNumber", 1);
				GooglePlayGames.PlayGamesPlatform.Instance.ReportProgress ("YOUR_ACHIEVEMENT_ID_1",  100.0f,(bool success) => {
					Debug.Log ("(Lollygagger) Welcome Unlock: " + success);
				});
				break;
			case 1:
				PlayerPrefs.SetInt ("missionNumber", 2);
				GooglePlayGames.PlayGamesPlatform.Instance.ReportProgress ("YOUR_ACHIEVEMENT_ID_2",  100.0f,(bool success) => {
					Debug.Log ("(Lollygagger) Welcome Unlock: " + success);
				});
				break;
			case 2:
				PlayerPrefs.SetInt ("missionNumber", 3);
				GooglePlayGames.PlayGamesPlatform.Instance.ReportProgress ("YOUR_ACHIEVEMENT_ID_3",  100.0f,(bool success) => {
					Debug.Log ("(Lollygagger) Welcome Unlock: " + success);
				});
				break;
			case 3:
				PlayerPrefs.SetInt ("missionNumber", 4);
				GooglePlayGames.PlayGamesPlatform.Instance.ReportProgress ("YOUR_ACHIEVEMENT_ID_4",  100.0f,(bool success) => {
					Debug.Log ("(Lollygagger) Welcome Unlock: " + success);
				});
				break;
			case 4:
				PlayerPrefs.SetInt ("missionNumber", 5);
				GooglePlayGames.PlayGamesPlatform.Instance.ReportProgress ("YOUR_ACHIEVEMENT_ID_5",  100.0f,(bool success) => {
					Debug.Log ("(Lollygagger) Welcome Unlock: " + success);
				});
				break;
			case 5:
				PlayerPrefs.SetInt ("missionNumber", 6);
				GooglePlayGames.PlayGamesPlatform.Instance.ReportProgress ("YOUR_ACHIEVEMENT_ID_6",  100.0f,(bool success) => {
					Debug.Log ("(Lollygagger) Welcome Unlock: " + success);
				});
				break;
			case 6:
				PlayerPrefs.SetInt ("missionNumber", 7);
				GooglePlayGames.PlayGamesPlatform.Instance.ReportProgress ("YOUR_ACHIEVEMENT_ID_7",  100.0f,(bool success) => {
					Debug.Log ("(Lollygagger) Welcome Unlock: " + success);
				});
				break;
			case 7:
				PlayerPrefs.SetInt ("missionNumber", 8);
				GooglePlayGames.PlayGamesPlatform.Instance.ReportProgress ("YOUR_ACHIEVEMENT_ID_8",  100.0f,(bool success) => {
					Debug.Log ("(Lollygagger) Welcome Unlock: " + success);
				});
				break;
			case 8:
				PlayerPrefs.SetInt ("missionNumber", 9);
				GooglePlayGames.PlayGamesPlatform.Instance.ReportProgress ("YOUR_ACHIEVEMENT_ID_9",  100.0f,(bool success) => {
					Debug.Log ("(Lollygagger) Welcome Unlock: " + success);
				});
				break;
			case 9:
				PlayerPrefs.SetInt("missionNumber", 10);
				GooglePlayGames.PlayGamesPlatform.Instance.ReportProgress ("YOUR_ACHIEVEMENT_ID_10",  100.0f,(bool success) => {
					Debug.Log ("(Lollygagger) Welcome Unlock: " + success);
				});
				break;
			}

			PlayerPrefs.SetInt("Obj1", 0);
			PlayerPrefs.SetInt("Obj2", 0);
			PlayerPrefs.SetInt("Obj3", 0);
			
			check1.SetActive(false);
			check2.SetActive(false);
			check3.SetActive(false);
			skip1.SetActive(true);
			skip2.SetActive(true);
			skip3.SetActive(true);
			MissionsText();
		}

			if(PlayerPrefs.GetInt ("Obj1") == 1)
			{
				check1.SetActive(true);
				skip1.SetActive(false);
			}
			if(PlayerPrefs.GetInt ("Obj2") == 1)
			{
				check2.SetActive(true);
				skip2.SetActive(false);
			}
			if(PlayerPrefs.GetInt ("Obj3") == 1)
			{
				check3.SetActive(true);
				skip3.SetActive(false);
			}
		

	}
	void ObjectiveCompleteText()
	{
		objectiveText.SetActive (true);
		StartCoroutine (DeactivateObjectiveText ());
	}
	void MissionCompleteText()
	{
		missionText.SetActive (true);
		StartCoroutine (DeactivateMissionText ());
	}

	/// <summary>
	/// Both banners hide after 3 seconds of scaled time, so a banner stays up while the game is
	/// paused.
	/// </summary>
	IEnumerator DeactivateObjectiveText()
	{
		yield return new WaitForSeconds (3);
		objectiveText.SetActive (false);
	}
	/// <summary>
	/// After the mission banner hides, MissionsTextAtStart on the pause panel's parents is asked to
	/// show its text.
	/// </summary>
	IEnumerator DeactivateMissionText()
	{
		yield return new WaitForSeconds (3);
		missionText.SetActive (false);
		pausePanel.GetComponentInParent<MissionsTextAtStart> ().ShowText ();
	}
	public void EnemyDeathCounter1()
	{
		enemyDeathCounter1++;
		EnemyDeath ();
	}
	public void EnemyDeathCounter2()
	{
		enemyDeathCounter2++;
		EnemyDeath ();
	}
	/// <summary>
	/// Each kill counter is compared with the current mission's target using equality and reset to
	/// zero once the objective is set. Example: in mission 4, the fourth kill counted by
	/// EnemyDeathCounter2 sets Obj3.
	/// </summary>
	public void EnemyDeath()
	{
		switch (PlayerPrefs.GetInt ("missionNumber")) {
		case 1:
			if (enemyDeathCounter1 == 2) {
				PlayerPrefs.SetInt ("Obj1", 1);
				ObjectiveComplete ();
				enemyDeathCounter1 = 0;
			}
			break;
		case 2:
			if (enemyDeathCounter1 == 1) {
				PlayerPrefs.SetInt ("Obj1", 1);
				ObjectiveComplete ();
				enemyDeathCounter1 = 0;
			}
			if (enemyDeathCounter2 == 2) {
				PlayerPrefs.SetInt ("Obj2", 1);
				ObjectiveComplete ();
				enemyDeathCounter2 = 0;
			}
			break;
		case 3:
			if (enemyDeathCounter1 == 2) {
				PlayerPrefs.SetInt ("Obj1", 1);
				ObjectiveComplete ();
				enemyDeathCounter1 = 0;
			}
			if (enemyDeathCounter2 == 1) {
				PlayerPrefs.SetInt ("Obj3", 1);
				ObjectiveComplete ();
				enemyDeathCounter2 = 0;
			}
			break;
		case 4:
			if (enemyDeathCounter1 == 2) {
				PlayerPrefs.SetInt ("Obj1", 1);
				ObjectiveComplete ();
				enemyDeathCounter1 = 0;
			}
			if (enemyDeathCounter2 == 4) {
				PlayerPrefs.SetInt ("Obj3", 1);
				ObjectiveComplete ();
				enemyDeathCounter2 = 0;
			}
			break;
		case 5:
			if (enemyDeathCounter1 == 3) {
				PlayerPrefs.SetInt ("Obj1", 1);
				ObjectiveComplete ();
				enemyDeathCounter1 = 0;
			}
			break;
		case 6:
			if (enemyDeathCounter1 == 2) {
				PlayerPrefs.SetInt ("Obj3", 1);
				ObjectiveComplete ();
				enemyDeathCounter1 = 0;
			}
			break;
		case 7:
			if (enemyDeathCounter1 == 3) {
				PlayerPrefs.SetInt ("Obj2", 1);
				ObjectiveComplete ();
				enemyDeathCounter1 = 0;
			}
			if (enemyDeathCounter2 == 6) {
				PlayerPrefs.SetInt ("Obj3", 1);
				ObjectiveComplete ();
				enemyDeathCounter2 = 0;
			}
			break;
		case 8:
			if (enemyDeathCounter2 == 3) {
				PlayerPrefs.SetInt ("Obj3", 1);
				ObjectiveComplete ();
				enemyDeathCounter2 = 0;
			}
			break;
		case 9:
			if (enemyDeathCounter1 == 8) {
				PlayerPrefs.SetInt ("Obj2", 1);
				ObjectiveComplete ();
				enemyDeathCounter1 = 0;
			}
			break;
		}

	}

	/// <summary>
	/// Each call counts once. Targets by mission are 2 for mission 1, 4 for mission 5 and 16 for
	/// mission 8, and the counter resets after each objective.
	/// </summary>
	public void MissileCollide()
	{
		missileCollideCounter++;
		switch (PlayerPrefs.GetInt ("missionNumber")) {
		case 1:

			if (missileCollideCounter == 2) {
				PlayerPrefs.SetInt ("Obj3", 1);
				ObjectiveComplete ();
				missileCollideCounter = 0;
			}
			break;
		case 5:

			if (missileCollideCounter == 4) {
				PlayerPrefs.SetInt ("Obj2", 1);
				ObjectiveComplete ();
				missileCollideCounter = 0;
			}
			break;
		case 8:

			if (missileCollideCounter == 16) {
				PlayerPrefs.SetInt ("Obj2", 1);
				ObjectiveComplete ();
				missileCollideCounter = 0;
			}
			break;

		}
	}
	/// <summary>
	/// Shows the mission number counting from 1 and the three objective lines. Mission 10 shows a
	/// completion message in every field.
	/// </summary>
	void MissionsText()
	{
		missionSetText.text = "Mission " + (PlayerPrefs.GetInt ("missionNumber") + 1);
		switch (PlayerPrefs.GetInt ("missionNumber")) {
		case 0:
			pausePanelText1.text = "Collect 3 stars.";
			pausePanelText2.text = "Destroy 3 planes.";
			pausePanelText3.text = "Survive for 30 seconds.";
			break;
		case 1:
			pausePanelText1.text = "Destroy 2 planes using bullets.";
			pausePanelText2.text = "Collect 3 powerups.";
			pausePanelText3.text = "Collide 2 missiles 1 times.";
			break;
		case 2:
			pausePanelText1.text = "Destroy a plane with enemy missiles.";
			pausePanelText2.text = "Destroy 2 planes with guided missiles.";
			pausePanelText3.text = "Survive for 40 secs without firing.";
			break;
		case 3:
			pausePanelText1.text = "Destroy 2 planes with enemy missiles.";
			pausePanelText2.text = "Collect 5 powerups.";
			pausePanelText3.text = "Destroy a plane using mine.";
			break;
		case 4:
			pausePanelText1.text = "Destroy 2 planes with rockets.";
			pausePanelText2.text = "Survive for 60 seconds without firing.";
			pausePanelText3.text = "Destroy 4 planes with bullets.";
			break;
		case 5:
			pausePanelText1.text = "Destroy 3 missiles using mines.";
			pausePanelText2.text = "Collide 2 missiles 2 times.";
			pausePanelText3.text = "Do not get hit before 30 seconds.";
			break;
		case 6:
			pausePanelText1.text = "Survive for 80 seconds.";
			pausePanelText2.text = "Destroy a plane using shield.";
			pausePanelText3.text = "Destroy 2 planes using mines.";
			break;

		case 7:
			pausePanelText1.text = "Survive after getting hit by 2 missiles.";
			pausePanelText2.text = "Destroy 3 planes using rockets.";
			pausePanelText3.text = "Destroy 6 planes using bullets.";
			break;
		case 8:
			pausePanelText1.text = "Survive for 100 seconds.";
			pausePanelText2.text = "Collide 2 missiles 8 times.";
			pausePanelText3.text = "Destroy 3 enemy planes using mines.";
			break;
		case 9:
			pausePanelText1.text = "Do not get hit before 50 seconds.";
			pausePanelText2.text = "Destroy 8 planes using bullets.";
			pausePanelText3.text = "Survive for 120 seconds.";
			break;
		case 10:
			missionSetText.text = "Congrats!";
			pausePanelText1.text = "All Missions Complete";
			pausePanelText2.text = "All Missions Complete";
			pausePanelText3.text = "All Missions Complete";
			break;
		
		}

	}

	/// <summary>
	/// The explosion effect appears at the player's position and is destroyed after 2 seconds.
	/// </summary>
	public void Explosion()
	{
		GameObject clone = Instantiate (BigExplosion, transform.position, Quaternion.identity);
		Destroy (clone, 2);
	}


	/// <summary>
	/// Gives the starting weapon button for each mission. Missions 0, 1, 2, 9 and any other number
	/// start with the guided missile.
	/// </summary>
	void SelectPower()
	{
		switch (PlayerPrefs.GetInt ("missionNumber")) {
		case 3:
			mineButton.SetActive(true);
			break;
		case 4:
			fireButton.SetActive(true);
			break;
		case 5:
			mineButton.SetActive(true);
			break;
		case 6:
			mineButton.SetActive(true);
			break;
		case 7:
			fireButton.SetActive(true);
			break;
		case 8:
			mineButton.SetActive(true);
			break;
		default:
			missileGuidedButton.SetActive(true);
			break;
		}
	}
}
