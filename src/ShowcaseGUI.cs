/*
 * Keeps one scene-switching GUI alive across scene loads, destroying any later duplicates, and
 * reactivates every child of Floor_Tile on each load; Start calls that handler itself for the
 * first scene.
 */
using UnityEngine;

public class ShowcaseGUI : MonoBehaviour
{
    private static ShowcaseGUI instance;
    private int levels = 8;

    void Start()
    {
        if (instance)
        {
            Destroy(gameObject);
            return;
        }

        instance = this;
        DontDestroyOnLoad(gameObject);
        OnLevelWasLoaded(0);
    }


    void OnLevelWasLoaded(int level)
    {
        GameObject floorTile = GameObject.Find("Floor_Tile");
        if (floorTile)
        {
            foreach (Transform t in floorTile.transform)
            	t.gameObject.SetActive(true);
        }
    }

    //lol kitschy buttons ^^
    void OnGUI()
    {
        int width = Screen.width;
        int size = 30;
        int height = 40;

        // With size 30 the left button starts at width−130, the box spans width−100 to width−40,
        // and the right button ends at width−10.
        Rect leftButton = new Rect(width - size * 2 - 70, 10, size, height);
        Rect rightButton = new Rect(width - size - 10, 10, size, height);

        // From scene 0 the left button wraps to the last scene, index 7, and from index 7 the
        // right button wraps to 0; the box shows the index plus one, such as "3 / 8" at index 2.
        if (Application.loadedLevel > 0 && GUI.Button(leftButton, "<"))
        {
            Application.LoadLevel(Application.loadedLevel - 1);
        }
        else if (GUI.Button(new Rect(leftButton), "<"))
            Application.LoadLevel(levels - 1);

        GUI.Box(new Rect(width - size - 70, 10, 60, height), "Scene:\n"
             + (Application.loadedLevel + 1) + " / " + levels);

        if (Application.loadedLevel < levels - 1 && GUI.Button(new Rect(rightButton), ">"))
        {
            Application.LoadLevel(Application.loadedLevel + 1);
        }
        else if (GUI.Button(new Rect(rightButton), ">"))
            Application.LoadLevel(0);
    }
}
