using UnityEngine;

/// <summary>
/// Marker component; the class adds no behaviour of its own.
/// </summary>
public class AIRacerWayPoint : MonoBehaviour
{
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
