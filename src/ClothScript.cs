using UnityEngine;

public class ClothScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Cloth mCloth = GetComponent<Cloth>();
		// Needs an object named "Cube" with a CapsuleCollider in the scene.
		mCloth.capsuleColliders = new CapsuleCollider[] {GameObject.Find("Cube").GetComponent<CapsuleCollider>()};
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
