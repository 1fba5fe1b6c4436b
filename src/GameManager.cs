using UnityEngine;

/// <summary>
/// Gameplay scene manager: the overlays' click, the level's violations and coins, and its start.
/// </summary>
public class GameManager : MonoBehaviour {

	public AudioClip clickClip;
	public int total_violation;
	public int CoinCount;

	void Awake () {
		Singleton<Ref_Controller>.Instance.gameManager_Ref = this;
	}

	void Start () {
		PositionManager places = Singleton<Ref_Controller>.Instance.positionManager_Ref;
		FindObjectOfType<VehicleController> ().transform.position = places.GetCarAppearPos ().position;
		DestinationController marker = FindObjectOfType<DestinationController> ();
		marker.customers = places.GetCustomersPos ();
		marker.transform.position = marker.customers [0].position;
	}

	public int TotalNoOfCustomer ()
	{
		// Level n has n customers, up to the ten places PositionManager can hand out.
		return Mathf.Min (Singleton<GameController>.Instance.SelectedLevel, 10);
	}
}
