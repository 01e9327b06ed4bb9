/*
 * Steps the player through an ordered list of checkpoints. The first one can be shown on enable.
 * Each call to EnableNextCheckpoint hides the current checkpoint and shows the next one. On the
 * last checkpoint, levelCompleteOnLast decides whether it stays as it is or is hidden.
 */
using UnityEngine;

public class LevelHandler : MonoBehaviour
{
    // Arrays
    [Header("Transforms")]
    public Transform[] checkpoints;

    // Integers
    [Header("int")]
    [SerializeField]
    private int curCheckpoint;
    [SerializeField]
    private int curInstruction;

    // Booleans
    [Header("Bool")]
    public bool enableCheckpointOnStart = true;
    public bool levelCompleteOnLast = true;

    void OnEnable()
    {
        if (enableCheckpointOnStart)
            checkpoints[0].gameObject.SetActive(true);
    }

    void Update()
    {
    }

  
    public void EnableNextCheckpoint()
    {
        // Example: with 3 checkpoints and curCheckpoint at 2, 2 + 1 >= 3, so the index stays at 2
        // and no further checkpoint is activated.
        if (curCheckpoint + 1 >= checkpoints.Length)
        {
            if(!levelCompleteOnLast)
            {
                DisablCurCheckpoint();
            }
        }
        else
        {
            if (checkpoints[curCheckpoint].gameObject.activeSelf)
            {
                checkpoints[curCheckpoint].gameObject.SetActive(false);
            }
            curCheckpoint++;
            checkpoints[curCheckpoint].gameObject.SetActive(true);
        }

        
    }
    public void DisablCurCheckpoint()
    {
        checkpoints[curCheckpoint].gameObject.SetActive(false);
    }
}
