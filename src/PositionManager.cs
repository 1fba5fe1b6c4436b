/*
 * Chooses random spawn points: customer spots without repeats, plus a car start and a customer
 * destination that may repeat. It registers itself in Awake so other scripts reach it through
 * Ref_Controller.
 */
using UnityEngine;

public class PositionManager : MonoBehaviour {

	public Transform[] Customer_PositionList;
	public Transform[] Car_PositionList;
	public Transform[] CustomerDestination_PositionList;
	private int[] Cus_Pos_Reserve;
	int[] Index = new int[]{0,1,2,3,4,5,6};
	int rand ;
	// Use this for initialization
	void Awake () {
	
		Singleton<Ref_Controller>.Instance.positionManager_Ref = this;

		// One flag per slot, where 1 means free; there are ten slots, so customer indexes run from
		// 0 to 9.
		Cus_Pos_Reserve = new int[] {1,1,1,1,1,1,1,1,1,1};
	}

	void Start () {
	
	}
	void Update () {
		
	}

	int RandomPosition()
	{
		// Retries by recursion until it hits a free slot, then marks that slot taken, so each slot
		// is returned at most once after Awake.
		int k =  Random.Range(0,Cus_Pos_Reserve.Length);
		if(Cus_Pos_Reserve[k] == 1)
		{
			Cus_Pos_Reserve[k] = 0;
			return k;
		}
		else
			return RandomPosition ();
	}


	//Customer position 
	public Transform[] GetCustomersPos()
	{
		int maxCusterm = Singleton<Ref_Controller>.Instance.gameManager_Ref.TotalNoOfCustomer();
		Transform[] CusPosArray = new Transform[maxCusterm];
		for (int i = 0; i < maxCusterm; i++) {

						int pos = RandomPosition ();
						print ("Random No:::: "+pos);
						CusPosArray [i] = Customer_PositionList [pos];
				}
				return CusPosArray;
			}

	//Car position 
	public Transform GetCarAppearPos()
	{

		int pos = Random.Range (0, Car_PositionList.Length);
		print ("Car Position "+pos);
		return Car_PositionList [pos];
	}
	public Transform GetCustomerDestinationPos()
	{
		
		rand = Random.Range (0, CustomerDestination_PositionList.Length);
		print ("Index DestinationPos "+rand);
		return CustomerDestination_PositionList [rand];
	}

}
