/*
 * Runs a purchase confirmation panel whose three buttons all go through one coroutine. It plays
 * the root VehicleSelection click sound when sound is on, waits 0.15 seconds, then acts. Back
 * refreshes the coin total, restores the 3D parent and closes; Buy hands off to BuyVehicleSuccess
 * and closes; Shop keeps the panel. CheckToEnableBtn decides whether Buy or Shop is visible.
 */
using UnityEngine;
using System.Collections;

public class ConfirmationPanel : MonoBehaviour {

	public GameObject buyBtn,shopBtn,NotEnoughCoinsLbl;

	public void BackBtnClicked()
	{
		StartCoroutine(waitforSound(0));
	}
	
	public void BuyBtnClicked()
	{
		StartCoroutine(waitforSound(1));
	}
	
	public void ShopBtnClicked()
	{
		StartCoroutine(waitforSound(2));
	}
	IEnumerator waitforSound(int id)
	{
		if(Constants.isSoundOn() == true)
			audio.PlayOneShot(transform.root.GetComponent<VehicleSelection>().clickClip,1.0f);
		// The click plays from this object's audio source, so without this wait, destroying the
		// panel in cases 0 and 1 would cut the sound off.
		yield return new WaitForSeconds(0.15f);
		switch(id)
		{
		case 0:
			transform.root.GetComponent<VehicleSelection>().TotalCoinsUpdate();
			Singleton<Ref_Controller>.Instance.vehicleSelection_Ref.Parent3D(true);
			Destroy(gameObject);
			Resources.UnloadUnusedAssets();
		break;
		case 1:
			Singleton<Ref_Controller>.Instance.vehicleSelection_Ref.BuyVehicleSuccess();
			Destroy(gameObject);
			Resources.UnloadUnusedAssets();
		break;
		case 2:
			// Case 2 keeps the panel open, shows the label and opens the shop over it.
			NotEnoughCoinsLbl.SetActive(true);
			Singleton<Ref_Controller>.Instance.vehicleSelection_Ref.ShopPanelEnable("Shop_Panel_ConfirmationPanel");
			Resources.UnloadUnusedAssets();
		break;
		}
	}

	/// <summary>
	/// Buy and Shop are set independently, but CheckToEnableBtn always passes opposite values, so
	/// exactly one of them shows.
	/// </summary>
	public void EnableBtn(bool buyVal,bool shopVal)
	{
		buyBtn.SetActive (buyVal);
		shopBtn.SetActive (shopVal);
	}

	/// <summary>
	/// Only vehicle indexes 1 and 2 can enable Buy, and only when the coins cover the price; the
	/// check spends nothing.
	/// </summary>
	public void CheckToEnableBtn()
	{
		if(VehicleSelection.vehicleIndex==1 && (Singleton<StoreManager>.Instance.canBuyItem(Singleton<Ref_Controller>.Instance.vehicleSelection_Ref.vehiclePriceList[VehicleSelection.vehicleIndex])))
		{EnableBtn(true,false);}
		else if(VehicleSelection.vehicleIndex==2 && (Singleton<StoreManager>.Instance.canBuyItem(Singleton<Ref_Controller>.Instance.vehicleSelection_Ref.vehiclePriceList[VehicleSelection.vehicleIndex])))
		{EnableBtn(true,false);}
		else
		{EnableBtn(false,true);}
	}
}
