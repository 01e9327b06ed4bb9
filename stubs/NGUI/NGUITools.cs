// Stand-in for NGUI's NGUITools: SetActive switches an object on or off.
using UnityEngine;

public static class NGUITools
{
    public static void SetActive(GameObject go, bool state)
    {
        go.SetActive(state);
    }
}
