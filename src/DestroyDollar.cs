using UnityEngine;

public class DestroyDollar : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Removes the floating dollar label after one second.
		Invoke ("DestroyLabel", 1.0f);
	}
	void DestroyLabel()
	{
		Destroy(gameObject);
	}

	// Update is called once per frame
	void Update () {
	
	}
}
