/*
 * Toggles HeliObj on each exit of a Heli-tagged collider; the flag is static, so all instances
 * share one alternation.
 */
using UnityEngine;

public class HeliController : MonoBehaviour {

	private static bool isHeliShow = true;
	public GameObject HeliObj;

	void OnTriggerExit(Collider col)
	{

		if (col.gameObject.tag == "Heli") {
			print ("Heli " + col.gameObject);
			if(isHeliShow)
			{
				HeliObj.SetActive(true);
				isHeliShow = false;
			}
			else
			{
				HeliObj.SetActive(false);
				isHeliShow = true;
			}
		}
	}
}
