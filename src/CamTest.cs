using UnityEngine;

public class CamTest : MonoBehaviour {

	public float val;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Overrides the camera aspect with val on every frame.
		camera.aspect=val;
	}
}
