/*
 * When shown, this panel unlocks the next stage, computes the level-complete reward, credits it to
 * the Shop and displays each part.
 */
using System;
using UnityEngine;

public class LevelCompleteUi : BaseUI {

	public UILabel bonus;
	public UILabel timeBonus;
	public UILabel totalBonus;
	public UILabel coinBonus;

	int currBonus;
	int currTimeBonus;
	int currTotalBonus;
	int cointotalBonus;

	void Start()
	{
		Singleton<GameController>.Instance.UnlockNextStage ();
		currBonus = Singleton<Ref_Controller>.Instance.uiManager_Ref.counter * 70;
		bonus.text = currBonus.ToString();
		// Convert.ToInt16 rounds half the remaining timer to the nearest whole number, with ties
		// going to even. A timer of 45 gives 22.5, which is shown as 22.
		currTimeBonus = Convert.ToInt16(Singleton<Ref_Controller>.Instance.uiManager_Ref.timer / 2);
		timeBonus.text = currTimeBonus.ToString();

		cointotalBonus =  Singleton<Ref_Controller>.Instance.gameManager_Ref.total_violation;
		coinBonus.text = cointotalBonus.ToString ();

		// Example: a counter of 3 gives 210; adding a time bonus of 22 and a total_violation of 10
		// makes 242 coins in all.
		currTotalBonus = currBonus + currTimeBonus+cointotalBonus;
		print ("total coins add " + currTotalBonus);
		Singleton<Shop>.Instance.AddCoins (currTotalBonus);

		totalBonus.text = currTotalBonus.ToString ();
	}

	public void NextPressed()
	{
		// Raises the selected level, then reuses Replay to reload the scene with it.
		Singleton<GameController>.Instance.SelectedLevel++;
		Replay();
	}
}
