/*
 * Runs the settings popup. It shows and toggles the music and sound switches stored through
 * Constants, and stops or starts the main menu's music source. It also cycles the car control
 * setting among buttons, steering and tilt, saved under "WhichCarControlSelect".
 */
using UnityEngine;

public class OptionsUIController : MonoBehaviour {

	public UISprite Music;
	public UISprite  Sound;
	public UISlider slider;
	public AudioClip clickClip;
	AudioSource source;
	public UILabel carControl_lbl;
	int counter=0;

	void Awake()
	{
	
	}

	void Start ()
	{
		// Music is controlled through the main menu's AudioSource, so this popup expects a
		// MainMenuUiController in the scene.
		source = (AudioSource)FindObjectOfType<MainMenuUiController> ().GetComponent<AudioSource> ();

		setBtns ();
		InitCarControlLbl ();
	}
	
	void setBtns ()
	{
		// A missing key is written as 0 (on), so the stored state matches the sprite shown.
		if (!PlayerPrefs.HasKey ("music")) {
			PlayerPrefs.SetInt ("music", 0);
			Music.spriteName = "btnOn";
		} else if (!(Constants.isMusicOn ())) {
			Music.spriteName = "btnOff";
		} else {
			Music.spriteName = "btnOn";
		}

		if (!PlayerPrefs.HasKey ("sound")) {
			PlayerPrefs.SetInt ("sound", 0);
			Sound.spriteName = "btnOn";
		} else if (!(Constants.isSoundOn ())) {
			Sound.spriteName = "btnOff";
		} else {
			Sound.spriteName = "btnOn";
		}

	}
	
	public void MusicClicked ()
	{
		if (Constants.isMusicOn ())
		{
			Music.spriteName = "btnOff";
			Constants.setMusic (1);
			// Stops the menu music at once; other scenes check isMusicOn when they start.
			source.Stop ();
		} else
		{
			Music.spriteName = "btnOn";
			Constants.setMusic (0);
			source.Play ();
		}
	}


	public void SoundClicked ()
	{
		if (Constants.isSoundOn ())
		{
			Sound.spriteName = "btnOff";
			Constants.setSound (1);
		} else {
			Sound.spriteName = "btnOn";
			Constants.setSound (0);
		}
	}


	public void BackPressed()
	{
		if (Constants.isSoundOn ())
			audio.PlayOneShot (clickClip);
		// The 0.1 s delay lets the click clip start before this object and its audio source are
		// destroyed.
		Destroy (gameObject, 0.1f);
		Resources.UnloadUnusedAssets ();
	}

	public void LeftArrowClick(){
		if (Constants.isSoundOn ())
			audio.PlayOneShot (clickClip);

		// Below 0 the counter wraps to 2, so one step left from buttons gives tilt.
		// RightArrowClick wraps 2 back to 0.
		if (counter == 0) {
				counter = 2;
		}
		else{
			counter --;
		}
		ShowControlName (counter);
	}

	public void RightArrowClick(){
		if (Constants.isSoundOn ())
			audio.PlayOneShot (clickClip);

		if (counter == 2) {
			counter = 0;
		} else {
			counter ++;
		}
		ShowControlName (counter);
	}

	void ShowControlName(int count){
		// Each change is saved immediately, so leaving the popup needs no separate save step.
		PlayerPrefs.SetInt ("WhichCarControlSelect", count);
			switch(count){
			case 0:
				carControl_lbl.text = "buttons";
				break;
			case 1:
				carControl_lbl.text = "steering";
				break;
			case 2:
				carControl_lbl.text = "tilt";
				break;
			}
	}

	void InitCarControlLbl(){
		int whichCarControl;
		// Restores the saved choice, defaulting to 0 (buttons), and syncs counter so the arrows
		// step from it.
		whichCarControl = PlayerPrefs.GetInt ("WhichCarControlSelect", 0);
			counter = whichCarControl;
		ShowControlName (whichCarControl);
	}
}
