using UnityEngine;

public class FollowPlayerMiniMap : MonoBehaviour {
    public Transform player;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        // Follows only X and Z so the minimap camera keeps its height.
        transform.position = new Vector3(player.position.x, transform.position.y, player.position.z);
    }
}
