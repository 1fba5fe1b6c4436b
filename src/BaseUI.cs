/*
 * Handles the shared buttons of overlay panels. Each plays the click sound when sound is enabled,
 * then reloads the current scene, goes to the main menu or closes the panel. After a scene load it
 * asks any object tagged "Admob" to show an interstitial.
 */
using UnityEngine;


public class BaseUI : MonoBehaviour
{
	
	public void Replay(){
		if (Constants.isSoundOn ())
			Singleton<Ref_Controller>.Instance.gameManager_Ref.audio.PlayOneShot(Singleton<Ref_Controller>.Instance.gameManager_Ref.clickClip);

		Time.timeScale = 1;
		// LoadLevel takes effect at the end of the frame, so the interstitial request below still
		// runs from this object.
		Application.LoadLevel(Application.loadedLevel);

		GameObject admb = GameObject.FindGameObjectWithTag ("Admob");
		if (admb != null) {
			admb.SendMessage ("ShowInterstitial");
		}
	}

	public void Home(){
		if (Constants.isSoundOn ())
			Singleton<Ref_Controller>.Instance.gameManager_Ref.audio.PlayOneShot(Singleton<Ref_Controller>.Instance.gameManager_Ref.clickClip);

		// timeScale is not reset here; the main menu's Start sets it back to 1.
		Application.LoadLevel("MainMenu");

		GameObject admb = GameObject.FindGameObjectWithTag ("Admob");
		if (admb != null) {
			admb.SendMessage ("ShowInterstitial");
		}
	}

	public void Resume(){
		if (Constants.isSoundOn ())
			Singleton<Ref_Controller>.Instance.gameManager_Ref.audio.PlayOneShot(Singleton<Ref_Controller>.Instance.gameManager_Ref.clickClip);

		Time.timeScale = 1;
		// Resets time before removing only this panel, so play continues in the same scene.
		Destroy(gameObject);
	}
}
