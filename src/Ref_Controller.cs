/*
 * Shared registry where scene components store themselves so that others can reach them through
 * the singleton instance.
 */
using UnityEngine;

public class Ref_Controller : Singleton<Ref_Controller> {

	public GameManager gameManager_Ref;
	public  PositionManager positionManager_Ref;
	public UIManager uiManager_Ref;
	public VehicleSelection vehicleSelection_Ref;
	public CarCollisionController carCollisionController_Ref;
	
}
