using UnityEngine;

public class VehicleRotation : MonoBehaviour {

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        // Turns slowly at 10 degrees per second regardless of frame rate, counter-clockwise seen
        // from above.
        transform.Rotate(Vector3.up, -10 * Time.deltaTime);

	}
}
