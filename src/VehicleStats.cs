using UnityEngine;

public class VehicleStats : MonoBehaviour {

    /// <summary>
    /// This field hides the inherited Object.name, so reading name through a VehicleStats reference
    /// gives this value, not the GameObject's name.
    /// </summary>
    public string name;
    public float topspeed;
    public float accel;
    public float control;
    public int price;
    public static bool temp;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	    
	}
}
