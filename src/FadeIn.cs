/*
 * Fades a raw image and its caption in over FadeTime seconds, and on a tap hands over to the next
 * panel. A tap activates NextScript and hides this panel, and also its parent when lastScript is
 * set; isEnd also hides ParentCanvas.
 */
using UnityEngine;
using UnityEngine.UI;

public class FadeIn : MonoBehaviour {
    public RawImage Img;
    public Text ImgText;
    public bool lastScript;
    Color imgColor;
    Color textColor;
    public GameObject NextScript;
    public GameObject ParentCanvas;

    public float FadeTime = 2;
    public bool isEnd;

    // Use this for initialization
    void Start () {
        imgColor = Img.color;
        textColor = ImgText.color;
    }
	
	// Update is called once per frame
	void Update () {
        if (Input.GetMouseButtonDown(0))
        {
            OnTap();
        }
	}
    void FixedUpdate()
    {
        // Stops raising alpha once it reaches 1.5; starting from 0 with FadeTime 2, that takes
        // three seconds. The text uses the image's new alpha but keeps its own starting RGB.
        if (Img.color.a < 1.5f)
        {
            imgColor = Img.color;
            Img.color = new Color(imgColor.r, imgColor.g, imgColor.b, imgColor.a + Time.fixedDeltaTime / FadeTime);

           
            ImgText.color = new Color(textColor.r, textColor.g, textColor.b, imgColor.a + Time.fixedDeltaTime / FadeTime);
        }
    }

    void OnTap()
    {
        if (NextScript)
        {
            NextScript.SetActive(true);
            if(lastScript)
                transform.parent.gameObject.SetActive(false);
            gameObject.SetActive(false);
        }
        if (isEnd)
        {
            ParentCanvas.SetActive(false);
        }
    }
}
