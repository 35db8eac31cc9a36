/*
 * Fires the player's gun repeatedly while an on-screen button is held, at most once per fireRate
 * seconds. Update calls playerController.GunFire for as long as the press lasts.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class BulletButtonController : MonoBehaviour , IPointerUpHandler , IPointerDownHandler
{
    private int pointerID;

    private bool canFire;
	public float fireRate;
	private float nextFire=0.0f;

    void Awake()
    {
    }

    public void OnPointerDown(PointerEventData data)
    {
        pointerID = data.pointerId;
        canFire = true;
        
    }

    public void OnPointerUp(PointerEventData data)
    {
        // The hold ends only when the pointer that pressed is released, and the button then hides
        // itself once the player's fireCounter is zero.
        if (data.pointerId == pointerID)
        {
            canFire = false;
			if (GameObject.FindGameObjectWithTag ("Player").GetComponent<playerController> ().fireCounter == 0) {
				gameObject.SetActive (false);
			}

        }
    }

    private void Update()
    {

		if (canFire  && Time.time > nextFire)
        {
			nextFire = Time.time + fireRate;
			GameObject.FindGameObjectWithTag ("Player").GetComponent<playerController> ().GunFire ();

        }
    }

    public void SetCanFireFalse()
    {
        canFire = false;
    }
}
