/*
 * Singleton that owns the live PlayerData, keeps it across scene loads and persists it as a binary
 * file under Application.persistentDataPath. On Awake it loads the file, or builds gun defaults
 * from the PlayerGun components in GunsList when the file is missing or fails to deserialize, then
 * writes it straight back so a file exists from then on. Other scripts read and change playerData
 * through Instance and call Save to persist it.
 */
using UnityEngine;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

public class PlayerDataController : SingeltonBase<PlayerDataController> 
{
	public enum GUN_STATE{
		LOCKED=0,
		UNLOCKED=1,
		EQUIPED=2
	};

	/// <summary>
	/// Appended directly to persistentDataPath, hence the leading slash.
	/// </summary>
	private const string DataFileName = "/zombiehuntindata.dat"; 
	public PlayerGun[] GunsList;
	[HideInInspector]
	public PlayerData playerData = new PlayerData();


	private void Awake(){

		// Load must come before Save, or the defaults would overwrite the stored file.
		Load();
		Save();

		DontDestroyOnLoad(gameObject);
	}

	private void SetDefaultData() // setting the data a fresh
	{
		// Builds one serializable record per scene gun in the same order, so index i in both
		// arrays is the same gun. Other PlayerData fields keep whatever the current playerData
		// instance holds.
		playerData.GunsList = new PlayerGunSerialized[GunsList.Length];
		// now we are copying the gun data into the player data

		playerData.gameVersion = 1;
		playerData.autoFire = false;

		// gun data
		for(int i = 0; i<GunsList.Length; i++)
		{
			playerData.GunsList[i] = new PlayerGunSerialized();
			playerData.GunsList[i].capicty 		= GunsList[i].capicty;
			playerData.GunsList[i].damage		= GunsList[i].damage;
			playerData.GunsList[i].fireRate		= GunsList[i].fireRate;
			playerData.GunsList[i].gunLevel		= GunsList[i].gunLevel;
			playerData.GunsList[i].gunState		= GunsList[i].gunState;
			playerData.GunsList[i].id 			= GunsList[i].id;
			playerData.GunsList[i].isAutoAim 	= GunsList[i].isAutoAim;
			// PlayerGun's gun_name is stored as name here.
			playerData.GunsList[i].name 		= GunsList[i].gun_name;
			playerData.GunsList[i].priceCash	= GunsList[i].priceCash;
			playerData.GunsList[i].priceGold	= GunsList[i].priceGold;
			playerData.GunsList[i].unlockRank	= GunsList[i].unlockRank;
			playerData.GunsList[i].aboutGunMessage = GunsList[i].aboutGunMessage;
			playerData.GunsList[i].accuracy 	= GunsList[i].accuracy;
			playerData.GunsList[i].reloadTime 	= GunsList[i].reloadTime;
			playerData.GunsList[i].totalBullets	= GunsList[i].totalBullets;
		}
	}

	private void ExportData()
	{
	}

	private void ImportData()
	{
	}

	private void RestoreData()
	{
		ImportData();
	}

	public void Save()
	{
		BinaryFormatter bf = new BinaryFormatter();

		// File.Create truncates any existing file, so each Save replaces the whole record.
		FileStream fileStream = File.Create (Application.persistentDataPath+DataFileName);
		bf.Serialize (fileStream, playerData);

		fileStream.Close ();
	}


	public void Load()
	{
		if( File.Exists(Application.persistentDataPath + DataFileName))
		{
			BinaryFormatter bf = new BinaryFormatter();

			FileStream fileStream = File.Open(Application.persistentDataPath+DataFileName, FileMode.Open);
			try {
				// A successful read replaces playerData wholesale; on failure the catch rebuilds
				// the gun list on the instance already held.
				playerData = (PlayerData)bf.Deserialize(fileStream);
			} catch (System.Exception) {
				// A corrupt or incompatible file starts afresh, as a missing one does.
				SetDefaultData();
			} finally {
				fileStream.Close ();
			}
			// Runs after both successful and failed reads of an existing file.
			RestoreData();
		}else{
			SetDefaultData();
		}


	}

}
