/*
 * Drives the vehicle selection screen. The arrows cycle through vehiclesList and show one model
 * with either the colour panel or a priced lock panel. The colour buttons tint that model. The
 * choices live in the static vehicleIndex and vehicleColorIndex, which VehicleController reads in
 * the next scene. Ownership is kept in PlayerPrefs under "vehicle" plus the index. The shop and
 * buy buttons spawn panels and hide Parent_3d while those panels are open.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class VehicleSelection : MonoBehaviour {

    public AudioClip clickClip;
	public UILabel totalCoinsLbl;
	public GameObject[] vehiclesList;
    public GameObject ShopPrefab,ConfirmationPrefab;
    public GameObject Parent, Parent_3d;
    public GameObject Color_Panel, LockPanel;
    /// <summary>
    /// Static so the choice survives the scene load; Initialize resets it to 0 on each visit.
    /// </summary>
    public static int vehicleIndex = 0;
    public UILabel[] colorLblList;
    public Material[] vehicleColorList;
    public static int vehicleColorIndex;
	/// <summary>
	/// Indexed by vehicleIndex, so it needs one entry per vehicle; vehicle 0 costs nothing.
	/// </summary>
	public int[] vehiclePriceList = new int[]{0,4000,6000};
	
	void Awake(){
		
		// Tests the key for the current index and writes vehicle0 = 0. Vehicle 0 reads as owned
		// either way, because a missing key defaults to 0.
		if(!PlayerPrefs.HasKey("vehicle" + vehicleIndex)){
			PlayerPrefs.SetInt("vehicle0", 0);
		}
   }

	void Start () {
	
		Initialize();
		if(Constants.isMusicOn())
		{
			audio.Play();
		}
        GameObject obj = GameObject.FindGameObjectWithTag("Admob");
        if (obj != null)
        {
            // Asks the object tagged Admob, if there is one, to show its banner.
            obj.SendMessage("ShowBanner");
        }

		
	}

	void Initialize()
	{ 
		vehicleIndex = 0;
		// Registering here lets ShopPanelUI call Parent3D and TotalCoinsUpdate on this screen.
		Singleton<Ref_Controller>.Instance.vehicleSelection_Ref = this;
		EnableVehicle();
		Color_Panel.SetActive(true);
		LockPanel.SetActive(false);
		TotalCoinsUpdate();

	}

	public void TotalCoinsUpdate()
	{ 
        if(totalCoinsLbl.gameObject != null)
        { 
            totalCoinsLbl.text = "" + Singleton<Shop>.Instance.GetCoinsCount();
        }
	}

	// Update is called once per frame
	void Update () {
	
		
		if(Input.GetKeyDown(KeyCode.Escape)){
			Application.LoadLevel("MainMenu");
            Resources.UnloadUnusedAssets();
		}
	}


    public void Parent3D(bool val)
    {
        Parent_3d.SetActive(val);
    }

    public void ShopBtnClicked()
    {
        if (Constants.isSoundOn())
        {
            audio.PlayOneShot(clickClip);
        }
        // The 3D models stay hidden while the shop is open; ShopPanelUI.BackBtnClicked shows them
        // again.
        Parent3D(false);
        ShopPanelEnable("Shop_Panel_VehicleSelection");
    }

    public void ShopPanelEnable(string name)
    {
        print("shop panel show");
        GameObject shopObj = Instantiate(ShopPrefab, new Vector3(1, 1, 1), Quaternion.Euler(0, 0, 0)) as GameObject;
        // Local position and scale are reset after parenting so the panel sits at Parent's origin
        // at unit scale. The name is what ShopPanelUI's back button dispatches on.
        shopObj.transform.parent = Parent.transform;
        shopObj.transform.localPosition = new Vector3(0, 0, 0);
        shopObj.transform.localScale = new Vector3(1, 1, 1);
        shopObj.transform.name = name;
    }

    public void BackPressed()
    {
        StartCoroutine(waitforSound(3));
    }

	public void PlayClicked()
	{
		StartCoroutine(waitforSound(2));	
	}

    IEnumerator waitforSound(int id)
    {
        if (Constants.isSoundOn())
        {
            audio.PlayOneShot(clickClip);
        }
        // The short wait lets the click be heard before the scene changes. Ids are 1 Store, 2
        // LevelSelection (Play) and 3 MissionSelection (Back); any other id only plays the click.
        yield return new WaitForSeconds(0.15f);

       switch(id){
    	   case 1:
			Application.LoadLevel("Store");
			Resources.UnloadUnusedAssets();
	   		break;
		case 2:
			Application.LoadLevel("LevelSelection");
			Resources.UnloadUnusedAssets();
		   	break;
		case 3:
			Application.LoadLevel("MissionSelection");
			Resources.UnloadUnusedAssets();
			break;
    	}
    }

	void CheckLockStatus() { 
		
		string vehicleName = "vehicle" + vehicleIndex;
		// A bought vehicle stores its own index, so the two names match only after purchase. For
		// example, vehicleIndex 2 with stored 0 compares vehicle2 to vehicle0, so the vehicle
		// locks and shows 6000. A missing key reads 0, so vehicle 0 always matches.
		string vehiclePurchasedName = "vehicle" + PlayerPrefs.GetInt("vehicle" + vehicleIndex, 0);
		print("vehicleName = " + vehicleName + "***vehiclePurchasedName = " + vehiclePurchasedName);
		
        if(vehicleName == vehiclePurchasedName){
			Color_Panel.SetActive(true);
			LockPanel.SetActive(false);
			
		}else{
			Color_Panel.SetActive(false);
			LockPanel.SetActive(true);
			LockPanel.transform.FindChild("Price").transform.FindChild("VehiclePrice").GetComponent<UILabel>().text = "" + vehiclePriceList[vehicleIndex];
		}
		
	}
	
	
	public void SetVehiclePurchased()
	{
        PlayerPrefs.SetInt("vehicle" + vehicleIndex, vehicleIndex);
    }

    void EnableVehicle()
    {
      for(int k=0;k<=vehiclesList.Length-1;k++){
            vehiclesList[k].SetActive(false);
      }
      vehiclesList[vehicleIndex].SetActive(true);
    }
    
    public void LeftArrowClick()
    {
        if (Constants.isSoundOn())
        {
            audio.PlayOneShot(clickClip);
        }
        // Wraps around: with three vehicles, left from 0 goes to 2, and right from 2 goes to 0.
        if (vehicleIndex == 0)
        {
            vehicleIndex = vehiclesList.Length - 1;
        }
        else
        {
            vehicleIndex--;
        }
		CheckLockStatus();
        EnableVehicle();
       
    }
    
    public void RightArrowClick()
    {
        if (Constants.isSoundOn())
        {
            audio.PlayOneShot(clickClip);
        }
        if (vehicleIndex == vehiclesList.Length - 1)
        {
            vehicleIndex =  0;
        }
        else
        {
            vehicleIndex++;
        }
		CheckLockStatus();
		EnableVehicle();
    }



    public void Color_1()
    {
        StartCoroutine(waitforSound(vehicleIndex, vehicleColorList[0]));
        // The index is stored at once, while the tint is applied after the click delay. The
        // coroutine gets the vehicle index as its id.
        vehicleColorIndex = 0;
    }

    public void Color_2()
    {
        StartCoroutine(waitforSound(vehicleIndex, vehicleColorList[1]));
        vehicleColorIndex = 1;
	}
	
	public void Color_3()
    {
        StartCoroutine(waitforSound(vehicleIndex, vehicleColorList[2]));
        vehicleColorIndex = 2;
    }

    public void Color_4()
    {
        StartCoroutine(waitforSound(vehicleIndex, vehicleColorList[3]));
        vehicleColorIndex = 3;
    }



    /// <summary>
    /// This overload is chosen by the material argument. After 0.15 seconds it tints material slot
    /// 1 of the shown model's body child. Only ids 0 to 2 are tinted; other ids just play the
    /// click.
    /// </summary>
    IEnumerator waitforSound(int id,Material colorName)
    {
        if (Constants.isSoundOn())
        {
            audio.PlayOneShot(clickClip);
        }
        yield return new WaitForSeconds(0.15f);
        switch (id)
        {
            case 0:
			case 1:
			case 2:
                vehiclesList[vehicleIndex].gameObject.transform.FindChild("body").gameObject.GetComponent<MeshRenderer>().materials[1].color =  colorName.color;

                Resources.UnloadUnusedAssets();
                print("color change");
                
                break;
        }
    }

    public void BuyVehicleClicked()
    {
        if (Constants.isSoundOn())
        {
            audio.PlayOneShot(clickClip);
        }
        ConfirmationPanel();
        Parent3D(false);

    }

    public void BuyVehicleSuccess()
    {
		// Ownership is written and the colour panel shown before the price goes to Shop's buyCoins
		// for vehicles 1 and 2. Both branches set the same panels, so the result of buyCoins does
		// not change them.
		SetVehiclePurchased();
		Color_Panel.SetActive(true);
		LockPanel.SetActive(false);

		if(vehicleIndex == 1 && Singleton<Shop>.Instance.buyCoins(vehiclePriceList[vehicleIndex])){
			Color_Panel.SetActive(true);
			LockPanel.SetActive(false);

		}else if(vehicleIndex == 2 && Singleton<Shop>.Instance.buyCoins(vehiclePriceList[vehicleIndex])){
			Color_Panel.SetActive(true);
			LockPanel.SetActive(false);
		}
		TotalCoinsUpdate();
		Parent3D(true);

    }

    void ConfirmationPanel()
    {
        GameObject confirmationObj = Instantiate(ConfirmationPrefab, new Vector3(1, 1, 1), Quaternion.Euler(0, 0, 0)) as GameObject;
        confirmationObj.transform.parent = Parent.transform;
        confirmationObj.transform.localPosition = new Vector3(0, 0, 0);
        confirmationObj.transform.localScale = new Vector3(1, 1, 1);
		// Vehicles 1 and 2 get EnableBtn(true,false) when StoreManager's balance covers the price,
		// for example 5000 coins for vehicle 1 at 4000. Every other case, vehicle 0 included, gets
		// EnableBtn(false,true).
		if(vehicleIndex == 1 && Singleton<StoreManager>.Instance.canBuyItem(vehiclePriceList[vehicleIndex])){
			confirmationObj.GetComponent<ConfirmationPanel>().EnableBtn(true,false);
		}else if(vehicleIndex == 2 && Singleton<StoreManager>.Instance.canBuyItem(vehiclePriceList[vehicleIndex])){
			confirmationObj.GetComponent<ConfirmationPanel>().EnableBtn(true,false);
		}else{
			confirmationObj.GetComponent<ConfirmationPanel>().EnableBtn(false,true);
		}

    }


}
