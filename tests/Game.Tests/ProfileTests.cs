/*
 * Checks that player data written by Save survives a Session restart, and that experience points
 * raise the rank one step for each RankUpCheck.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class ProfileTests
{
    /// <summary>
    /// This is read through the singleton on every access, so after Restart it returns the new
    /// instance's data.
    /// </summary>
    static PlayerData Profile { get { return PlayerDataController.Instance.playerData; } }

    [Fact]
    public void TheDataFileKeepsGoldCashRankAndGunsOverARestart()
    {
        var game = new Session();
        // The data file exists right after the first start, before any Save is sent.
        Assert.True(File.Exists(Application.persistentDataPath + "/zombiehuntindata.dat"));
        Assert.Equal(100, Profile.getPlayerGold());
        Assert.Equal(PlayerDataController.GUN_STATE.EQUIPED, Profile.GunsList[2].gunState);

        Profile.setPlayerGold(50);
        Profile.setPlayerCash(-40);
        Profile.incrementRank();
        Profile.GunsList[1].gunState = PlayerDataController.GUN_STATE.UNLOCKED;
        // The changes stay in memory until Save is sent. Quit then ends the game before the
        // restart reloads the file.
        game.Run("send Profile Save", "quit");

        game.Restart();
        // Gold of 100 plus 50 gives 150. Cash of 60 after adding -40 means cash started at 100, so
        // both setters add to the stored value.
        Assert.Equal(150, Profile.getPlayerGold());
        Assert.Equal(60, Profile.getPlayerCash());
        Assert.Equal(2, Profile.getPlayerRank());
        Assert.Equal(4, Profile.GunsList.Length);
        Assert.Equal("AssultRifle", Profile.GunsList[1].name);
        Assert.Equal(PlayerDataController.GUN_STATE.UNLOCKED, Profile.GunsList[1].gunState);
    }

    [Fact]
    public void PointsRaiseTheRankOneStepAtEachThreshold()
    {
        var game = new Session();
        PlayerRankController ranks = PlayerRankController.Instance;
        ranks.calculatePlayerExperiencePoints(24, 0);     // 99 points: rank 2 needs 100
        game.Run("send Profile RankUpCheck");
        Assert.False(ranks.isRankUp);
        Assert.Equal(1, Profile.getPlayerRank());

        ranks.calculatePlayerExperiencePoints(200, 5);    // 99 + 290 = 389: past 100 and 300, one step a check
        game.Run("send Profile RankUpCheck");
        Assert.True(ranks.isRankUp);
        Assert.Equal(2, ranks.currentRank);
        game.Run("send Profile RankUpCheck");
        Assert.Equal(3, Profile.getPlayerRank());
        game.Run("send Profile RankUpCheck");
        Assert.False(ranks.isRankUp);

        game.Run("send Profile Save", "quit");
        game.Restart();
        Assert.Equal(389, Profile.getPlayerExperiencePoints());
        Assert.Equal(3, PlayerRankController.Instance.currentRank);
    }
}
