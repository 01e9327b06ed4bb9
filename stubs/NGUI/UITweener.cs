// Stand-in for NGUI's UITweener: PlayForward applies the tween's end value, PlayReverse its start value.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    public float duration = 1f;

    public void PlayForward()
    {
        enabled = true;
        Apply(true);
    }

    public void PlayReverse()
    {
        enabled = true;
        Apply(false);
    }

    // Sets the tweened value to `to` (atEnd) or to `from`.
    protected abstract void Apply(bool atEnd);
}
