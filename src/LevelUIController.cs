/*
 * Drives the level selection screen. It decides how many levels are open, shows locks on the stage
 * buttons and accepts clicks from LevelClick. It loads the next scene after a short pause so the
 * click sound can start. Escape returns to mission selection.
 */
using UnityEngine;
using System.Collections;

public class LevelUIController : MonoBehaviour {
	
	public GameObject[] stagesArray;
	public AudioClip clickClip;
	public GameObject loadingPanel ;

	public DescriptionUiController descContr;

	int unlockedLevels = 1;

	void Start () {

		// Missions below the highest unlocked one open all their levels through a count of 100.
		// Otherwise the saved level progress from GameController applies.
		if (Singleton<GameController>.Instance.SelectedMission < Singleton<GameController>.Instance.getUnlockedMissions ()) {
			unlockedLevels = 100;
		} else {
			unlockedLevels = Singleton<GameController> .Instance.getUnlockedLevels ();
		}

		if (Constants.isMusicOn ())
			audio.Play ();

		StartCoroutine (InstantiateStages ());
	}

	void Update()
	{
		if (Input.GetKeyDown (KeyCode.Escape)) {
			Application.LoadLevel("MissionSelection");
			Resources.UnloadUnusedAssets();
		}
	}

	IEnumerator InstantiateStages()
	{
		Debug.Log ("unlocked stages " + unlockedLevels);
		for(int i = 0; i < stagesArray.Length; i++) {
			// Only the first unlockedLevels entries get their colliders enabled. With
			// unlockedLevels at 3, indices 0 to 2 become clickable and the rest keep their lock
			// sprite.
			if(i < unlockedLevels) {
				stagesArray[i].collider.enabled = true;
				stagesArray[i].GetComponent<LevelClick>().hideLock();
			}
			else{
				stagesArray[i].GetComponent<LevelClick>().showLock();
			}
		}
		yield return new WaitForSeconds(0.2f);
	}

	public void showLevelDescriptions (int stageId)
	{
		descContr.gameObject.SetActive (true);
		descContr.setDescription ("Good One!", "Chaa chu gya hy uk");
	}


	public void LevelClicked (int lvlNumb)
	{
		Debug.Log (lvlNumb);
		Debug.Log ("unlockedStages " + unlockedLevels);

		// Level numbers above unlockedLevels are ignored. Clicking a higher level only logs and
		// returns.
		if (lvlNumb > unlockedLevels)
		{
			return;
		}

		Singleton<GameController>.Instance.SelectedLevel = lvlNumb;

		// Id 2 in waitforSound loads the gameplay scene after the click sound.
		startClicked ();
	}

	public void startClicked(){

		GameObject admb = GameObject.FindGameObjectWithTag ("Admob");
		if (admb != null) {
			admb.SendMessage ("HideBanner");
		}

		// The banner is hidden before the loading panel covers the screen.
		StartCoroutine (waitforSound (2));
		loadingPanel.SetActive (true);
	}

	IEnumerator waitforSound(int id){
		if (Constants.isSoundOn ())
			audio.PlayOneShot(clickClip);
		yield return new WaitForSeconds (0.2f);

		// Id 1 goes to vehicle selection, 2 to gameplay and 3 to the main menu; any other id only
		// plays the sound.
		switch (id) {
		case 1:
			Application.LoadLevel ("VehicleSelection");
			Resources.UnloadUnusedAssets ();
			break;

		case 2:
			Application.LoadLevel ("GamePlayScene");
			Resources.UnloadUnusedAssets ();
			break;

		case 3:
			Application.LoadLevel ("MainMenu");
			Resources.UnloadUnusedAssets ();
			break;
		}
		
	}

	public void BackClicked(){
		
		StartCoroutine (waitforSound (1));
		
	}
}
