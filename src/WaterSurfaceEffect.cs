using UnityEngine;

public class WaterSurfaceEffect : MonoBehaviour {

    public float waveSpeed;
    Renderer rend;
    float offset;
	// Use this for initialization
	void Awake () {
        rend = GetComponent<Renderer>();
    }
	
	// Update is called once per frame
	void LateUpdate () {
        offset = Time.time * waveSpeed;
        // The offset grows with time without wrapping. Accessing material gives this renderer its
        // own material instance.
        rend.material.mainTextureOffset = new Vector2(0, offset);
    }
}
