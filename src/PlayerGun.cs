/*
 * Two parallel gun descriptions: PlayerGun is a MonoBehaviour configured in the scene, and
 * PlayerGunSerialized is its plain serializable copy stored in PlayerData.GunsList.
 * PlayerDataController.SetDefaultData copies every field across, mapping gun_name to name, so a
 * field added to one needs a matching field and copy line.
 */
using UnityEngine;
using System;

public class PlayerGun : MonoBehaviour 
{
	public int id;
	public string gun_name;
	public float damage;
	public float fireRate;
	public bool isAutoAim;
	public int capicty;
	public int priceCash;
	public int priceGold;
	public int unlockRank;
	public PlayerDataController.GUN_STATE gunState;
	/// <summary>
	/// Defaults to level 1 on the component; the serialized copy has no default of its own and
	/// takes this value when copied.
	/// </summary>
	public int gunLevel = 1;
	public string aboutGunMessage;
	// now the new updates
	public float accuracy;
	public float reloadTime;
	public int totalBullets;
}

[System.Serializable]
public class PlayerGunSerialized
{
	public int id;
	public string name;
	public float damage;
	public float fireRate;
	public bool isAutoAim;
	public int capicty;
	public int priceCash;
	public int priceGold;
	public int unlockRank;
	public PlayerDataController.GUN_STATE gunState;
	public int gunLevel;
	public string aboutGunMessage;
	// now the new updates
	public float accuracy;
	public float reloadTime;
	public int totalBullets;
}
