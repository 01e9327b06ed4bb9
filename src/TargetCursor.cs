/*
 * Keeps a sprite cursor turned toward the main camera around the vertical axis only, and switches
 * itself off as soon as its renderer is not visible to any camera.
 */
using UnityEngine;

public class TargetCursor : MonoBehaviour {

    public SpriteRenderer rend;
    Transform target;

    public Sprite[] cursors;


    // Use this for initialization
    void Start () {
        SetTargetCursor(0);
        target = Camera.main.transform;
    }
	
	// Update is called once per frame
	void Update () {

        if (rend.isVisible == false)
        {
            gameObject.SetActive(false);
        }

        var rot = Quaternion.LookRotation((target.position) - this.transform.position);
        // Pitch and roll are dropped and 180 degrees is added to the yaw, so the object's forward
        // points away from the camera.
        this.transform.rotation = Quaternion.Euler(0, rot.eulerAngles.y + 180, 0);
    }

    public void SetTargetCursor(int i)
    {
        rend.sprite = cursors[i];
    }
}
