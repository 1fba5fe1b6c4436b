using UnityEngine;

public class AwardedVideo : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	public void BgPressed()
	{
		// Hides this panel on a background tap; nothing else is reset.
		gameObject.SetActive (false);
	}

}
