/*
 * Offers extra time after a game over. Each buy button plays the click, then CheckBuyTime spends
 * coins through the Shop singleton.
 */
using UnityEngine;

public class GameOverUIController : BaseUI
{
	void Start()
	{
	}

	public void BuyTimer1(){
		
		if (Constants.isSoundOn ())
			Singleton<Ref_Controller>.Instance.gameManager_Ref.audio.PlayOneShot(Singleton<Ref_Controller>.Instance.gameManager_Ref.clickClip);

		// This button charges 100 coins for a timer of 60.
		CheckBuyTime (100, 60.0f);
	}

	public void BuyTimer2(){
		
		if (Constants.isSoundOn ())
			Singleton<Ref_Controller>.Instance.gameManager_Ref.audio.PlayOneShot(Singleton<Ref_Controller>.Instance.gameManager_Ref.clickClip);

		CheckBuyTime (500, 200.0f);
	}

	void CheckBuyTime(int buyTimerPrice, float timeInc)
	{
		
		// On a successful purchase the game unpauses, the timer is replaced by timeInc rather than
		// added to, the minimap camera is turned on and this panel is removed. Otherwise the
		// in-game shop panel opens.
		if (Singleton<Shop>.Instance.buyCoins(buyTimerPrice)) {
			Time.timeScale = 1;
			Singleton<Ref_Controller>.Instance.uiManager_Ref.timer = timeInc;
			Singleton<Ref_Controller>.Instance.uiManager_Ref.MiniMapCam(true);
			Destroy (gameObject);
		} else {
			print ("buy time suc ");
			Singleton<Ref_Controller>.Instance.uiManager_Ref.ShopPanelEnable("Shop_Panel_GamePlayScene");		
		}
	}
}
