/*
 * Serializable save record for one player, holding currencies, rank, experience, consumables,
 * upgrade flags and a per-gun array. Most counters are private and change only through set methods
 * that add a delta to the current value rather than replace it, so a negative argument subtracts.
 * PlayerDataController writes an instance to disk with BinaryFormatter and reads it back in Load,
 * so fields added, renamed or retyped here affect how saves written earlier are read.
 */
using System;
using UnityEngine;

[Serializable]
public class PlayerData 
{
	private long PlayerGold       =   100;      // will be given from the start;
	private long PlayerCash       =   100;      // will be given from the start;
	private int PlayerRank        =   1;        // default level;
	private long PlayerExpPoints  =   0;        // for ranking
	private int PlayerMedKits     =   1;        // default medkit;
	public int PlayerEquippedGunID=   2;        // default equipped GUn
	private int PlayerGernades    =   2;
	public int PlayerNoGunReload  =   0;
	public int PlayerDamageIncrease =   0;
	public int PlayerShieldCount  =   0;
	public int PlayerSheildLevel  =   0;
	public float PlayerSheildValue=   1f;
	public float MAX_SHIELD_VALUE =	  20f;
	public bool PlayerShieldEnable=   false;
	public int lastCompletedLevel =   1;
	public int gameVersion		  =   1;
	public int lastSelectedGun    =   3;

	public bool isNoReload;

	public bool isInfiniteBullets ; 

	public bool isfiftyPercentDamage;

	public bool isFireRatethirty;

	public bool isDoubleCash;

	public bool isAutoAim;

	public int tutorialState = 0; // initial

	public bool autoFire;

	public bool isGunSwape;

	public bool isSlomoAvailable;

	public bool isShockWavAvailable;

	public bool is30HealthAvailable;

	public bool is50DamageAvailable;

	/// <summary>
	/// Per-gun save state, filled by PlayerDataController.SetDefaultData from the PlayerGun
	/// components in its GunsList when no readable save exists.
	/// </summary>
	[SerializeField]
	public PlayerGunSerialized[] GunsList;

	public long getPlayerGold()
	{
		return PlayerGold;
	}
	public long getPlayerCash()
	{
		return PlayerCash;
	}
	public int getPlayerRank(){
		return PlayerRank;
	}

	public int getPlayerMedKits(){
		return PlayerMedKits;
	}

	public int getPlayerGernades(){
		return PlayerGernades;
	}

	public long getPlayerExperiencePoints(){
		return PlayerExpPoints;
	}


	// adding the coins for player 
	public void setPlayerGold(long value){
		// Adds to the balance: setPlayerGold(-30) on 100 leaves 70. There is no lower bound, so
		// the total can go below zero.
		PlayerGold = PlayerGold + value;
	}
	public void setPlayerCash(long value){
		PlayerCash = PlayerCash + value;
	}
	public void setPlayerRank(int value){
		PlayerRank = PlayerRank + value;
	}
	public void setPlayerMedKits(int value){
		// Only medkits are guarded: a change that would leave the count below zero is dropped
		// whole, so 1 medkit with value -2 stays at 1.
		if(PlayerMedKits + value >= 0)
			PlayerMedKits = PlayerMedKits + value;
	}
	public void setPlayerGernades(int value){
		PlayerGernades = PlayerGernades + value;
	}
	/// <summary>
	/// Raises rank by exactly one; PlayerRankController.RankUpCheck calls this once per successful
	/// check.
	/// </summary>
	public void incrementRank(){
		PlayerRank ++;
	}

	public void setPlayerExperiencePoints(long value){
		// Experience accumulates: each call adds the new award to the stored total.
		PlayerExpPoints = PlayerExpPoints + value;
	} 

}
