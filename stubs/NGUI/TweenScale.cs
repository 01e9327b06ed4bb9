// Stand-in for NGUI's TweenScale: sets the object's local scale to its end value.
using UnityEngine;

public class TweenScale : UITweener
{
    public Vector3 from = Vector3.one;
    public Vector3 to = Vector3.one;

    protected override void Apply(bool atEnd)
    {
        transform.localScale = atEnd ? to : from;
    }
}
