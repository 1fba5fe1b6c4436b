/*
 * Runs the mission selection screen. It starts music and asks any "Admob" object for a banner.
 * Buttons go through waitforSound, which plays the click and waits 0.15 s before loading the
 * chosen scene and unloading unused assets. Escape loads the main menu directly.
 */
using UnityEngine;
using System.Collections;

public class MissionSelectionUIController : MonoBehaviour {

	public AudioClip clickClip;
	void Start () {
		if (Constants.isMusicOn ())
			audio.Play ();

		GameObject admb = GameObject.FindGameObjectWithTag ("Admob");
		if (admb != null) {
			admb.SendMessage ("ShowBanner");
		}
	}
	
	IEnumerator waitforSound(int id){
		if (Constants.isSoundOn ())
			audio.PlayOneShot(clickClip);
		yield return new WaitForSeconds (0.15f);

		switch (id) {
		case 1:
			Application.LoadLevel ("Store");
			Resources.UnloadUnusedAssets ();
			break;
			
		case 2:
			Application.LoadLevel ("VehicleSelection");
			Resources.UnloadUnusedAssets ();
			break;

		case 3:
			Application.LoadLevel("MainMenu");
			Resources.UnloadUnusedAssets();
			break;
		}
		
	}

	public void homePressed(){

		StartCoroutine (waitforSound(3));
		
	}

	public void MissionClicked(){
		// Always selects mission 1 on the GameController singleton before vehicle selection loads.
		Singleton<GameController>.Instance.SelectedMission = 1;
		StartCoroutine (waitforSound(2));
	}
	void Update()
	{
		if (Input.GetKeyDown (KeyCode.Escape)) {
			Application.LoadLevel("MainMenu");
			Resources.UnloadUnusedAssets();
		}
	}
}
