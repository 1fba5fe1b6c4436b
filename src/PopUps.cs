/*
 * Closes a popup on tap and resumes time; popups under SignalsMsg_Panel first set the vehicle's
 * speed to zero.
 */
using UnityEngine;

public class PopUps : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

	//Click For Close Popups
	public void TapAnyWhere()
	{
		CheckToStopTheVehicle ();
		Time.timeScale = 1.0f;
		Destroy (gameObject);
	}

	void CheckToStopTheVehicle()
	{
		if (gameObject.transform.parent.name == "SignalsMsg_Panel")
		{
			FindObjectOfType<CarControllerV2>().Speed = 0;
			print("car speed is zero*****************");
		}
	}

}
