using UnityEngine;

/// <summary>
/// The saved profile (kept from the menu on), and the gameplay scene's pedestrians and civilians.
/// </summary>
public static partial class Scenes
{
    static PlayerGun Gun(Transform parent, int id, string name, PlayerDataController.GUN_STATE state, int unlockRank, int priceCash)
    {
        PlayerGun gun = Make(name, parent).AddComponent<PlayerGun>();
        gun.id = id;
        gun.gun_name = name;
        gun.gunState = state;
        gun.unlockRank = unlockRank;
        gun.priceCash = priceCash;
        gun.damage = 10f * (id + 1);
        gun.capicty = 30;
        gun.totalBullets = 120;
        return gun;
    }

    // The profile: its guns, and the experience points each rank needs (rankData[rank] to pass rank).
    static void Profile()
    {
        GameObject go = Make("Profile");
        PlayerDataController data = go.AddComponent<PlayerDataController>();
        data.GunsList = new[]
        {
            Gun(go.transform, 0, "Shotgun", PlayerDataController.GUN_STATE.UNLOCKED, 1, 0),
            Gun(go.transform, 1, "AssultRifle", PlayerDataController.GUN_STATE.LOCKED, 3, 500),
            Gun(go.transform, 2, "Gatling", PlayerDataController.GUN_STATE.EQUIPED, 1, 0),
            Gun(go.transform, 3, "RocketLauncher", PlayerDataController.GUN_STATE.LOCKED, 6, 2000),
        };
        PlayerRankController rank = go.AddComponent<PlayerRankController>();
        int[] points = { 0, 100, 300, 600, 1000, 1500, 2100, 2800, 3600, 4500 };
        rank.rankData = new RankData[points.Length];
        for (int i = 0; i < points.Length; i++) rank.rankData[i] = new RankData(points[i], 100 * i, 5 * i, 30 * i);
    }
}
