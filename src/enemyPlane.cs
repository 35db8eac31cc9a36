/*
 * Drives an enemy plane that chases the Player-tagged object, shoots at it, and reappears near it
 * when destroyed. Update measures squared distance and bearing to the target and runs several
 * timers. These cover homing missiles from a pool of five scene objects, gunfire when roughly
 * facing the target, and a budget of three rockets or mines that refills every 20 seconds. It then
 * picks a steering rotation (chase, head-on break-away, or a short random turn when close) and
 * sets its velocity along its facing. OnTriggerEnter applies damage and mission counters, and
 * EnemyDestroyed resets the plane instead of destroying it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class enemyPlane : MonoBehaviour {



	private GameObject target;
	/// <summary>
	/// missileWait is the delay in seconds before the next missile may launch, measured from
	/// lastMissileTime.
	/// </summary>
	private float angle,lastMissileTime=0,missileWait,enemyAngle;
	public float mRotspeed;
	public float Mspeed,fireRate;
	private float nextFire=0.0f;
	private bool switchFire;
	int followTime;
	float rechargeTime=0;
	public int rocketMineFireRate;
	float rocketMineNextFire=0;
	/// <summary>
	/// Shared budget for rockets and mines, refilled to 3 every 20 seconds.
	/// </summary>
	int fireCounter = 3;
	Vector2 dir;
	Quaternion q;
	playerController gameController;
	/// <summary>
	/// When followPlane is false, a break-away turn is running; firstTime marks that the next turn
	/// has not been picked yet.
	/// </summary>
	bool followPlane=true,firstTime=true;
	public GameObject missile1;
	public GameObject BigExplosion;
	public GameObject bullet;
	public GameObject healthBarInner;
	public GameObject missile2,missile3,missile4,missile5;
	public GameObject rocket;
	public GameObject mine;
	/// <summary>
	/// Missiles launched in the current pair; after the second one, a longer pause follows.
	/// </summary>
	byte missileCounter = 0;
	float targetDistance;
	void Start () {
		
		missileWait = Random.Range(5,10);
		GameObject gameControllerObject = GameObject.FindWithTag ("Player");
		if (gameControllerObject != null) {
			gameController = gameControllerObject.GetComponent <playerController>();
		}
		target = GameObject.FindGameObjectWithTag ("Player");
		dir = target.transform.position - transform.position; 
	}


	void Update () {
		targetDistance = (target.transform.position - transform.position).sqrMagnitude;

		// targetDistance is squared, so 60 means about 7.7 units. Integer Random.Range excludes
		// its maximum, so the waits are 5 to 7 seconds, or 10 to 12 after every second missile.
		if (Time.time > lastMissileTime + missileWait && targetDistance > 60) {
			lastMissileTime = Time.time;
			missileWait = Random.Range(5,8);
			SpawnMissile ();
			if (missileCounter == 2) {
				missileWait = Random.Range(10,13);
				missileCounter = 0;
			}
		}
		dir = target.transform.position - transform.position; 
		angle = Mathf.Atan2 (dir.y, dir.x) * Mathf.Rad2Deg;
		// Maps eulerAngles.z from the 0 to 360 range onto -180 to 180 to match Atan2; for example,
		// 350 becomes -10.
		if (transform.eulerAngles.z > 180) {
			enemyAngle = -180 + (transform.eulerAngles.z - 180);
		} else {
			enemyAngle = transform.eulerAngles.z;
		}
		// Guns fire when the plane faces within 30 degrees of the target and the squared distance
		// is under 100, that is 10 units.
		if ((int)enemyAngle > (int)angle - 30 && (int)enemyAngle < (int)angle + 30 && Time.time > nextFire && targetDistance < 100) {
			nextFire = Time.time + fireRate;
			GunFire ();

		}

		if (Time.time > 20f + rechargeTime) {
			rechargeTime = Time.time;
			fireCounter = 3;
		}
		// Rockets need a tighter 5-degree alignment and a squared distance over 400 (20 units),
		// and each one spends fireCounter.
		if ((int)enemyAngle > (int)angle - 5 && (int)enemyAngle < (int)angle + 5 && Time.time > rocketMineNextFire && targetDistance > 400 && fireCounter>0) {
			rocketMineNextFire = Time.time + rocketMineFireRate;
			RocketFire ();
			fireCounter--;
		}

		// Head-on check: squared distance under 50, with this plane's heading within 60 degrees of
		// the target's heading plus or minus 180. The plane then steers to the bearing offset by
		// 180 and leaves chase mode.
		if ((targetDistance < 50 && ((transform.eulerAngles.z + 60 > 180 + target.transform.eulerAngles.z && transform.eulerAngles.z - 60 < 180 + target.transform.eulerAngles.z))) || (targetDistance<50 && ((transform.eulerAngles.z + 60 > target.transform.eulerAngles.z - 180 && transform.eulerAngles.z - 60 < target.transform.eulerAngles.z - 180)))) {
			followPlane = false;
			if (180 + target.transform.eulerAngles.z < transform.eulerAngles.z) {
				q = Quaternion.AngleAxis (angle + 180, Vector3.forward);
			} else {
				q = Quaternion.AngleAxis (angle - 180, Vector3.forward);
			}
		}else if (targetDistance > 15 && followPlane) {
			q = Quaternion.AngleAxis (angle, Vector3.forward);

		} else {
			// The first pass picks a heading 150 to 209 degrees off the bearing and may drop a
			// mine, with a one-in-four chance. It holds that heading for about 3 seconds before
			// chasing resumes.
			if (firstTime) {
				q = Quaternion.AngleAxis (angle + Random.Range (150, 210), Vector3.forward);
				followTime = (int)Time.time;
				firstTime = false;
				followPlane = false;
				if (Random.Range (0, 4) == 0 && fireCounter>0) {
					MineFire ();
					fireCounter--;
				}
			}
			if (Time.time > followTime + 3) {
				followPlane = true;
				firstTime = true;
			}
		}
		// Turns at most mRotspeed degrees per second toward q, then moves along its current facing
		// at Mspeed.
		transform.rotation = Quaternion.RotateTowards (transform.rotation, q, Time.deltaTime * mRotspeed );
		dir = dir.normalized;
		float eAngle = transform.localEulerAngles.z;
		GetComponent<Rigidbody> ().velocity = (new Vector2 (Mathf.Cos (eAngle * Mathf.Deg2Rad), Mathf.Sin (eAngle * Mathf.Deg2Rad)))*Mspeed;
	}

	/// <summary>
	/// Reuses the first inactive missile of the five and calls its Start to reset it at the plane's
	/// pose. If all five are active, nothing launches and missileCounter stays the same.
	/// </summary>
	void SpawnMissile(  ){
		if (!missile1.activeInHierarchy) {
			missileCounter++;
			missile1.transform.position = transform.position;
			missile1.transform.rotation = transform.rotation;
			missile1.SetActive (true);
			missile1.GetComponent<missileController1> ().Start ();
		} else if (!missile2.activeInHierarchy) {
			missileCounter++;
			missile2.transform.position = transform.position;
			missile2.transform.rotation = transform.rotation;
			missile2.SetActive (true);
			missile2.GetComponent<missileController1> ().Start ();
		} else if (!missile3.activeInHierarchy) {
			missileCounter++;
			missile3.transform.position = transform.position;
			missile3.transform.rotation = transform.rotation;
			missile3.SetActive (true);
			missile3.GetComponent<missileController1> ().Start ();
		} else if (!missile4.activeInHierarchy) {
			missileCounter++;
			missile4.transform.position = transform.position;
			missile4.transform.rotation = transform.rotation;
			missile4.SetActive (true);
			missile4.GetComponent<missileController1> ().Start ();
		} else if (!missile5.activeInHierarchy) {
			missileCounter++;
			missile5.transform.position = transform.position;
			missile5.transform.rotation = transform.rotation;
			missile5.SetActive (true);
			missile5.GetComponent<missileController1> ().Start ();
		}
	}

	/// <summary>
	/// Stars, power-ups and temp objects are ignored. A bullet removes 0.4 from the health bar's x
	/// scale, which starts from 2 after a reset. Other weapon tags and unknown colliders destroy
	/// the plane at once. A kill credits the counter chosen for the current missionNumber only
	/// while that objective's flag is not 1.
	/// </summary>
	void OnTriggerEnter(Collider other) {
		if (other.tag == "star" || other.tag == "powerUp") {
		} else if (other.tag == "bullet") {
			GetComponent<AudioSource> ().Play ();
			Destroy (other.gameObject);
			healthBarInner.transform.localScale = new Vector3 (healthBarInner.transform.localScale.x - 0.4f, healthBarInner.transform.localScale.y, healthBarInner.transform.localScale.z);
			if (healthBarInner.transform.localScale.x <= 0) {
				switch (PlayerPrefs.GetInt ("missionNumber")) {
				case 1:
					
					if (PlayerPrefs.GetInt ("Obj1") != 1) {
						gameController.EnemyDeathCounter1 ();
					}
					break;
				case 4:
					
					if (PlayerPrefs.GetInt ("Obj3") != 1) {
						gameController.EnemyDeathCounter2 ();
					}
					break;
				case 7:
					
					if (PlayerPrefs.GetInt ("Obj3") != 1) {
						gameController.EnemyDeathCounter2 ();
					}
					break;
				case 9:
					
					if (PlayerPrefs.GetInt ("Obj2") != 1) {
						gameController.EnemyDeathCounter1 ();
					}
					break;
				case 8:
					break;
				}
				EnemyDestroyed ();
			}
		} else if (other.tag == "temp") {
		} 
		else 
			if (other.tag == "missile1") {
			other.gameObject.SetActive (false);
			switch (PlayerPrefs.GetInt ("missionNumber")) {
			case 2:
				
				if (PlayerPrefs.GetInt ("Obj1") != 1) {
					gameController.EnemyDeathCounter1 ();
				}
				break;
			case 3:
				
				if (PlayerPrefs.GetInt ("Obj1") != 1) {
					gameController.EnemyDeathCounter1 ();
				}
				break;
			}
			EnemyDestroyed ();
		}else if(other.tag == "missileGuided"){
			switch (PlayerPrefs.GetInt ("missionNumber")) {
			case 2:
				
				if (PlayerPrefs.GetInt ("Obj2") != 1) {
					gameController.EnemyDeathCounter2 ();
				}
				break;
			}
			Destroy (other.gameObject);
			EnemyDestroyed ();
		}else if (other.tag == "Missile") {
			switch (PlayerPrefs.GetInt ("missionNumber")) {
			case 4:
				
				if (PlayerPrefs.GetInt ("Obj1") != 1) {
					gameController.EnemyDeathCounter1 ();
				}
				break;
			case 7:
				
				if (PlayerPrefs.GetInt ("Obj2") != 1) {
					gameController.EnemyDeathCounter1 ();
				}
				break;
			}
			Destroy (other.gameObject);
			EnemyDestroyed ();
		} else if (other.tag == "mine") {
			switch (PlayerPrefs.GetInt ("missionNumber")) {
			case 3:
				if (PlayerPrefs.GetInt ("Obj3") != 1) {
					gameController.EnemyDeathCounter2 ();
				}
				break;
			case 6:
				
				if (PlayerPrefs.GetInt ("Obj3") != 1) {
					gameController.EnemyDeathCounter1 ();
				}
				break;
			case 8:
				
				if (PlayerPrefs.GetInt ("Obj3") != 1) {
					gameController.EnemyDeathCounter2 ();
				}
				break;
			}
			Destroy (other.gameObject);
			EnemyDestroyed ();
		} else if(other.tag == "sheild") {
			switch (PlayerPrefs.GetInt ("missionNumber")) {
			case 6:
				
				if (PlayerPrefs.GetInt ("Obj2") != 1) {
					PlayerPrefs.SetInt ("Obj2", 1);
					gameController.ObjectiveComplete ();
				}
				break;
			}
			Destroy (other.gameObject);
			EnemyDestroyed ();
		}else{
			EnemyDestroyed ();
		}
	}
	/// <summary>
	/// Alternates between spawn points on either side of the nose. Each shot inherits 2.5 times the
	/// plane's velocity plus a forward push.
	/// </summary>
	public void GunFire(){
		GameObject shot;
		if (!switchFire) {
			shot = Instantiate (bullet, transform.position + transform.right + (transform.up / 2.5f), transform.rotation);
			switchFire = true;
		} else {
			shot = Instantiate (bullet, transform.position + transform.right - (transform.up / 2.5f), transform.rotation);
			switchFire = false;
		}

		shot.GetComponent<Rigidbody> ().velocity = 2.5f * GetComponent<Rigidbody> ().velocity;
		shot.GetComponent<Rigidbody> ().AddForce(transform.right * 50f);
	}

	void RocketFire(){
		GameObject shot = Instantiate (rocket, transform.position + transform.right, transform.rotation);
		shot.GetComponent<rocketPointer> ().enabled = true;
	}

	void MineFire(){
		Instantiate (mine, transform.position - transform.right, transform.rotation);
	}

	/// <summary>
	/// Adds score, shows an explosion that is removed after 2 seconds, and moves this same plane to
	/// the left of the target and between 20 below and 19 above it, at z -5, with full health.
	/// </summary>
	void EnemyDestroyed(){
		gameController.AddScorePlane ();
		GameObject explosion = Instantiate (BigExplosion, transform.position, Quaternion.identity);
		Destroy (explosion, 2);
		gameObject.transform.position = new Vector3 (target.transform.position.x + Random.Range(-20,-30), target.transform.position.y + Random.Range(-20,20), -5);
		healthBarInner.transform.localScale = new Vector3(2,1,1);
	}
}
