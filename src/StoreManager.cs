/*
 * Keeps the coin balance in PlayerPrefs under "coins", seeded to 5 on first Awake, and provides
 * read, add, subtract and affordability checks. buyCoins grants 50 coins when the stored
 * totalPoints is at least 1000, and the coinsPackNCB methods grant 50, 100 or 200.
 */
using UnityEngine;

public class StoreManager : Singleton<StoreManager> {

	int local_coins_count;
	public StoreManager () {}

	int points_count;

	
	int coinsPack = 50;
	int coinsPack1 = 50;
	int coinsPack2 = 100;
	int coinsPack3 = 200;
	
	int points_to_purchase_coinsPack = 1000;
	
	void Awake(){


		if(!PlayerPrefs.HasKey("coins")){

			PlayerPrefs.SetInt("coins", 5);
		}

	}
	
	public int GetCoinsCount(){

		local_coins_count = PlayerPrefs.GetInt("coins", 5);
		return local_coins_count;

	}
	
	public void AddCoins(int val){

		local_coins_count = PlayerPrefs.GetInt("coins", 0);
		local_coins_count += val;
		PlayerPrefs.SetInt("coins",local_coins_count);
	}
	
	public void DecrementCoins(int val){
	
		local_coins_count = PlayerPrefs.GetInt("coins", 0);
		
		local_coins_count -= val;
		
		PlayerPrefs.SetInt("coins",local_coins_count);

	}

	public bool canBuyItem(int cost){

		local_coins_count = PlayerPrefs.GetInt("coins", 0);

		// True when the balance covers the cost or more; for example 5 coins against a cost of 5
		// gives 0 >= 0.
		if(local_coins_count - cost >= 0){

			return true;

		}else{

			return false;
		}


	}
	
	public bool buyCoins(){
		
		local_coins_count = PlayerPrefs.GetInt("coins", 0);
		
		points_count =  PlayerPrefs.GetInt("totalPoints", 0);
		
		if (points_count - points_to_purchase_coinsPack >= 0 )
		{
		    AddCoins(coinsPack);
		    return true;
		}
		else
		{	
			return false;
		}
	
	}
	
	public void coinsPack1CB(){
		
		AddCoins(coinsPack1);
	}

	public void coinsPack2CB(){
		
		AddCoins(coinsPack2);
	}

	public void coinsPack3CB(){
		
		AddCoins(coinsPack3);
	}

}
