/*
 * Sets up the player vehicle in the gameplay scene from the static choices left by
 * VehicleSelection. It activates vehicleList[vehicleIndex] and tints that model's second material
 * with vehicleColorList[vehicleColorIndex]. The light methods forward to the active vehicle's
 * CarCollisionController.
 */
using UnityEngine;

public class VehicleController : MonoBehaviour
{

    public GameObject[] vehicleList;
    public GameObject[] vehicleBodyColorList;
    public Material[] vehicleColorList;

    void Awake()
    {
        CheckSelectedVehicle();
    }

    void CheckSelectedVehicle()
    {
        switch (VehicleSelection.vehicleIndex)
        {
            // Only indices 0 to 2 are handled, so any other index activates nothing.
            // vehicleBodyColorList must line up with vehicleList by index.
            case 0:
                vehicleList[0].SetActive(true);
                vehicleBodyColorList[0].gameObject.GetComponent<MeshRenderer>().materials[1].color = vehicleColorList[VehicleSelection.vehicleColorIndex].color;
                break;
            case 1:
                vehicleList[1].SetActive(true);
                vehicleBodyColorList[1].gameObject.GetComponent<MeshRenderer>().materials[1].color = vehicleColorList[VehicleSelection.vehicleColorIndex].color;
                break;
            case 2:
                vehicleList[2].SetActive(true);
                vehicleBodyColorList[2].gameObject.GetComponent<MeshRenderer>().materials[1].color = vehicleColorList[VehicleSelection.vehicleColorIndex].color;
                break;

        }
    }

	public void leftLight(bool val){
		
		vehicleList[VehicleSelection.vehicleIndex].GetComponent<CarCollisionController>().LeftLight(val);
		
	}
	
	public void rightLight(bool val){
		
		vehicleList[VehicleSelection.vehicleIndex].GetComponent<CarCollisionController>().RightLight(val);
		
	}
	
	public void middleLight(bool val){
		// The middle light switches both side lights at once.
		vehicleList[VehicleSelection.vehicleIndex].GetComponent<CarCollisionController>().LeftLight(val);
		vehicleList[VehicleSelection.vehicleIndex].GetComponent<CarCollisionController>().RightLight(val);
		
	}
}
