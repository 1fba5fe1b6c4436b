using UnityEngine;

/// <summary>
/// No behaviour yet; used only as a marker component.
/// </summary>
public class DestinationController : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
