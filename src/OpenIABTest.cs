/*
 * Subscribes to the billing service's purchase-succeeded event while enabled and unsubscribes when
 * disabled. Each purchase method requests one product by its SKU; when a success event arrives, a
 * coin pack SKU calls the matching Shop callback and remove_ads sends PurchaseSuccesCb with 0 to
 * the main menu controller.
 */
using UnityEngine;
using OnePF;

/// <summary>
/// Sits on the object tagged IAB: buys the coin packs and ad removal through the billing service;
/// only a paid purchase credits anything.
/// </summary>
public class OpenIABTest : MonoBehaviour {

	void OnEnable () {
		OpenIABEventManager.purchaseSucceededEvent += purchaseSucceeded;
	}

	void OnDisable () {
		OpenIABEventManager.purchaseSucceededEvent -= purchaseSucceeded;
	}

	public void purchasePack1 () { OpenIAB.purchaseProduct ("coins_pack_1"); }
	public void purchasePack2 () { OpenIAB.purchaseProduct ("coins_pack_2"); }
	public void purchasePack3 () { OpenIAB.purchaseProduct ("coins_pack_3"); }
	public void purchasePack4 () { OpenIAB.purchaseProduct ("coins_pack_4"); }
	public void purchasePack5 () { OpenIAB.purchaseProduct ("coins_pack_5"); }
	public void purchaseRemoveAds () { OpenIAB.purchaseProduct ("remove_ads"); }

	/// <summary>
	/// A SKU that matches no case is ignored; the remove_ads branch needs a MainMenuUiController in
	/// the loaded scene.
	/// </summary>
	void purchaseSucceeded (Purchase purchase)
	{
		switch (purchase.Sku) {
		case "coins_pack_1":
			Singleton<Shop>.Instance.coinsPack1CB ();
			break;
		case "coins_pack_2":
			Singleton<Shop>.Instance.coinsPack2CB ();
			break;
		case "coins_pack_3":
			Singleton<Shop>.Instance.coinsPack3CB ();
			break;
		case "coins_pack_4":
			Singleton<Shop>.Instance.coinsPack4CB ();
			break;
		case "coins_pack_5":
			Singleton<Shop>.Instance.coinsPack5CB ();
			break;
		case "remove_ads":
			FindObjectOfType<MainMenuUiController> ().gameObject.SendMessage ("PurchaseSuccesCb", 0);
			break;
		}
	}
}
