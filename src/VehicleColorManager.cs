/*
 * Gives the vehicle body the material listed for the selected vehicle number, once, at Start.
 */
using UnityEngine;

[System.Serializable]
public class VehicleMaterial {
    public int vehicleNo;
    public Material texture;
}

public class VehicleColorManager : MonoBehaviour {

    public MeshRenderer bodyPart;
    public VehicleMaterial[] textures;
    
	// Use this for initialization
	void Start () {
        SetVehicleColor();
    }
	
	// Update is called once per frame
	void Update () {
	    
	}

    
    void SetVehicleColor() {
        // Slot 0 is replaced in the array read from materials, which is then assigned back. If
        // several entries match, the last one wins.
        foreach(VehicleMaterial item in textures) {
            if(item.vehicleNo == UserPrefs.currentVehicle) {
                Material[] materials = bodyPart.materials;
                materials[0] = item.texture;
                bodyPart.materials = materials;
            }
        }
    }
}
