/*
 * Lets the player pick a steering mode while time is frozen. Each button stores its choice under
 * WhichCarControlSelect (0 buttons, 1 wheel, 2 tilt). SetValues then configures and enables the
 * vehicle controller, resumes time, shows the pick popup and destroys this panel.
 */
using UnityEngine;

public class CarControlSettings : MonoBehaviour {

	CarControllerV2 carControllerObj ;
	// Use this for initialization
	void Start () {

		carControllerObj = FindObjectOfType<CarControllerV2>();
		Time.timeScale = 0;
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void ButtonsControl()
	{
		SetValues (false, false);
		PlayerPrefs.SetInt ("WhichCarControlSelect", 0);
	}
	public void SteeringControl()
	{
		SetValues (false, true);
		PlayerPrefs.SetInt ("WhichCarControlSelect", 1);
	}
	public void TiltControl()
	{
		SetValues (true, false);
		PlayerPrefs.SetInt ("WhichCarControlSelect", 2);
	}

	private void SetValues(bool tilt,bool steering)
	{
		print ("carControllerObj "+carControllerObj);
		carControllerObj.useAccelerometerForSteer = tilt;
		carControllerObj.steeringWheelControl = steering;
		carControllerObj.enabled = true;
		
		Time.timeScale = 1;
		Singleton<Ref_Controller>.Instance.uiManager_Ref.PickPopUpShow();
		Destroy(gameObject);
	}
}
