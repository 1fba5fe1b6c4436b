/*
 * Scripts a crash sequence. Once AddForce runs, the body is pushed by a fixed relative force every
 * frame for up to 15 seconds. The rotor is detached at 3 seconds with fire and destroyer effects,
 * and hidden with the second rotor at 4 seconds. GameOver is scheduled at 10 seconds.
 */
using UnityEngine;

public class RandomForce : MonoBehaviour {
	float startTime;
	public GameObject rotor;
	public GameObject rotor2;
	public GameObject destroyerParticle;
	public GameObject fireParticle;
	bool addForce;
	public AudioClip blast;
	bool gameOver;
	// Use this for initialization
	void Start () {

	}
	



	void OnEnable () {
	
	}




	void AddForce () {
		addForce = true;
		startTime = Time.time;

	
		Invoke("removeRotor", 3.0f);
		Invoke("deleteRotor",4.0f);

		Invoke("GameOver",10.0f);

	}


	void removeRotor ()
	{
		rotor.transform.parent = null;
		fireParticle.SetActive (true);
		destroyerParticle.SetActive (true);
	}


	void deleteRotor ()
	{
		rotor.SetActive (false);
		rotor2.SetActive (false);
	}

	// Update is called once per frame
	void Update () {
		if(!addForce) return;
		// Measured from startTime, so the push stops 15 s after AddForce even without a ground
		// hit.
		if (Time.time - startTime < 15.0f){
			rigidbody.AddRelativeForce(5.0f, -10.0f, 7.0f);
		}
	}


	void OnCollisionEnter ( Collision collision){
		// A ground hit plays the blast and clears addForce, which stops the push and ignores later
		// hits.
		if (addForce && collision.gameObject.tag == "Ground") {
			audio.PlayOneShot (blast, 0.4f);
			// Schedules a second GameOver 4.3 s after impact; whichever call comes first is the
			// one that runs.
			Invoke ("GameOver", 4.3f);
			addForce = false;
		}
	}

	void GameOver ()
	{
		// The flag and CancelInvoke make GameOver run once, although it can be scheduled twice.
		if (gameOver)
			return;
		gameOver = true;
		CancelInvoke ("GameOver");


	}





}
