using UnityEngine;

/// <summary>
/// The stop the bus drives to: each waiting customer in turn, then that customer's destination.
/// </summary>
public class DestinationController : MonoBehaviour {

	public Transform[] customers;
	bool carrying;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter (Collider coll)
	{
		if (!coll.gameObject.tag.Equals ("Vehicle"))
			return;
		coll.gameObject.GetComponent<CarCollisionController> ().DoorOpenAnim ();
		carrying = !carrying;
		UIManager ui = Singleton<Ref_Controller>.Instance.uiManager_Ref;
		if (carrying) {
			transform.position = Singleton<Ref_Controller>.Instance.positionManager_Ref.GetCustomerDestinationPos ().position;
		} else if (++ui.counter < customers.Length) {
			transform.position = customers [ui.counter].position;
		} else {
			Time.timeScale = 0;
			ui.GetComponent<UIController> ().ShowLevelCompleteUI ();
		}
	}
}
