using UnityEngine;

public class PingPong : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Every 0.3 seconds the light flips between 0.19 and 0.01 intensity, giving a flash.
		InvokeRepeating ("shan", 0f, 0.3f);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void shan(){
		// A value of exactly 0.17 matches the first branch and goes up.
		if(gameObject.GetComponent<Light> ().intensity <= 0.17f){
			gameObject.GetComponent<Light> ().intensity = 0.19f;
		}else if(gameObject.GetComponent<Light> ().intensity >= 0.17f){
			gameObject.GetComponent<Light> ().intensity = 0.01f;
		}

	}
}
