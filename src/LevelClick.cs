/*
 * Represents one level button. It shows or hides its lock sprite and passes its levelNo to the
 * LevelUIController found once in Awake.
 */
using UnityEngine;

public class LevelClick : MonoBehaviour {
	
	public int levelNo = 1;
	LevelUIController levelUIController;
	public UISprite lockImage;

	void Awake()
	{
		levelUIController =  FindObjectOfType<LevelUIController>();
	}

	void Start ()
	{
		
	}

	public void hideLock()
	{
		lockImage.enabled = false;
	}

	public void showLock()
	{
		lockImage.enabled = true;
	}
	
	public void ItemClick()
	{
		// The controller decides whether the level is open, so clicks on locked levels are
		// filtered there.
		levelUIController.LevelClicked (levelNo);
	}
}
