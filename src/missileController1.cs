using UnityEngine;

/// <summary>
/// Homing missile of the enemy planes. Each plane keeps five and reuses an inactive one: it places
/// it, activates it and calls Start, so Start begins a new flight every time. The missile turns
/// toward the player at mRotspeed degrees per second, so it can be out-flown, and deactivates
/// itself after lifeTime seconds, back into its plane's pool.
/// </summary>
public class missileController1 : MonoBehaviour {

	public float maxForward;
	public float mRotspeed;
	public float armTime;
	public float lifeTime;
	public GameObject BigExplosion;

	GameObject target;
	playerController gameController;
	float launchTime;

	public void Start () {
		target = GameObject.FindGameObjectWithTag ("Player");
		if (target != null) {
			gameController = target.GetComponent<playerController> ();
		}
		// Its own plane ignores "temp"; after armTime it becomes "missile1" and can bring down an
		// enemy plane it meets.
		gameObject.tag = "temp";
		launchTime = Time.time;
	}

	void Update () {
		if (Time.time > launchTime + lifeTime) {
			gameObject.SetActive (false);
			return;
		}
		if (gameObject.tag == "temp" && Time.time > launchTime + armTime) {
			gameObject.tag = "missile1";
		}
		if (target) {
			Vector2 dir = target.transform.position - transform.position;
			float angle = Mathf.Atan2 (dir.y, dir.x) * Mathf.Rad2Deg;
			transform.rotation = Quaternion.RotateTowards (transform.rotation, Quaternion.AngleAxis (angle, Vector3.forward), Time.deltaTime * mRotspeed);
		}
		GetComponent<Rigidbody> ().velocity = maxForward * transform.right;
	}

	void OnTriggerEnter (Collider other) {
		if (other.tag == "Player") {
			// playerController takes the damage.
			Explosion ();
			gameObject.SetActive (false);
		} else if (other.tag == "missile1" || other.tag == "temp") {
			// Both missiles of a meeting report it, so one meeting counts 2.
			Explosion ();
			gameController.MissileCollide ();
			gameObject.SetActive (false);
		} else if (other.tag == "mine") {
			Explosion ();
			Destroy (other.gameObject);
			switch (PlayerPrefs.GetInt ("missionNumber")) {
			case 5:
				if (PlayerPrefs.GetInt ("Obj1") != 1) {
					gameController.EnemyDeathCounter1 ();
				}
				break;
			}
			gameObject.SetActive (false);
		}
	}

	void Explosion () {
		GameObject explosion = Instantiate (BigExplosion, transform.position, Quaternion.identity);
		Destroy (explosion, 2);
	}
}
