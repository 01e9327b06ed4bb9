using UnityEngine;

public class TutorialHandler : MonoBehaviour {
    public GameObject tutorial1;
    public GameObject tutorial2;

    GameObject clone1;
    GameObject clone2;

    // Use this for initialization
    void Start () {
        // Both tutorial prefabs are spawned together on Start, with no parent.
        clone1 = Instantiate(tutorial1);
        clone2 = Instantiate(tutorial2);

    }

    // Update is called once per frame
    void Update () {

    }
}
