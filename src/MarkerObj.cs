using UnityEngine;

public class MarkerObj : MonoBehaviour {

	public GameObject MyParent;
	public GameObject MapCam;
	Vector2 pos;
	// Use this for initialization
	void Start () {
		MyParent = transform.parent.gameObject;
	}
	
	// Update is called once per frame
	void FixedUpdate () {
		//minimap's camera is not retrived. so it is being assigned here
		if (!MapCam) {
			// Retried every physics step until GameManager and gameplayScript exist; until then
			// the marker is not moved.
			if (SingeltonBase<GameManager>.Instance && SingeltonBase<GameManager>.Instance.gameplayScript) {
				MapCam = SingeltonBase<GameManager>.Instance.gameplayScript.MMcam;
			} else {
				return;
			}
		}
		//marker calculation
		Vector2 mapCamPos = new Vector2 (MapCam.transform.position.x, MapCam.transform.position.z);
		Vector2 markerPos = new Vector2 (MyParent.transform.position.x, MyParent.transform.position.z);
		// With radius 90 around (0,0), a parent at (120,160), distance 200, is placed at (54,72).
		ClampPositionToCircle (mapCamPos, 90, ref markerPos);
		transform.position = new Vector3 (markerPos.x, transform.position.y, markerPos.y);
	}
	//calculating the position of minimap marker according to circle. circle is the boundary for the camera
	public void ClampPositionToCircle(Vector2 center, float radius, ref Vector2 position) 
	{
		var bias = position - center;
		float distance = bias.magnitude;
		// Points inside or on the circle stay unchanged, so the division never sees a zero
		// distance.
		if (radius < distance)
		{
			var ratio = bias / distance;
			position = center + ratio * radius;
		}
	}
}
