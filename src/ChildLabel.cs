using UnityEngine;

public class ChildLabel : MonoBehaviour {
    public UILabel parent;

    UILabel _mLabel;
	// Use this for initialization
	void Start () {
        _mLabel = GetComponent<UILabel>();
    }
	
	// Update is called once per frame
	void Update () {
        // Copied every frame, so later changes to the parent's text are mirrored too.
        _mLabel.text = parent.text;
    }
}
