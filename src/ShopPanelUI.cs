/*
 * Runs one instance of the coin shop panel. Start looks up the OpenIABTest component on the object
 * tagged IAB, and each CoinPack handler forwards its button to the matching purchase call on it.
 * The back button removes the panel and picks its cleanup by the GameObject's name, which the
 * spawner sets; VehicleSelection.ShopPanelEnable assigns Shop_Panel_VehicleSelection.
 */
using UnityEngine;


public class ShopPanelUI : MonoBehaviour
{

    private OpenIABTest IAB_Obj;

    void Start()
    {

        if (GameObject.FindWithTag("IAB").gameObject != null)
        {
            IAB_Obj = GameObject.FindWithTag("IAB").GetComponent<OpenIABTest>();
        }
    }

    public void BackBtnClicked()
    {
        print("back btn click");
        // Each known name restores the screen the panel was opened over, then destroys the panel;
        // any other name leaves the panel in place.
        if (gameObject.name == "Shop_Panel_VehicleSelection")
        {
            if (Constants.isSoundOn())
            {
                audio.PlayOneShot(transform.root.GetComponent<VehicleSelection>().clickClip, 1.0f);
            }
            // The selection screen hid its 3D vehicles when it opened the shop, so they are shown
            // again and the coin label is refreshed to show any purchase.
            Singleton<Ref_Controller>.Instance.vehicleSelection_Ref.Parent3D(true);
            Singleton<Ref_Controller>.Instance.vehicleSelection_Ref.TotalCoinsUpdate();
            Destroy(gameObject);
        }
        else if (gameObject.name == "Shop_Panel_GamePlayScene")
        {
            if (Constants.isSoundOn())
            {
                Singleton<Ref_Controller>.Instance.gameManager_Ref.audio.PlayOneShot(Singleton<Ref_Controller>.Instance.gameManager_Ref.clickClip, 1.0f);
            }
            Destroy(gameObject);
        }else if (gameObject.name == "Shop_Panel_ConfirmationPanel") {
            if (Constants.isSoundOn()) {
                audio.PlayOneShot(transform.root.GetComponent<VehicleSelection>().clickClip, 1.0f);
            }
            FindObjectOfType<ConfirmationPanel>().CheckToEnableBtn();
            Destroy(gameObject);
        }

    }


    /// <summary>
    /// Each pack handler needs Start to have found the IAB object first.
    /// </summary>
    public void CoinPack_1()
    {
        print("CoinPack_ 1");
        IAB_Obj.purchasePack1();
    }

    public void CoinPack_2()
    {
        print("CoinPack_ 2");
        IAB_Obj.purchasePack2();
    }

    public void CoinPack_3()
    {
        print("CoinPack_ 3");
        IAB_Obj.purchasePack3();
    }

    public void CoinPack_4()
    {
        print("CoinPack_ 4");
        IAB_Obj.purchasePack4();
    }

    public void CoinPack_5()
    {
        print("CoinPack_ 5");
        IAB_Obj.purchasePack5();
    }


}
