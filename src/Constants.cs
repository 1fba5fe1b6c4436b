/*
 * Stores the music and sound switches in PlayerPrefs, where 0 means on and any other value means
 * off.
 */
using UnityEngine;

public static class Constants {

	public static bool isSoundOn ()
	{
		// GetInt returns 0 for a missing key, so sound counts as on until it is set.
		if (PlayerPrefs.GetInt ("sound") == 0)
		{
			return true;
		}else{
			return false;
		}
	}

	public static bool isMusicOn ()
	{
		if (PlayerPrefs.GetInt ("music") == 0)
		{
			return true;
		}else{
			return false;
		}
	}

	public static void setMusic (int val)
	{
		PlayerPrefs.SetInt ("music", val);
	}

	public static void setSound (int val)
	{
		PlayerPrefs.SetInt ("sound", val);
	}

}
