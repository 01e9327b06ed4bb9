using UnityEngine;

/// <summary>
/// Holds one object per level, each with LevelData and LevelHandler, and shows only the current
/// level's. Level numbers start at 1, so level 1 is levels[0].
/// </summary>
public class LevelSpawnHandler : MonoBehaviour
{
    public GameObject[] levels;

    public LevelData CurrentLevelData
    {
        get { return levels[UserPrefs.currentLevel - 1].GetComponent<LevelData>(); }
    }

    public LevelHandler CurrentLevelHandler
    {
        get { return levels[UserPrefs.currentLevel - 1].GetComponent<LevelHandler>(); }
    }

    void Start()
    {
        for (int i = 0; i < levels.Length; i++)
        {
            levels[i].SetActive(i == UserPrefs.currentLevel - 1);
        }
    }
}
