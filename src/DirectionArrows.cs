using UnityEngine;

public class DirectionArrows : MonoBehaviour {
	private float offset;
	public float speed = 0.01f;
	private Renderer rend;
	// Use this for initialization
	void Start () {
		rend = GetComponent<Renderer>();
	}
	
	// Update is called once per frame
	void Update () {
		// Offset grows by speed every frame, so scroll rate follows frame rate.
		offset += speed;
		rend.material.mainTextureOffset = new Vector2(offset, 0);
	}
}
