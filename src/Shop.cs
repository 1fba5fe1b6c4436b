/*
 * Keeps the persistent coin balance in PlayerPrefs under "coins", seeding 5 on the first run, and
 * offers add, spend and coin-pack methods. The first instance survives scene loads and later ones
 * destroy themselves. Every method reads the stored value fresh, so local_coins_count is only a
 * scratch copy.
 */
using UnityEngine;

public class Shop : Singleton<Shop> {


	private static bool objCreated=false;
	private void Awake()
	{
		if(objCreated == false)
		{
			DontDestroyOnLoad(gameObject);
			objCreated=true;
		}
		else
		{Destroy(gameObject);}

		if(PlayerPrefs.HasKey("coins") == false)
		{
			PlayerPrefs.SetInt("coins",5);
		}
	}
	
	private int local_coins_count;
	
	private int coinPack1=1500,coinPack2=8000,coinPack3=15500,coinPack4=22500,coinPack5=35000;
	
	public int GetCoinsCount()
	{
		local_coins_count = PlayerPrefs.GetInt("coins",5);
		return local_coins_count;
	}
	
	public void AddCoins(int val)
	{
		local_coins_count = PlayerPrefs.GetInt("coins",0);
		local_coins_count+=val;
		PlayerPrefs.SetInt("coins",local_coins_count);
		print ("AddCoins == AddCoins");
	}
	
	public void DecrementCoins(int val)
	{
		local_coins_count = PlayerPrefs.GetInt("coins",0);
		local_coins_count-=val;
		// A result of zero or less stores 0: 3 minus 10 stores 0, not -7.
		if(local_coins_count>0)
		{PlayerPrefs.SetInt("coins",local_coins_count);}
		else
		{
			local_coins_count = 0;
			PlayerPrefs.SetInt("coins",local_coins_count);
		}
	}
	
	public bool buyCoins(int cost)
	{
		local_coins_count = PlayerPrefs.GetInt("coins",0);
		// Spends only when the balance covers the cost; a balance of 100 with a cost of 100
		// succeeds and leaves 0.
		if(local_coins_count - cost >= 0)
		{
			DecrementCoins(cost);
			return true;
		}
		
		return false;
	}
	public void coinsPack1CB()
	{
		AddCoins(coinPack1);
		
	}
	public void coinsPack2CB()
	{
		AddCoins(coinPack2);
		
	}
	public void coinsPack3CB()
	{
		AddCoins(coinPack3);
		
	}
	public void coinsPack4CB()
	{
		AddCoins(coinPack4);
		
	}
	
	public void coinsPack5CB()
	{
		AddCoins(coinPack5);
	}
}
