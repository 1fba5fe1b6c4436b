/*
 * Runs the quit confirmation popup. Yes exits the application, No removes the popup and unloads
 * unused assets, and the other buttons open store pages in the browser.
 */
using UnityEngine;

public class QuitUIController : MonoBehaviour {

	public AudioClip clickClip;
	void Start ()
	{
	
	}
	
	
	public void YesPressed()
	{
		// Application.Quit does nothing inside the editor.
		Application.Quit ();
	}

	public void NoPressed()
	{
		Destroy (gameObject);
		// Unloads assets no longer referenced once the popup is destroyed.
		Resources.UnloadUnusedAssets ();
	}

	public void MoreGamesPressed(){
		

		Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
	}

	public void RateUsPressed(){
		
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.busdriver");

	}

	public void Game1Pressed(){
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.othergame4");
	}

	public void Game2Pressed(){
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.othergame5");
	}
	
	public void Game3Pressed(){

		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.othergame4");
		
	}


}
