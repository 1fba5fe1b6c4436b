using UnityEngine;

/// <summary>
/// The mission and level chosen for this run, and how far the player has unlocked, kept in
/// PlayerPrefs (one mission and one level at first).
/// </summary>
public class GameController : Singleton<GameController> {

	public int SelectedMission;
	public int SelectedLevel;

	public int getUnlockedMissions ()
	{
		return PlayerPrefs.GetInt ("UnlockedMissions", 1);
	}

	public int getUnlockedLevels ()
	{
		return PlayerPrefs.GetInt ("UnlockedLevels", 1);
	}

	/// <summary>
	/// Only clearing the highest unlocked level of the highest unlocked mission opens a new one.
	/// </summary>
	public void UnlockNextStage ()
	{
		if (SelectedMission == getUnlockedMissions () && SelectedLevel == getUnlockedLevels ()) {
			PlayerPrefs.SetInt ("UnlockedLevels", SelectedLevel + 1);
		}
	}
}
