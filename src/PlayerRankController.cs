/*
 * Singleton that awards experience after play and raises the player's rank against the thresholds
 * in rankData, reading and writing through PlayerDataController.Instance, which must exist before
 * Start. isRankUp reports the outcome of the latest check.
 */
using UnityEngine;

public class PlayerRankController : SingeltonBase<PlayerRankController>
{
	public RankData[] rankData;
	public bool isRankUp;
	public long ExpPoints ;
	public int currentRank = 1;

	void Start(){

		ExpPoints = PlayerDataController.Instance.playerData.getPlayerExperiencePoints();
		currentRank = PlayerDataController.Instance.playerData.getPlayerRank();

	}

	public void calculatePlayerExperiencePoints(int accuracy, int headshots){

		// The award is per call: accuracy 80 with 4 headshots gives 80 + 75 + 12 = 167, added to
		// the stored total and saved at once.
		ExpPoints = accuracy + 75 + (headshots * 3);
		PlayerDataController.Instance.playerData.setPlayerExperiencePoints(ExpPoints);
		PlayerDataController.Instance.Save();
	}

	public void RankUpCheck(){
		// Rank 10 is the cap; at or above it nothing changes and isRankUp keeps its last value.
		if (PlayerDataController.Instance.playerData.getPlayerRank () < 10) {
			// Indexing by the current rank reads the next rank's threshold, so rank 3 compares
			// against rankData[3]; rankData needs at least 10 entries. At most one rank is gained
			// per call, whatever the surplus.
			if (PlayerDataController.Instance.playerData.getPlayerExperiencePoints () >= rankData [PlayerDataController.Instance.playerData.getPlayerRank ()].ExperiencePoints) {   //playerRank array starts from 0
				PlayerDataController.Instance.playerData.incrementRank ();

				currentRank = PlayerDataController.Instance.playerData.getPlayerRank ();
				isRankUp = true;
			} else {
				isRankUp = false;
			}
		}

	}

}

[System.Serializable]
public class RankData{

	public int ExperiencePoints;
	public int Cash;
	public int Gold;
	public int bullets;

	public RankData(int experiencePoints_, int cash_, int gold_, int bullets_){

		ExperiencePoints = experiencePoints_;
		Cash = cash_;
		Gold = gold_;
		bullets = bullets_;

	}

}
