// Stand-in for NGUI's UITexture: keeps its texture; color comes from UIWidget.
using UnityEngine;

public class UITexture : UIWidget
{
    public Texture mainTexture;
}
