/*
 * Handles the player vehicle's contacts. It stops traffic cars it hits, and when it leaves a
 * building it takes one off the violation count and shows a -1 dollar animation. It collects
 * coins, with an optional sound. At start it registers itself with the shared Ref_Controller so
 * other scripts can call its door and light methods. Opening the doors plays both door tweens
 * forward and schedules their reverse two seconds later, and the reverse also asks the UI manager
 * for the close sound.
 */
using UnityEngine;

public class CarCollisionController : MonoBehaviour {
	//For trigger
	public AudioClip coinClip;
	public GameObject TimerBar;
	public TweenRotation RightDoor;
	public TweenRotation LeftDoor;
	public GameObject rightLight;
	public GameObject leftLight;



	// Use this for initialization
	void Start () {
		Singleton<Ref_Controller>.Instance.carCollisionController_Ref = this;

		if(TimerBar.activeInHierarchy)
		{
			TimerBar.SetActive(false);
		}
	}
	public void LeftLight(bool val)
	{
		leftLight.SetActive (val);
	}
	public void RightLight(bool val)
	{
		rightLight.SetActive (val);
	}

	public void DoorOpenAnim()
	{
		print ("opne door");
		RightDoor.Play ();
		LeftDoor.Play ();
		// The string must match DoorCloseAnim exactly, and a second call within two seconds
		// schedules a second close.
		Invoke ("DoorCloseAnim",2f);
	}
	public void DoorCloseAnim()
	{
		RightDoor.PlayReverse ();
		LeftDoor.PlayReverse ();
		Singleton<Ref_Controller>.Instance.uiManager_Ref.DoorCloseSoundPlay ();
	}
		
	void OnCollisionEnter(Collision coll)
	{
		if (coll.gameObject.tag.Equals ("TrafficCar")) {
			print("hit  traffics car");
			coll.gameObject.GetComponent<hoMove>().Stop();
			coll.gameObject.GetComponent<hoMove>().speed = 0.0f;
			coll.gameObject.GetComponent<hoMove>().enabled = false;
		}
	}

	void OnCollisionExit(Collision coll)
	{
		if (coll.gameObject.tag.Equals ("Building")) {

			Singleton<Ref_Controller>.Instance.gameManager_Ref.total_violation--;
			Singleton<Ref_Controller>.Instance.uiManager_Ref.DollarAnimation(-1);
		}
	}

	private void OnTriggerEnter (Collider coll)
	{
		if (coll.gameObject.tag.Equals ("Coin")) {
			if(Constants.isSoundOn() == true)
			{
				audio.PlayOneShot (coinClip, 1.0f);
			}
			print ("Coin Collect");
			Destroy (coll.gameObject);
			Singleton<Ref_Controller>.Instance.gameManager_Ref.CoinCount = Singleton<Ref_Controller>.Instance.gameManager_Ref.CoinCount +1;
		}
	}

}
